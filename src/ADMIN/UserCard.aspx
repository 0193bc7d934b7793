<%@ Page Title="User" Language="C#" MasterPageFile="~/ADMIN/AdminMaster.master" AutoEventWireup="true" Inherits="LANVOVEX.ADMIN.UserCard" %>
<asp:Content ID="Content2" ContentPlaceHolderID="mainContent" runat="server">
    <asp:Label ID="lblUpdatingUserMsgSucc" runat="server" Text="<%$ Dict: UserCard.lblUpdatingUserMsgSucc %>" />
    <asp:Label ID="lblUpdatingUserMsgErr" runat="server" ForeColor="Red" Text="<%$ Dict: UserCard.lblUpdatingUserMsgErr %>" />
    <table>
        <tr><td><asp:Label ID="Label3" runat="server" Text="<%$ Dict: UserCard.UserName %>" /></td>
            <td><asp:TextBox ID="txtUserName" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtUserName" Text="*" /></td></tr>
        <tr><td><asp:Label ID="Label4" runat="server" Text="<%$ Dict: UserCard.FullName %>" /></td>
            <td><asp:TextBox ID="txtFullName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label5" runat="server" Text="<%$ Dict: UserCard.Password %>" /></td>
            <td><asp:TextBox ID="txtPassword" runat="server" />
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtPassword" Text="*" /></td></tr>
        <tr><td><asp:Label ID="Label6" runat="server" Text="<%$ Dict: UserCard.Organization %>" /></td>
            <td><asp:DropDownList ID="DropDownOrganization" runat="server" DataSourceID="SqlDataSource1" DataTextField="OrganizationName" DataValueField="OrganizationId" />
                <asp:SqlDataSource ID="SqlDataSource1" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
                    SelectCommand="SELECT OrganizationId, OrganizationName FROM TableOrganizations ORDER BY OrganizationName" /></td></tr>
        <tr><td><asp:Label ID="Label7" runat="server" Text="<%$ Dict: UserCard.Role %>" /></td>
            <td><asp:DropDownList ID="DropDownRole" runat="server" DataSourceID="SqlDataSource2" DataTextField="RollDescription" DataValueField="RollId" />
                <asp:SqlDataSource ID="SqlDataSource2" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
                    SelectCommand="SELECT RollId, RollDescription FROM LookupRolls ORDER BY RollId" /></td></tr>
        <tr><td><asp:Label ID="Label8" runat="server" Text="<%$ Dict: UserCard.Email %>" /></td>
            <td><asp:TextBox ID="txtEmail" runat="server" />
                <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" Text="*" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" /></td></tr>
        <tr><td><asp:Label ID="Label9" runat="server" Text="<%$ Dict: UserCard.Phone %>" /></td>
            <td><asp:TextBox ID="txtPhone" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label10" runat="server" Text="<%$ Dict: UserCard.Address %>" /></td>
            <td><asp:TextBox ID="txtAddress" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label1" runat="server" Text="<%$ Dict: UserCard.Culture %>" /></td>
            <td><asp:DropDownList ID="langDdl" runat="server">
                    <asp:ListItem Value="en" Text="English" /><asp:ListItem Value="he" Text="עברית" />
                </asp:DropDownList></td></tr>
        <tr><td><asp:Label ID="Label2" runat="server" Text="<%$ Dict: UserCard.RowsInGrid %>" /></td>
            <td><asp:TextBox ID="rowsInTableTxt" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label11" runat="server" Text="<%$ Dict: UserCard.Encoding %>" /></td>
            <td><asp:DropDownList ID="EncodingDdl" runat="server" DataSourceID="SqlDataSource3" DataTextField="Encoding_Name" DataValueField="Idx" AppendDataBoundItems="true">
                    <asp:ListItem Value="" Text="" />
                </asp:DropDownList>
                <asp:SqlDataSource ID="SqlDataSource3" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
                    SelectCommand="SELECT Idx, Encoding_Name FROM Lookup_Encodings ORDER BY Idx" /></td></tr>
        <tr><td><asp:Label ID="Label12" runat="server" Text="<%$ Dict: UserCard.DateFormat %>" /></td>
            <td><asp:DropDownList ID="dateFormatDdl" runat="server">
                    <asp:ListItem Value="dd/MM/yyyy" Text="dd/MM/yyyy" /><asp:ListItem Value="MM/dd/yyyy" Text="MM/dd/yyyy" /><asp:ListItem Value="yyyy-MM-dd" Text="yyyy-MM-dd" />
                </asp:DropDownList></td></tr>
    </table>
    <asp:ImageButton ID="ImageButton2" runat="server" AlternateText="Save" OnClick="btnSave_Click" />
    <asp:Literal ID="Literal20" runat="server" Text="<%$ Dict: UserCard.Save %>" />
    <asp:ImageButton ID="ImageButton3" runat="server" AlternateText="Close" OnClick="btnClose_Click" CausesValidation="false" />
    <asp:Literal ID="Litearl1" runat="server" Text="<%$ Dict: UserCard.Close %>" />
</asp:Content>
