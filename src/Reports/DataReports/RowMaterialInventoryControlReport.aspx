<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.DataReports.RowMaterialInventoryControlReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title><asp:Literal ID="TitleLiteral" runat="server" Text="Raw material inventory control" /></title></head>
<body>
<form id="form1" runat="server">
    <h2><asp:Label ID="titleLabel" runat="server" Text="Raw material inventory control" /></h2>
    <dxe:ASPxButton ID="ExportToXLS" runat="server" Text="Export to XLS" OnClick="btnXlsExport_Click" />
    <dxe:ASPxButton ID="ExportToXLSx" runat="server" Text="Export to XLSX" OnClick="btnXlsxExport_Click" />
    <dxe:ASPxButton ID="ExportToPDF" runat="server" Text="Export to PDF" OnClick="btnPdfExport_Click" />
    <dxwgvx:ASPxGridViewExporter ID="gridExport" runat="server" GridViewID="RowMaterialInventoryControlReportGrid" FileName="RowMaterialInventoryControl" />
    <dxwgv:ASPxGridView ID="RowMaterialInventoryControlReportGrid" runat="server" DataSourceID="RowMaterialInventoryControlDataSource">
        <Columns>
            <dxwgv:GridViewDataTextColumn FieldName="CustomerName" Caption="Customer" />
            <dxwgv:GridViewDataTextColumn FieldName="ContractorName" Caption="Contractor" />
            <dxwgv:GridViewDataTextColumn FieldName="CustomerWorkOrderNumber" Caption="Customer work order" />
            <dxwgv:GridViewDataTextColumn FieldName="ContractorWorkOrderNumber" Caption="Contractor work order" />
            <dxwgv:GridViewDataTextColumn FieldName="ContractorLotNumber" Caption="Lot" />
            <dxwgv:GridViewDataTextColumn FieldName="ProductDescription" Caption="Product" />
            <dxwgv:GridViewDataDateColumn FieldName="SendDate" Caption="Sent" />
            <dxwgv:GridViewDataTextColumn FieldName="SentQuantity" Caption="Sent quantity" />
            <dxwgv:GridViewDataTextColumn FieldName="WorkOrderId" Caption="Open quantity">
                <DataItemTemplate><%# GetQtyDelivered(Eval("WorkOrderId")) %></DataItemTemplate>
            </dxwgv:GridViewDataTextColumn>
        </Columns>
    </dxwgv:ASPxGridView>
    <asp:SqlDataSource ID="RowMaterialInventoryControlDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="RowMaterialInventoryControl" SelectCommandType="StoredProcedure"><SelectParameters></SelectParameters></asp:SqlDataSource>
</form>
</body>
</html>
