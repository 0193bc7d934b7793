<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.AppEvent" %>
<!DOCTYPE html>
<html><head><title>AppEvent</title></head>
<body><form id="form1" runat="server">
</form></body></html>
