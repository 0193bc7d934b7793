namespace LANVOVEX.Reports.DataReports
{
    public partial class ErrorsLog
    {
        protected global::System.Web.UI.WebControls.Literal TitleLiteral;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::AjaxControlToolkit.ToolkitScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Panel DirectionPanel;
        protected global::System.Web.UI.UpdatePanel UpdatePanel;
        protected global::System.Web.UI.WebControls.Label PageTitleLabel;
        protected global::System.Web.UI.WebControls.Panel DemoPanel;
        protected global::System.Web.UI.WebControls.Panel ReportsDefinitionPanel;
        protected global::System.Web.UI.WebControls.Label DateFromTitleLabel;
        protected global::LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtFromDate;
        protected global::LANVOVEX.Validators.requiredValidator RequiredValidator1;
        protected global::LANVOVEX.UserControls.CyberioCalendar CyberioCalendar1;
        protected global::System.Web.UI.WebControls.Label DateTillTitleLabel;
        protected global::LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtToDate;
        protected global::LANVOVEX.Validators.requiredValidator RequiredValidator2;
        protected global::LANVOVEX.UserControls.CyberioCalendar Calendar1;
        protected global::System.Web.UI.WebControls.Button GenerateReportButton;
        protected global::System.Web.UI.UpdateProgress Progress;
        protected global::System.Web.UI.WebControls.Panel ReportPanel;
        protected global::System.Web.UI.WebControls.GridView ErrorsGridview;
    }
}
