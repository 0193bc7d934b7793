<%@ Page Title="My suppliers" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.SubContractors" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Literal ID="Literal21" runat="server" Text="<%$ Dict: SubContractors.Title %>" /></h2>
    <asp:Label ID="lblSuccessDelete" runat="server" Text="<%$ Dict: SubContractors.lblSuccessDelete %>" />
    <asp:Label ID="lblErrDelete" runat="server" ForeColor="Red" Text="<%$ Dict: SubContractors.lblErrDelete %>" />
    <asp:GridView ID="GridView1" runat="server" DataSourceID="ObjectDataSource1" AutoGenerateColumns="false" AllowSorting="true"
        OnSorting="GridView1_Sorting" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" OnPreRender="GridView1_PreRender">
        <Columns>
            <asp:HyperLinkField DataTextField="OrganizationName" DataNavigateUrlFields="OrganizationId" DataNavigateUrlFormatString="~/IXVALIN/SubContractorCard.aspx?ContractorId={0}"
                HeaderText="<%$ Dict: SubContractors.OrganizationName %>" SortExpression="OrganizationName" />
            <asp:BoundField DataField="ContactPerson" HeaderText="<%$ Dict: SubContractors.ContactPerson %>" SortExpression="ContactPerson" />
            <asp:BoundField DataField="ContactPersonEmail" HeaderText="<%$ Dict: SubContractors.ContactPersonEmail %>" SortExpression="ContactPersonEmail" />
            <asp:BoundField DataField="countMe" HeaderText="<%$ Dict: SubContractors.OpenOrders %>" SortExpression="countMe" />
            <asp:BoundField DataField="totalSum" HeaderText="<%$ Dict: SubContractors.OpenQuantity %>" SortExpression="totalSum" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" CommandArgument='<%# Eval("OrganizationId") %>' OnClick="btnDelete_OnClick"
                        OnClientClick="return confirm('Delete this supplier?');" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="LANVOVEX.Bll.OrganizationShort" SelectMethod="GetOrganizationShortByClientId">
        <SelectParameters>
            <asp:SessionParameter Name="clientId" SessionField="OrganizationId" Type="Int32" />
            <asp:Parameter Name="p_sortExpression" Type="String" />
            <asp:Parameter Name="p_sortDirection" Type="String" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <div id="divEmptyGrid" runat="server">
        <asp:Label ID="lblNoMessages" runat="server" Text="<%$ Dict: SubContractors.lblNoMessages %>" />
    </div>
    <asp:ImageButton ID="imgAddNewOnNoRows" runat="server" AlternateText="Add supplier" OnClick="imgAddNewOnNoRows_Click" />
</asp:Content>
