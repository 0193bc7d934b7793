<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.DataReports.MissingPartsReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title><asp:Literal ID="TitleLiteral" runat="server" Text="Missing parts" /></title></head>
<body>
<form id="form1" runat="server">
    <h2>Missing parts</h2>
    <dxe:ASPxButton ID="ExportToXLS" runat="server" Text="Export to XLS" OnClick="btnXlsExport_Click" />
    <dxe:ASPxButton ID="ExportToXLSx" runat="server" Text="Export to XLSX" OnClick="btnXlsxExport_Click" />
    <dxe:ASPxButton ID="ExportToPDF" runat="server" Text="Export to PDF" OnClick="btnPdfExport_Click" />
    <dxwgvx:ASPxGridViewExporter ID="gridExport" runat="server" GridViewID="MissingPartsGrid" FileName="MissingParts" />
    <dxwgv:ASPxGridView ID="MissingPartsGrid" runat="server" DataSourceID="MissingItemsDataSource">
        <Columns>
            <dxwgv:GridViewDataTextColumn FieldName="CustomerCatalougeCode" Caption="Catalogue code" />
            <dxwgv:GridViewDataTextColumn FieldName="ProductDescription" Caption="Product" />
            <dxwgv:GridViewDataTextColumn FieldName="WorkOrders" Caption="Work orders" />
            <dxwgv:GridViewDataTextColumn FieldName="MissingQuantity" Caption="Missing quantity" />
            <dxwgv:GridViewDataDateColumn FieldName="FirstRequestedDate" Caption="First requested date" />
        </Columns>
    </dxwgv:ASPxGridView>
    <h3>Late orders from my contractors</h3>
    <dxwgv:ASPxGridView ID="ClientOrdersDxGridview" runat="server" DataSourceID="ClientsOrdersDataSource">
        <Columns>
            <dxwgv:GridViewDataTextColumn FieldName="ContractorName" Caption="Contractor" />
            <dxwgv:GridViewDataTextColumn FieldName="CustomerWorkOrderNumber" Caption="Work order" />
            <dxwgv:GridViewDataTextColumn FieldName="CustomerCatalougeCode" Caption="Catalogue code" />
            <dxwgv:GridViewDataTextColumn FieldName="ProductDescription" Caption="Product" />
            <dxwgv:GridViewDataTextColumn FieldName="Quantity" Caption="Quantity" />
            <dxwgv:GridViewDataDateColumn FieldName="RequestedDelivaryDate" Caption="Requested delivery" />
        </Columns>
    </dxwgv:ASPxGridView>
    <h3>Late orders to my customers</h3>
    <dxwgv:ASPxGridView ID="ContractorOrdersDXGridview" runat="server" DataSourceID="ContractorOrdersDataSource">
        <Columns>
            <dxwgv:GridViewDataTextColumn FieldName="CustomerName" Caption="Customer" />
            <dxwgv:GridViewDataTextColumn FieldName="ContractorWorkOrderNumber" Caption="Work order" />
            <dxwgv:GridViewDataTextColumn FieldName="ContractorCatalogueCode" Caption="Catalogue code" />
            <dxwgv:GridViewDataTextColumn FieldName="ProductDescription" Caption="Product" />
            <dxwgv:GridViewDataTextColumn FieldName="Quantity" Caption="Quantity" />
            <dxwgv:GridViewDataDateColumn FieldName="RequestedDelivaryDate" Caption="Requested delivery" />
        </Columns>
    </dxwgv:ASPxGridView>
    <asp:SqlDataSource ID="MissingItemsDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="MissingPartsItems" SelectCommandType="StoredProcedure"><SelectParameters></SelectParameters></asp:SqlDataSource>
    <asp:SqlDataSource ID="ClientsOrdersDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="MissingPartsClientOrders" SelectCommandType="StoredProcedure"><SelectParameters></SelectParameters></asp:SqlDataSource>
    <asp:SqlDataSource ID="ContractorOrdersDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="MissingPartsContractorOrders" SelectCommandType="StoredProcedure"><SelectParameters></SelectParameters></asp:SqlDataSource>
</form>
</body>
</html>
