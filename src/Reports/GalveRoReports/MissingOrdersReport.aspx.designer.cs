namespace LANVOVEX.Reports.GalveRoReports
{
    public partial class MissingOrdersReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::AjaxControlToolkit.ToolkitScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label PageTitleLabel;
        protected global::System.Web.UI.WebControls.RadioButtonList DatesLimitRBL;
        protected global::System.Web.UI.WebControls.Panel DatesPanel;
        protected global::System.Web.UI.WebControls.DropDownList DateTypeDDL;
        protected global::System.Web.UI.WebControls.Label DateFromTitleLabel;
        protected global::LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtFromDate;
        protected global::LANVOVEX.Validators.requiredValidator RequiredValidator1;
        protected global::LANVOVEX.UserControls.CyberioCalendar CyberioCalendar1;
        protected global::System.Web.UI.WebControls.Label DateTillTitleLabel;
        protected global::LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtToDate;
        protected global::LANVOVEX.Validators.requiredValidator RequiredValidator2;
        protected global::LANVOVEX.UserControls.CyberioCalendar Calendar1;
        protected global::System.Web.UI.WebControls.Label ContractorWONTitleLabel;
        protected global::System.Web.UI.WebControls.TextBox ContractorWONTextBox;
        protected global::System.Web.UI.WebControls.Label CustomerWONTitleLabel;
        protected global::System.Web.UI.WebControls.TextBox CustomerWONTextBox;
        protected global::System.Web.UI.WebControls.Button GenerateReportButton;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.ImageButton ExportImageButton;
        protected global::System.Web.UI.WebControls.GridView ReportGridview;
        protected global::System.Web.UI.WebControls.SqlDataSource ReportDataSource;
    }
}
