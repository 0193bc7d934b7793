namespace LANVOVEX.Reports.ChartReports
{
    public partial class DataFlowReport
    {
        protected global::System.Web.UI.WebControls.Literal TitleLiteral;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::AjaxControlToolkit.ToolkitScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Panel DirectionPanel;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.HiddenField UserRoleHiddenField;
        protected global::System.Web.UI.WebControls.Label PageTitleLabel;
        protected global::System.Web.UI.WebControls.Panel DemoPanel1;
        protected global::System.Web.UI.WebControls.Label OrganizationTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrgs;
        protected global::System.Web.UI.WebControls.Label DateStringTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList DateTypeDDL;
        protected global::System.Web.UI.WebControls.Panel DemoPanel2;
        protected global::System.Web.UI.WebControls.Label DateFromTitleLabel;
        protected global::LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtFromDate;
        protected global::LANVOVEX.Validators.requiredValidator RequiredValidator1;
        protected global::LANVOVEX.UserControls.CyberioCalendar CyberioCalendar1;
        protected global::System.Web.UI.WebControls.Label DateTillTitleLabel;
        protected global::LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtToDate;
        protected global::LANVOVEX.Validators.requiredValidator RequiredValidator2;
        protected global::LANVOVEX.UserControls.CyberioCalendar Calendar1;
        protected global::System.Web.UI.WebControls.Panel DemoPanel3;
        protected global::System.Web.UI.WebControls.Label SelectDateFromTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList FromDateDDL;
        protected global::System.Web.UI.WebControls.Label SelectDateTillTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList TillDateDDL;
        protected global::System.Web.UI.WebControls.Panel DemoPanel4;
        protected global::System.Web.UI.WebControls.Button GenerateReportButton;
        protected global::System.Web.UI.UpdateProgress Progress;
        protected global::System.Web.UI.WebControls.Panel DemoChartPanel;
        protected global::System.Web.UI.DataVisualization.Charting.Chart DataFlowChart;
    }
}
