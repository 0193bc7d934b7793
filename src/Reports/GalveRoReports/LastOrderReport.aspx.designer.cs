namespace LANVOVEX.Reports.GalveRoReports
{
    public partial class LastOrderReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::AjaxControlToolkit.ToolkitScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.Label PageTitlePanel;

        protected global::System.Web.UI.WebControls.RadioButtonList OpenClosedRBL;

        protected global::System.Web.UI.WebControls.Label DateFromTitleLabel;

        protected global::LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtFromDate;

        protected global::LANVOVEX.UserControls.CyberioCalendar CyberioCalendar11;

        protected global::System.Web.UI.WebControls.Label DateTillTitleLabel;

        protected global::LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtToDate;

        protected global::LANVOVEX.UserControls.CyberioCalendar CyberioCalendar12;

        protected global::System.Web.UI.WebControls.Button ClearDatesButton;

        protected global::System.Web.UI.WebControls.Button GenerateReportButton;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;

        protected global::System.Web.UI.WebControls.Panel ReportPanel;

        protected global::System.Web.UI.WebControls.ImageButton ExportImageButton;

        protected global::System.Web.UI.WebControls.GridView ReportGridview;

        protected global::System.Web.UI.WebControls.SqlDataSource ReportDataSource;
    }
}
