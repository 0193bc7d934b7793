<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.DataReports.OtdYieldReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title>On-time delivery and yield</title></head>
<body>
<form id="form1" runat="server">
    <h2>On-time delivery and yield</h2>
    Product: <asp:DropDownList ID="ProductDDL" runat="server" />
    <asp:Button ID="RefreshButton" runat="server" Text="Refresh" OnClick="Refresh" />
    <dxe:ASPxButton ID="ExportToXLS" runat="server" Text="Export to XLS" OnClick="btnXlsExport_Click" />
    <dxe:ASPxButton ID="ExportToXLSx" runat="server" Text="Export to XLSX" OnClick="btnXlsxExport_Click" />
    <dxwgvx:ASPxGridViewExporter ID="gridExport" runat="server" GridViewID="ReportGrid" FileName="OtdYieldReport" />
    <dxwgv:ASPxGridView ID="ReportGrid" runat="server" DataSourceID="OtdYieldDataSource">
        <Columns>
            <dxwgv:GridViewDataTextColumn FieldName="CustomerName" Caption="Customer" />
            <dxwgv:GridViewDataTextColumn FieldName="ContractorName" Caption="Contractor" />
            <dxwgv:GridViewDataTextColumn FieldName="DeliveredOrders" Caption="Delivered orders" />
            <dxwgv:GridViewDataTextColumn FieldName="OnTimeOrders" Caption="On time" />
            <dxwgv:GridViewDataTextColumn FieldName="OTDPercent" Caption="On-time delivery %" />
            <dxwgv:GridViewDataTextColumn FieldName="YieldPercent" Caption="Yield %" />
        </Columns>
    </dxwgv:ASPxGridView>
    <asp:SqlDataSource ID="OtdYieldDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="OtdYieldReport" SelectCommandType="StoredProcedure"><SelectParameters></SelectParameters></asp:SqlDataSource>
</form>
</body>
</html>
