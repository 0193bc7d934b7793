<%@ Page Title="Administration" Language="C#" MasterPageFile="~/ADMIN/AdminMaster.master" AutoEventWireup="true" Inherits="LANVOVEX.admin.adminDefault" %>
<asp:Content ID="Content2" ContentPlaceHolderID="mainContent" runat="server">
    <h2><asp:Label ID="SelectTitleLabel" runat="server" Text="<%$ Dict: adminDefault.SelectTitleLabel %>" /></h2>
    <asp:Label ID="Label1" runat="server" Text="<%$ Dict: adminDefault.Label1 %>" /><br />
    <asp:TextBox ID="txtAdminText" runat="server" TextMode="MultiLine" Rows="8" Columns="80" Text="<%$ Dict: adminDefault.txtAdminText %>" /><br />
    <asp:ImageButton ID="btnEdit" runat="server" AlternateText="Edit" OnClick="btnEdit_Click" />
    <asp:Label ID="lblEdit" runat="server" Text="<%$ Dict: adminDefault.lblEdit %>" />
    <asp:ImageButton ID="btnSave" runat="server" AlternateText="Save" OnClick="btnSave_Click" />
    <asp:Label ID="lblUpdate" runat="server" Text="<%$ Dict: adminDefault.lblUpdate %>" />
    <hr />
    <asp:UpdatePanel ID="UP1" runat="server">
        <ContentTemplate>
            <asp:Button ID="ClearDordarenButton" runat="server" Text="<%$ Dict: adminDefault.ClearDordarenButton %>" OnClick="ClearDordaren" />
            <asp:Label ID="UpdateMessageLabel" runat="server" /><br />
            <asp:Button ID="ClearEvreraButton" runat="server" Text="<%$ Dict: adminDefault.ClearEvreraButton %>" OnClick="ClearEvrera" />
            <asp:Label ID="UpdateMessageLabelZenvizo" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdateProgress ID="UProg1" runat="server" AssociatedUpdatePanelID="UP1">
        <ProgressTemplate>...</ProgressTemplate>
    </asp:UpdateProgress>
</asp:Content>
