namespace LANVOVEX.Reports.GalveRoReports
{
    public partial class OpenUserAlerts
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::AjaxControlToolkit.ToolkitScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label PageTitleLabel;
        protected global::System.Web.UI.WebControls.Label OrganizationsTitleLabel;
        protected global::System.Web.UI.WebControls.RadioButtonList OrganizationsRadioButtonList;
        protected global::System.Web.UI.WebControls.DropDownList ddlContractors;
        protected global::System.Web.UI.WebControls.DropDownList ddlCustomers;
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
        protected global::System.Web.UI.WebControls.RadioButtonList AlertIdRBL;
        protected global::System.Web.UI.WebControls.DropDownList UserAlertsDDL;
        protected global::System.Web.UI.WebControls.RadioButtonList OpenClosedRDL;
        protected global::System.Web.UI.WebControls.Button GenerateReportButton;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.Button CloseSelectedButton;
        protected global::System.Web.UI.WebControls.ImageButton ExportImageButton;
        protected global::System.Web.UI.WebControls.GridView ReportGridview;
        protected global::System.Web.UI.WebControls.Button CloseSelectedButton2;
        protected global::System.Web.UI.WebControls.SqlDataSource ReportDataSource;
        protected global::System.Web.UI.WebControls.SqlDataSource UserAlertsDataSource;
    }
}
