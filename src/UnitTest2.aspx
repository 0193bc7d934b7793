<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.UnitTest2" %>
<!DOCTYPE html>
<html><head><title>UnitTest2</title></head>
<body><form id="form1" runat="server">
    <asp:TextBox ID="TextBox1" runat="server" /> <asp:Button ID="Button1" runat="server" Text="Button" OnClick="Button1_Click" />
</form></body></html>
