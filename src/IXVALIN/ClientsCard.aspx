<%@ Page Title="Client" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.ClientsCard" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Literal ID="Literal21" runat="server" Text="<%$ Dict: ClientsCard.Title %>" /></h2>
    <table>
        <tr id="subContractorRow" runat="server">
            <td><asp:Label ID="lblSubContractor" runat="server" Text="<%$ Dict: ClientsCard.lblSubContractor %>" /></td>
            <td><asp:DropDownList ID="ddlClientsList" runat="server" DataSourceID="LinqDataSource1" DataTextField="OrganizationName" DataValueField="OrganizationId"
                    AutoPostBack="true" OnSelectedIndexChanged="ddlClientsList_SelectedIndexChanged" />
                <lq:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="LANVOVEX.Dal.lqCyberioDataContext" TableName="TableOrganizations"
                    Where="IsClient == true" OrderBy="OrganizationName" /></td></tr>
        <tr><td><asp:Label ID="lblContactPerson" runat="server" Text="<%$ Dict: ClientsCard.lblContactPerson %>" /></td>
            <td><asp:TextBox ID="lblContactPersonName" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="Label2" runat="server" Text="<%$ Dict: ClientsCard.Phone %>" /></td>
            <td><asp:TextBox ID="lblContactPersonPhone" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="Label3" runat="server" Text="<%$ Dict: ClientsCard.Email %>" /></td>
            <td><asp:TextBox ID="lblContactPersonEmail" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="lblContractorNumber" runat="server" Text="<%$ Dict: ClientsCard.lblContractorNumber %>" /></td>
            <td><asp:TextBox ID="txtClientCode" runat="server" MaxLength="50" /></td></tr>
        <tr><td><asp:Label ID="lblContactPersonAddress0" runat="server" Text="<%$ Dict: ClientsCard.DefaultPeriodDays %>" /></td>
            <td><asp:TextBox ID="txtDefaultPeriodDays" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblContactPersonAddress3" runat="server" Text="<%$ Dict: ClientsCard.DefaultCost %>" /></td>
            <td><asp:TextBox ID="txtDefaultCost" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label1" runat="server" Text="<%$ Dict: ClientsCard.DeviationParam %>" /></td>
            <td><asp:TextBox ID="txtDeviationParam" runat="server" /></td></tr>
    </table>
    <asp:ImageButton ID="btnClose" runat="server" AlternateText="Close" OnClick="btnClose_Click" />
    <asp:Literal ID="Literal2" runat="server" Text="<%$ Dict: ClientsCard.Close %>" />
    <asp:ImageButton ID="btnSave" runat="server" AlternateText="Save" OnClick="btnSave_Click" />
    <asp:Literal ID="Litearl1" runat="server" Text="<%$ Dict: ClientsCard.Save %>" />
    <asp:Label ID="lblRelationExistsErr" runat="server" ForeColor="Red" Text="<%$ Dict: ClientsCard.lblRelationExistsErr %>" />
    <asp:Label ID="lblSuccessfullSaving" runat="server" Text="<%$ Dict: ClientsCard.lblSuccessfullSaving %>" />
</asp:Content>
