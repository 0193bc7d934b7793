<%@ Page Title="My details" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.UserInfo" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Literal ID="HelloText" runat="server" /></h2>
    <asp:Literal ID="CanChangeTitle" runat="server" Text="<%$ Dict: UserInfo.CanChangeTitle %>" /><br />
    <asp:Label ID="errLbl" runat="server" ForeColor="Red" />
    <asp:Label ID="succLabel" runat="server" Text="<%$ Dict: UserInfo.succLabel %>" />
    <table>
        <tr><td><asp:Label ID="Label3" runat="server" Text="<%$ Dict: UserInfo.UserName %>" /></td>
            <td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label6" runat="server" Text="<%$ Dict: UserInfo.Organization %>" /></td>
            <td><asp:DropDownList ID="DropDownOrganization" runat="server" Enabled="false" DataSourceID="SqlDataSource1" DataTextField="OrganizationName" DataValueField="OrganizationId" />
                <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
                    SelectCommand="SELECT OrganizationId, OrganizationName FROM TableOrganizations ORDER BY OrganizationName" /></td></tr>
        <tr><td><asp:Label ID="Label4" runat="server" Text="<%$ Dict: UserInfo.FullName %>" /></td>
            <td><asp:TextBox ID="txtFullName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label7" runat="server" Text="<%$ Dict: UserInfo.Role %>" /></td>
            <td><asp:DropDownList ID="DropDownRole" runat="server" Enabled="false" DataSourceID="SqlDataSource2" DataTextField="RollDescription" DataValueField="RollId" />
                <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
                    SelectCommand="SELECT RollId, RollDescription FROM LookupRolls ORDER BY RollId" /></td></tr>
        <tr><td><asp:Label ID="Label5" runat="server" Text="<%$ Dict: UserInfo.Password %>" /></td>
            <td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
        <tr><td><asp:Label ID="Label8" runat="server" Text="<%$ Dict: UserInfo.Phone %>" /></td>
            <td><asp:TextBox ID="txtPhone" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label10" runat="server" Text="<%$ Dict: UserInfo.Address %>" /></td>
            <td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
        <tr><td><asp:Label ID="NumRowsInGridviewTitleLabel" runat="server" Text="<%$ Dict: UserInfo.NumRowsInGridview %>" /></td>
            <td><asp:TextBox ID="NumRowsInGridviewTextBox" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label1" runat="server" Text="<%$ Dict: UserInfo.Email %>" /></td>
            <td><asp:TextBox ID="txtEmail" runat="server" /></td></tr>
    </table>
    <asp:Button ID="SaveButton" runat="server" Text="<%$ Dict: UserInfo.Save %>" OnClick="btnSave_Click" />
    <asp:Button ID="CloseButton" runat="server" Text="<%$ Dict: UserInfo.Close %>" OnClick="btnClose_Click" />
</asp:Content>
