<%@ Page Title="Organization" Language="C#" MasterPageFile="~/ADMIN/AdminMaster.master" AutoEventWireup="true" Inherits="LANVOVEX.Admin.editOrg" %>
<%@ Register TagPrefix="uc" TagName="StyledCheckBox" Src="~/UserControls/StyledCheckBox.ascx" %>
<asp:Content ID="Content2" ContentPlaceHolderID="mainContent" runat="server">
    <table>
        <tr><td><asp:Label ID="lblOrgName" runat="server" Text="<%$ Dict: editOrg.lblOrgName %>" /></td>
            <td><asp:TextBox ID="txtName" runat="server" MaxLength="50" /></td></tr>
        <tr><td><asp:Label ID="lblOrgAddress" runat="server" Text="<%$ Dict: editOrg.lblOrgAddress %>" /></td>
            <td><asp:TextBox ID="txtAddress" runat="server" MaxLength="50" /></td></tr>
        <tr><td><asp:Label ID="lblContactPerson" runat="server" Text="<%$ Dict: editOrg.lblContactPerson %>" /></td>
            <td><asp:TextBox ID="txtContactPerson" runat="server" MaxLength="50" /></td></tr>
        <tr><td><asp:Label ID="lblContactPersonPhone" runat="server" Text="<%$ Dict: editOrg.lblContactPersonPhone %>" /></td>
            <td><asp:TextBox ID="txtContactPhone" runat="server" MaxLength="50" /></td></tr>
        <tr><td><asp:Label ID="lblEMail" runat="server" Text="<%$ Dict: editOrg.lblEMail %>" /></td>
            <td><asp:TextBox ID="txtContactEMail" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblPaymentTypeId" runat="server" Text="<%$ Dict: editOrg.lblPaymentTypeId %>" /></td>
            <td><asp:DropDownList ID="ddlPayMentType" runat="server" DataSourceID="LinqDataSource1" DataTextField="PaymentTypeDescription" DataValueField="PaymentTypeId" />
                <lq:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="LANVOVEX.Dal.lqCyberioDataContext" TableName="LookupPaymentTypes" OrderBy="PaymentTypeId" /></td></tr>
        <tr><td><asp:Label ID="lblTag" runat="server" Text="<%$ Dict: editOrg.lblTag %>" /></td>
            <td><asp:TextBox ID="txtTag" runat="server" MaxLength="100" /></td></tr>
        <tr><td><asp:Label ID="lblWebSite" runat="server" Text="<%$ Dict: editOrg.lblWebSite %>" /></td>
            <td><asp:TextBox ID="txtWebSite" runat="server" MaxLength="50" /></td></tr>
        <tr><td></td>
            <td><uc:StyledCheckBox ID="CheckBoxClient" runat="server" Text="<%$ Dict: editOrg.CheckBoxClient %>" />
                <uc:StyledCheckBox ID="CheckBoxContractor" runat="server" Text="<%$ Dict: editOrg.CheckBoxContractor %>" /></td></tr>
        <tr><td><asp:Label ID="Label1" runat="server" Text="<%$ Dict: editOrg.Label1 %>" /></td>
            <td><asp:DropDownList ID="classificationDdl" runat="server" DataSourceID="LinqDataSource2" DataTextField="ClassificationDescription" DataValueField="ClassificationId" />
                <lq:LinqDataSource ID="LinqDataSource2" runat="server" ContextTypeName="LANVOVEX.Dal.lqCyberioDataContext" TableName="LookupClassifications" OrderBy="ClassificationId" /></td></tr>
    </table>
    <asp:ImageButton ID="ImageButton3" runat="server" AlternateText="OK" OnClick="btnOk_Click" />
    <asp:Literal ID="Literal20" runat="server" Text="<%$ Dict: editOrg.Save %>" />
    <asp:ImageButton ID="ImageButton4" runat="server" AlternateText="Cancel" OnClick="btnCancel_Click" />
    <asp:Literal ID="Litearl1" runat="server" Text="<%$ Dict: editOrg.Cancel %>" />
</asp:Content>
