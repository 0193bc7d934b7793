<%@ Page Title="Login" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.Login" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Panel ID="LoginPanel" runat="server" CssClass="SC_Login" DefaultButton="btnLogin">
        <h2><%= LANVOVEX.Dictionary.Translate("Login.Title") %></h2>
        <p><asp:Label ID="lblUsername" runat="server" AssociatedControlID="txtUsername" Text="<%$ Dict: Login.UserName %>" /><br />
           <asp:TextBox ID="txtUsername" runat="server" /></p>
        <p><asp:Label ID="lblPassword" runat="server" AssociatedControlID="txtPassword" Text="<%$ Dict: Login.Password %>" /><br />
           <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
        <asp:Button ID="btnLogin" runat="server" Text="<%$ Dict: Login.Login %>" OnClick="btnLogin_Click" />
    </asp:Panel>
</asp:Content>
