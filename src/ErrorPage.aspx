<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.ErrorPage" %>
<!DOCTYPE html>
<html><head><title>ErrorPage</title></head>
<body><form id="form1" runat="server">
    <asp:Label ID="ErrorLabel" runat="server" />
</form></body></html>
