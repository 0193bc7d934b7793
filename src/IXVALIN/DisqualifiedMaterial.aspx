<%@ Page Title="LANVOVEX" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.IXVALIN.DisqualifiedMaterial" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><asp:Literal ID="TitleLiteral" runat="server" Text="<%$ Dict: Master.DisqualifiedMaterial %>" /></h2>
    <asp:GridView ID="DisqualifiedMaterialGridView" runat="server" DataSourceID="DisqualifiedMaterialDataSource" AutoGenerateColumns="false"
        OnRowCommand="CancelDisqualify" EmptyDataText="No disqualified material">
        <Columns>
            <asp:BoundField DataField="ContractorOrganizationName" HeaderText="Contractor" />
            <asp:BoundField DataField="CustomerOrganizationName" HeaderText="Customer" />
            <asp:BoundField DataField="CustomerWorkOrderNumber" HeaderText="Customer work order" />
            <asp:BoundField DataField="ContractorWorkOrderNumber" HeaderText="Contractor work order" />
            <asp:BoundField DataField="CustomerCatalougeCode" HeaderText="Customer catalogue code" />
            <asp:BoundField DataField="ContractorCatalogueCode" HeaderText="Contractor catalogue code" />
            <asp:BoundField DataField="ProductDescription" HeaderText="Product" />
            <asp:BoundField DataField="Quantity" HeaderText="Quantity" />
            <asp:BoundField DataField="disqualifyDate" HeaderText="Disqualified on" DataFormatString="{0:dd/MM/yyyy}" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:LinkButton ID="UndoButton" runat="server" CommandName="undo" CommandArgument='<%# Eval("WorkOrderId") %>' Text="Undo disqualification"
                        OnClientClick="return confirm('Undo this disqualification?');" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="DisqualifiedMaterialDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="GalveRo_GetDisqualifiedMaterial" SelectCommandType="StoredProcedure">
        <SelectParameters></SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
