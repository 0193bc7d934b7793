<%@ Page Title="Search suppliers" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.contractorSearch" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Literal ID="orgNameLit" runat="server" Text="<%$ Dict: contractorSearch.orgNameLit %>" />
    <asp:TextBox ID="contractorName" runat="server" />
    <asp:Literal ID="Literal1" runat="server" Text="<%$ Dict: contractorSearch.Classification %>" />
    <asp:DropDownList ID="ddlClassification" runat="server" DataSourceID="LinqDataSource1" DataTextField="ClassificationDescription" DataValueField="ClassificationId"
        OnLoad="ddlClassification_Load" />
    <asp:Literal ID="Literal3" runat="server" Text="<%$ Dict: contractorSearch.Tag %>" />
    <asp:TextBox ID="txtTag" runat="server" />
    <asp:Button ID="submitMe" runat="server" Text="<%$ Dict: contractorSearch.submitMe %>" OnClick="submitMe_Click" />
    <asp:Button ID="hyperlinqAddClient" runat="server" Text="<%$ Dict: contractorSearch.AddSupplier %>" UseSubmitBehavior="false"
        OnClientClick="location.href='SubContractorCard.aspx?ContractorId=-1'; return false;" />
    <asp:CustomValidator ID="CustomValidator1" runat="server" />
    <asp:GridView ID="GridView1" runat="server" DataSourceID="LinqDataSource2" AutoGenerateColumns="false" EnableViewState="false">
        <Columns>
            <asp:TemplateField HeaderText="<%$ Dict: contractorSearch.OrganizationName %>"><ItemTemplate><%# Eval("Key.OrganizationName") %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="<%$ Dict: contractorSearch.Tag %>"><ItemTemplate><%# Eval("Key.Tag") %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="<%$ Dict: contractorSearch.ContactPerson %>"><ItemTemplate><%# Eval("Key.ContactPerson") %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="<%$ Dict: contractorSearch.WebSite %>"><ItemTemplate><%# Eval("Key.WebSite") %></ItemTemplate></asp:TemplateField>
            <asp:TemplateField HeaderText="<%$ Dict: contractorSearch.Relations %>"><ItemTemplate><%# Eval("Value") %></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="LANVOVEX.Bll.clsOrganization" SelectMethod="GetContractors" />
    <lq:LinqDataSource ID="LinqDataSource1" runat="server" ContextTypeName="LANVOVEX.Dal.lqCyberioDataContext" TableName="LookupClassifications" OrderBy="ClassificationId" />
    <lq:LinqDataSource ID="LinqDataSource2" runat="server" ContextTypeName="LANVOVEX.Dal.lqCyberioDataContext" TableName="TableOrganizations" OnSelecting="LinqDataSource2_Selecting" />
</asp:Content>
