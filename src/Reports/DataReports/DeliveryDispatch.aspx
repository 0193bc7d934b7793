<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.DataReports.DeliveryDispatch" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title><asp:Literal ID="TitleLiteral" runat="server" Text="Delivery dispatch" /></title></head>
<body>
<form id="form1" runat="server">
<ajaxToolkit:ToolkitScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
    <h2><asp:Label ID="ReportTitleLabel" runat="server" /></h2>
    <asp:HiddenField ID="ReportTypeHiddenField" runat="server" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
    <asp:Label ID="DateTypeTitle" runat="server" Text="Divide by:" />
    <asp:DropDownList ID="DatesTypeDDL" runat="server">
        <asp:ListItem Value="1" Text="Requested delivery date" />
        <asp:ListItem Value="2" Text="Planned delivery date" />
    </asp:DropDownList>
    <asp:Label ID="DispatchTypeSelect" runat="server" Text="Interval:" />
    <asp:DropDownList ID="IntervalDDL" runat="server">
        <asp:ListItem Value="1" Text="Day" />
        <asp:ListItem Value="7" Text="Week" />
        <asp:ListItem Value="30" Text="Month" />
    </asp:DropDownList>
    <asp:Label ID="ChooseProductTitle" runat="server" Text="Product:" />
    <asp:DropDownList ID="ProductDDL" runat="server" />
    <asp:Button ID="RefreshButton" runat="server" Text="Refresh" OnClick="RefreshReport" />
    <dxe:ASPxButton ID="ExportToXLS" runat="server" Text="Export to XLS" OnClick="btnXlsExport_Click" />
    <dxe:ASPxButton ID="ExportToXLSx" runat="server" Text="Export to XLSX" OnClick="btnXlsxExport_Click" />
    <dxwgvx:ASPxGridViewExporter ID="gridExport" runat="server" GridViewID="ReportGrid" FileName="DeliveryDispatch" />
    <dxwgv:ASPxGridView ID="ReportGrid" runat="server">
        <Columns>
            <dxwgv:GridViewDataTextColumn FieldName="OrganizationName" Caption="Organization" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp0" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp1" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp2" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp3" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp4" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp5" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp6" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp7" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp8" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp9" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp10" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp11" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp12" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp13" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp14" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp15" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp16" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp17" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp18" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp19" />
            <dxwgv:GridViewDataTextColumn FieldName="Disp20" />
        </Columns>
    </dxwgv:ASPxGridView>
</ContentTemplate></asp:UpdatePanel>
    <asp:SqlDataSource ID="ReportDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>" />
</form>
</body>
</html>
