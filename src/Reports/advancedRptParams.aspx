<%@ Page Title="Advanced reports" Language="C#" MasterPageFile="~/IXVALIN/LanvovexIxvalinMaster.Master" AutoEventWireup="true" Inherits="LANVOVEX.Reports.advancedRptParams" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2><%= LANVOVEX.Dictionary.Translate("Menu.AdvancedReports") %></h2>
    <ul>
        <li><asp:HyperLink ID="DispatchReportLink" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=DeliveryDispatch" Text="Delivery dispatch" /></li>
        <li><asp:HyperLink ID="HyperLink2" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=OpenMaterial" Text="Open material" /></li>
        <li><asp:HyperLink ID="HyperLink3" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=FutureInventory" Text="Future inventory" /></li>
        <li><asp:HyperLink ID="YiedOTDLink" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=OTDYield" Text="On-time delivery and yield" /></li>
        <li><asp:HyperLink ID="MaterialInQCLink" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=MaterialInQC" Text="Material in QC" /></li>
        <li><asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=MissingParts" Text="Missing parts" /></li>
        <li><asp:HyperLink ID="RowMaterialControlReport" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=RowMaterialControl" Text="Raw material inventory control" /></li>
        <li><asp:HyperLink ID="EceptionsNoWithoutActualLink" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=OpenLinesWithoutMaterial" Text="Open lines without material" /></li>
        <li><asp:HyperLink ID="SystemErrorsReportLink" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=SystemErrors" Text="System errors" /></li>
        <li><asp:HyperLink ID="DataFlowReportLink" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=StepTimeDeviation" Text="Step time deviation" /></li>
        <li><asp:HyperLink ID="DisqualifyReasonLink" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=DisqualifyReasons" Text="Disqualify reasons" /></li>
        <li><asp:HyperLink ID="BulkUpdateReportLink" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=BulkUpdate" Text="Bulk update" /></li>
        <li><asp:HyperLink ID="ExceptionsReportHyperlink" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=ExceptionsProcessReport" Text="Exceptions report" /></li>
        <li><asp:HyperLink ID="TPTRawDataHyperlink" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=TPTRawData" Text="TPT raw data" /></li>
        <li><asp:HyperLink ID="ApprovedMaterialsReportHyperlink" runat="server" NavigateUrl="~/Reports/AdvReportsViewer.aspx?ReportName=ApprovedMaterials" Text="Approved materials" /></li>
    </ul>
</asp:Content>
