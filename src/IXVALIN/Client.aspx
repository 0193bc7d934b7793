<%@ Page Title="My clients" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.Client" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Literal ID="Literal21" runat="server" Text="<%$ Dict: Client.Title %>" /></h2>
    <asp:Label ID="lblSuccessDelete" runat="server" Text="<%$ Dict: Client.lblSuccessDelete %>" />
    <asp:Label ID="lblErrDelete" runat="server" ForeColor="Red" Text="<%$ Dict: Client.lblErrDelete %>" />
    <asp:GridView ID="GridView1" runat="server" DataSourceID="ObjectDataSource1" AutoGenerateColumns="false" AllowSorting="true"
        OnSorting="GridView1_Sorting1" OnPreRender="GridView1_PreRender">
        <Columns>
            <asp:HyperLinkField DataTextField="OrganizationName" DataNavigateUrlFields="OrganizationId" DataNavigateUrlFormatString="~/IXVALIN/ClientsCard.aspx?ClientId={0}"
                HeaderText="<%$ Dict: Client.OrganizationName %>" SortExpression="OrganizationName" />
            <asp:BoundField DataField="ContactPerson" HeaderText="<%$ Dict: Client.ContactPerson %>" SortExpression="ContactPerson" />
            <asp:BoundField DataField="ContactPersonEmail" HeaderText="<%$ Dict: Client.ContactPersonEmail %>" SortExpression="ContactPersonEmail" />
            <asp:BoundField DataField="countMe" HeaderText="<%$ Dict: Client.OpenOrders %>" SortExpression="countMe" />
            <asp:BoundField DataField="totalSum" HeaderText="<%$ Dict: Client.OpenQuantity %>" SortExpression="totalSum" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" CommandArgument='<%# Eval("OrganizationId") %>' OnClick="btnDelete_OnClick"
                        OnClientClick="return confirm('Delete this client?');" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:ObjectDataSource ID="ObjectDataSource1" runat="server" TypeName="LANVOVEX.Bll.OrganizationShort" SelectMethod="GetOrganizationShortByContractorId">
        <SelectParameters>
            <asp:SessionParameter Name="contractorId" SessionField="OrganizationId" Type="Int32" />
            <asp:Parameter Name="p_sortExpression" Type="String" />
            <asp:Parameter Name="p_sortDirection" Type="String" />
        </SelectParameters>
    </asp:ObjectDataSource>
    <div id="divEmptyGrid" runat="server">
        <asp:Label ID="lblNoMessages" runat="server" Text="<%$ Dict: Client.lblNoMessages %>" />
    </div>
    <asp:ImageButton ID="imgAddNewOnNoRows" runat="server" AlternateText="Add client" OnClick="imgAddNewOnNoRows_Click" />
</asp:Content>
