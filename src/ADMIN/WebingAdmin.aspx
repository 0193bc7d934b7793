<%@ Page Title="Organizations" Language="C#" MasterPageFile="~/ADMIN/AdminMaster.master" AutoEventWireup="true" Inherits="LANVOVEX.Admin.WebingAdmin" %>
<asp:Content ID="Content2" ContentPlaceHolderID="mainContent" runat="server">
    <asp:Label ID="lblErrMsg" runat="server" ForeColor="Red" Text="<%$ Dict: WebingAdmin.lblErrMsg %>" />
    <asp:Label ID="lblSuccessMsg" runat="server" Text="<%$ Dict: WebingAdmin.lblSuccessMsg %>" />
    <div>
        <asp:Label ID="lblSortingCriteria" runat="server" Text="<%$ Dict: WebingAdmin.lblSortingCriteria %>" />
        <asp:Label ID="lblClassification" runat="server" Text="<%$ Dict: WebingAdmin.lblClassification %>" />
        <asp:DropDownList ID="ddlOrgClassification" runat="server" DataSourceID="LinqDataSource2" DataTextField="ClassificationDescription" DataValueField="ClassificationId"
            OnPreRender="ddlOrgClassification_PreRender" />
        <asp:Label ID="lblOrgName" runat="server" Text="<%$ Dict: WebingAdmin.lblOrgName %>" />
        <asp:TextBox ID="txtOrgName" runat="server" />
        <asp:ImageButton ID="imgbtnSearch" runat="server" AlternateText="Search" OnClick="imgbtnSearch_OnClick" />
        <lq:LinqDataSource ID="LinqDataSource2" runat="server" ContextTypeName="LANVOVEX.Dal.lqCyberioDataContext" TableName="LookupClassifications" OrderBy="ClassificationId" />
    </div>
    <asp:ImageButton ID="imgAddNewOnNoRows" runat="server" AlternateText="Add organization" OnClick="imgAddNewOnNoRows_Click" />
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="20" DataKeyNames="OrganizationId"
        OnPageIndexChanging="GridView1_PageIndexChanging" OnPreRender="GridView1_PreRender">
        <Columns>
            <asp:HyperLinkField DataTextField="OrganizationName" DataNavigateUrlFields="OrganizationId" DataNavigateUrlFormatString="editOrg.aspx?Edit={0}" HeaderText="<%$ Dict: WebingAdmin.OrganizationName %>" />
            <asp:BoundField DataField="ContactPerson" HeaderText="<%$ Dict: WebingAdmin.ContactPerson %>" />
            <asp:BoundField DataField="ContactPersonEmail" HeaderText="<%$ Dict: WebingAdmin.ContactPersonEmail %>" />
            <asp:CheckBoxField DataField="IsClient" HeaderText="<%$ Dict: WebingAdmin.IsClient %>" />
            <asp:CheckBoxField DataField="IsContractor" HeaderText="<%$ Dict: WebingAdmin.IsContractor %>" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" CommandArgument='<%# Eval("OrganizationId") %>' OnClick="btnDelete_OnClick"
                        OnClientClick="return confirm('Delete this organization?');" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <div id="divEmptyGrid" runat="server">
        <asp:Label ID="lblNoOrgFound" runat="server" Text="<%$ Dict: WebingAdmin.lblNoOrgFound %>" />
    </div>
</asp:Content>
