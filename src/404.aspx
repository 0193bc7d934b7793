<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="404.aspx.cs" Inherits="LANVOVEX._404._404" %>
<!DOCTYPE html>
<html>
<head><title>LANVOVEX - 404</title><link type="text/css" rel="stylesheet" href="/Style/Ixvalin_Stylesheet_v9.css" /></head>
<body>
<form id="form1" runat="server">
    <div class="SC_Content">
        <h1><asp:Literal ID="UUpsTitle" runat="server" /></h1>
        <h2><asp:Literal ID="UUPsSubtitle" runat="server" Text="The page you asked for was not found." /></h2>
        <p><asp:Literal ID="NoLongerExists" runat="server" Text="It may no longer exist, or its address has changed." />
           <asp:Literal ID="LostLiteral" runat="server" Text="Lost?" />
           <a href="/IXVALIN/default.aspx"><asp:Literal ID="HomeText" runat="server" Text="Back to the home page" /></a></p>
        <p><asp:Literal ID="ContactLiteral" runat="server" Text="If the problem persists, contact the system administrator." /></p>
    </div>
</form>
</body>
</html>
