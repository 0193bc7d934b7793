namespace LANVOVEX.Reports.ChartReports
{
    public partial class DisqualifyReasonsReport
    {
        protected global::System.Web.UI.WebControls.Literal TitleLiteral;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::AjaxControlToolkit.ToolkitScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Panel ReportDefinitionsPanel;
        protected global::System.Web.UI.WebControls.Label OrganizationTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrgs;
        protected global::System.Web.UI.WebControls.Label DateStringTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList DateTypesDDL;
        protected global::System.Web.UI.WebControls.Label DateFromTitleLabel;
        protected global::LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtFromDate;
        protected global::LANVOVEX.Validators.requiredValidator RequiredValidator1;
        protected global::LANVOVEX.UserControls.CyberioCalendar CyberioCalendar1;
        protected global::System.Web.UI.WebControls.Label DateTillTitleLabel;
        protected global::LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtToDate;
        protected global::LANVOVEX.Validators.requiredValidator RequiredValidator2;
        protected global::LANVOVEX.UserControls.CyberioCalendar Calendar1;
        protected global::System.Web.UI.WebControls.Label DisqualifyReaonTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList DisqualifyReasonsDDL;
        protected global::System.Web.UI.WebControls.Label TrendsDDLTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList TrendsDDL;
        protected global::System.Web.UI.WebControls.Label QCStageTitle;
        protected global::System.Web.UI.WebControls.DropDownList QCStageDDL;
        protected global::System.Web.UI.WebControls.Button GenerateReportButton;
        protected global::System.Web.UI.UpdateProgress Progress;
        protected global::System.Web.UI.WebControls.Panel ReportPanel;
        protected global::System.Web.UI.DataVisualization.Charting.Chart DisqualifyReasonsChart;
        protected global::System.Web.UI.DataVisualization.Charting.Chart OrgsChart;
        protected global::System.Web.UI.DataVisualization.Charting.Chart TrendsChart;
        protected global::System.Web.UI.WebControls.Label DisqualifyReasonsTitleLabel;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView ReportGrid;
        protected global::DevExpress.Web.ASPxGridView.Export.ASPxGridViewExporter gridExport;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton ExportToXLS;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton ExportToXLSx;
        protected global::System.Web.UI.WebControls.SqlDataSource RowDisqualifyDataSource;
    }
}
