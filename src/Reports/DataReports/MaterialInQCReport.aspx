<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.DataReports.MaterialInQCReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title><asp:Literal ID="TitleLiteral" runat="server" Text="Material in QC" /></title></head>
<body>
<form id="form1" runat="server">
<ajaxToolkit:ToolkitScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
    <h2><asp:Label ID="ReportTitleLabel" runat="server" Text="Material in QC" /></h2>
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <asp:Label ID="DateTypeTitle" runat="server" Text="Date:" />
    <asp:DropDownList ID="DatesTypeDDL" runat="server" AutoPostBack="true" OnSelectedIndexChanged="RecreateReport">
        <asp:ListItem Value="1" Text="Send date" />
        <asp:ListItem Value="2" Text="Requested delivery date" />
        <asp:ListItem Value="3" Text="Planned delivery date" />
    </asp:DropDownList>
    <dxe:ASPxButton ID="ExportToXLS" runat="server" Text="Export to XLS" OnClick="btnXlsExport_Click" />
    <dxe:ASPxButton ID="ExportToXLSx" runat="server" Text="Export to XLSX" OnClick="btnXlsxExport_Click" />
    <dxwgvx:ASPxGridViewExporter ID="gridExport" runat="server" GridViewID="ReportGrid" FileName="MaterialInQCReport" />
    <dxwgv:ASPxGridView ID="ReportGrid" runat="server" DataSourceID="MaterialInQCDataSource">
        <Columns>
            <dxwgv:GridViewDataTextColumn FieldName="CustomerName" Caption="Customer" />
            <dxwgv:GridViewDataTextColumn FieldName="ContractorName" Caption="Contractor" />
            <dxwgv:GridViewDataTextColumn FieldName="CustomerWorkOrderNumber" Caption="Customer work order" />
            <dxwgv:GridViewDataTextColumn FieldName="ContractorWorkOrderNumber" Caption="Contractor work order" />
            <dxwgv:GridViewDataTextColumn FieldName="ProductDescription" Caption="Product" />
            <dxwgv:GridViewDataTextColumn FieldName="Quantity" Caption="Quantity" />
            <dxwgv:GridViewDataDateColumn FieldName="ReportDate" Caption="Date" />
        </Columns>
    </dxwgv:ASPxGridView>
</ContentTemplate></asp:UpdatePanel>
    <asp:SqlDataSource ID="MaterialInQCDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="MaterialInQCReport" SelectCommandType="StoredProcedure"><SelectParameters></SelectParameters></asp:SqlDataSource>
</form>
</body>
</html>
