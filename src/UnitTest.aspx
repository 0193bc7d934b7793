<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.UnitTest" %>
<!DOCTYPE html>
<html><head><title>UnitTest</title></head>
<body><form id="form1" runat="server">
</form></body></html>
