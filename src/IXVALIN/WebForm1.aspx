<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.WebForm1" %>
<!DOCTYPE html>
<html><head><title>WebForm1</title></head>
<body><form id="form1" runat="server">
</form></body></html>
