<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="customErrors.aspx.cs" Inherits="LANVOVEX.CustomErrors" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>LANVOVEX - Error</title><link type="text/css" rel="stylesheet" href="/Style/Ixvalin_Stylesheet_v9.css" /></head>
<body>
<form id="aspnetForm" runat="server">
    <div class="SC_Content">
        <h2><asp:Label ID="ErrorTxtLbl" runat="server" Text="An error occurred / אירעה שגיאה" /></h2>
        <p><asp:Literal ID="litExceptionMessge" runat="server" /></p>
        <p><asp:LinkButton ID="backLink" runat="server" Text="חזרה" /> | <asp:LinkButton ID="backLinkEng" runat="server" Text="Back" /> | <a href="/IXVALIN/default.aspx">Home</a></p>
    </div>
</form>
</body>
</html>
