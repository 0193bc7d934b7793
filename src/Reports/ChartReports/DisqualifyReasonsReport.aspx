<%@ Page Language="C#" AutoEventWireup="true" Inherits="LANVOVEX.Reports.ChartReports.DisqualifyReasonsReport" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta http-equiv="Content-Type" content="text/html; charset=utf-8" /><title><asp:Literal ID="TitleLiteral" runat="server" Text="Disqualification reasons" /></title></head>
<body>
<form id="form1" runat="server">
<ajaxToolkit:ToolkitScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
<asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
<asp:Panel ID="ReportDefinitionsPanel" runat="server">
    <h2>Disqualification reasons</h2>
    <asp:Label ID="OrganizationTitleLabel" runat="server" Text="Organization:" />
    <asp:DropDownList ID="ddlOrgs" runat="server" DataTextField="OrganizationName" DataValueField="OrganizationId" OnLoad="ddlOrgs_Load" />
    <asp:Label ID="DateStringTitleLabel" runat="server" Text="Work orders by:" />
    <asp:DropDownList ID="DateTypesDDL" runat="server">
        <asp:ListItem Value="1" Text="Send date" /><asp:ListItem Value="2" Text="Requested delivery date" />
        <asp:ListItem Value="3" Text="Planned delivery date" /><asp:ListItem Value="4" Text="Actual delivery date" />
    </asp:DropDownList><br />
    <asp:Label ID="DateFromTitleLabel" runat="server" Text="From:" />
    <uc:CYBERIOReadOnlyTxtBox ID="txtFromDate" runat="server" />
    <cc:requiredValidator ID="RequiredValidator1" runat="server" ControlToValidate="txtFromDate" />
    <uc:CyberioCalendar ID="CyberioCalendar1" runat="server" TargetControlID="txtFromDate" />
    <asp:Label ID="DateTillTitleLabel" runat="server" Text="Till:" />
    <uc:CYBERIOReadOnlyTxtBox ID="txtToDate" runat="server" />
    <cc:requiredValidator ID="RequiredValidator2" runat="server" ControlToValidate="txtToDate" />
    <uc:CyberioCalendar ID="Calendar1" runat="server" TargetControlID="txtToDate" /><br />
    <asp:Label ID="DisqualifyReaonTitleLabel" runat="server" Text="Reason:" />
    <asp:DropDownList ID="DisqualifyReasonsDDL" runat="server" OnLoad="ReasonsListLoad" />
    <asp:Label ID="TrendsDDLTitleLabel" runat="server" Text="Trend by:" />
    <asp:DropDownList ID="TrendsDDL" runat="server">
        <asp:ListItem Value="1" Text="Month" /><asp:ListItem Value="2" Text="Quarter" /><asp:ListItem Value="3" Text="Year" />
    </asp:DropDownList>
    <asp:Label ID="QCStageTitle" runat="server" Text="QC stage:" />
    <asp:DropDownList ID="QCStageDDL" runat="server">
        <asp:ListItem Value="0" Text="All" /><asp:ListItem Value="1" Text="Before delivery" /><asp:ListItem Value="2" Text="After delivery" />
    </asp:DropDownList>
    <asp:Button ID="GenerateReportButton" runat="server" Text="Show report" OnClick="GenerateReport" />
    <asp:UpdateProgress ID="Progress" runat="server"><ProgressTemplate>Loading...</ProgressTemplate></asp:UpdateProgress>
</asp:Panel>
<asp:Panel ID="ReportPanel" runat="server" Visible="false">
    <asp:Chart ID="DisqualifyReasonsChart" runat="server">
        <Titles><asp:Title Name="Title1" Text="Disqualified quantity by reason" /></Titles>
        <Series><asp:Series Name="Disqualified" ChartType="Pie" ChartArea="ChartArea1" /></Series>
        <ChartAreas><asp:ChartArea Name="ChartArea1" /></ChartAreas>
    </asp:Chart>
    <asp:Chart ID="OrgsChart" runat="server">
        <Titles><asp:Title Name="Title1" Text="By organization" /></Titles>
        <Series><asp:Series Name="Submitted" ChartType="Column" ChartArea="ChartArea1" /><asp:Series Name="Disqualified" ChartType="Column" ChartArea="ChartArea1" /></Series>
        <ChartAreas><asp:ChartArea Name="ChartArea1" /></ChartAreas>
    </asp:Chart>
    <asp:Chart ID="TrendsChart" runat="server">
        <Titles><asp:Title Name="Title1" Text="Disqualified percentage over time" /></Titles>
        <Series><asp:Series Name="Disqualified %" ChartType="Line" ChartArea="ChartArea1" /></Series>
        <ChartAreas><asp:ChartArea Name="ChartArea1" /></ChartAreas>
    </asp:Chart>
    <h3><asp:Label ID="DisqualifyReasonsTitleLabel" runat="server" Text="Disqualified quantities" /></h3>
    <dxwgv:ASPxGridView ID="ReportGrid" runat="server" DataSourceID="RowDisqualifyDataSource">
        <Columns>
            <dxwgv:GridViewDataTextColumn FieldName="Reasons" Caption="Reasons" />
            <dxwgv:GridViewDataTextColumn FieldName="CustomerWorkOrderNumber" Caption="Work order" />
            <dxwgv:GridViewDataTextColumn FieldName="CustomerCatalougeCode" Caption="Catalogue code" />
            <dxwgv:GridViewDataTextColumn FieldName="ContractorWorkOrderNumber" Caption="Work order" />
            <dxwgv:GridViewDataTextColumn FieldName="ContractorCatalogueCode" Caption="Catalogue code" />
            <dxwgv:GridViewDataTextColumn FieldName="PartnerName" Caption="Organization" />
            <dxwgv:GridViewDataTextColumn FieldName="Submitted" Caption="Submitted" />
            <dxwgv:GridViewDataTextColumn FieldName="Disqualified" Caption="Disqualified" />
            <dxwgv:GridViewDataTextColumn FieldName="Percentage" Caption="Disqualified %" />
            <dxwgv:GridViewDataDateColumn FieldName="DisqualifyDate" Caption="Disqualified on" />
        </Columns>
    </dxwgv:ASPxGridView>
    <dxwgvx:ASPxGridViewExporter ID="gridExport" runat="server" GridViewID="ReportGrid" FileName="DisqualifyReasons" />
    <dxe:ASPxButton ID="ExportToXLS" runat="server" Text="Export to XLS" OnClick="btnXlsExport_Click" CausesValidation="false" />
    <dxe:ASPxButton ID="ExportToXLSx" runat="server" Text="Export to XLSX" OnClick="btnXlsxExport_Click" CausesValidation="false" />
    <asp:SqlDataSource ID="RowDisqualifyDataSource" runat="server" ProviderName="LANVOVEX.SqlClient" ConnectionString="<%$ ConnectionStrings:LANVOVEXConnectionString %>"
        SelectCommand="GalveRo_DisqualifyRows" SelectCommandType="StoredProcedure"><SelectParameters></SelectParameters></asp:SqlDataSource>
</asp:Panel>
</ContentTemplate></asp:UpdatePanel>
</form>
</body>
</html>
