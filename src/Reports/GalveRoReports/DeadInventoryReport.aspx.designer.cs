namespace LANVOVEX.Reports.GalveRoReports
{
    public partial class DeadInventoryReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::AjaxControlToolkit.ToolkitScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.HiddenField IsClientHiddenField;
        protected global::System.Web.UI.WebControls.Label PageTitlePanel;
        protected global::System.Web.UI.WebControls.Label SendDateTitleLabel;
        protected global::LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtFromDate;
        protected global::LANVOVEX.Validators.requiredValidator txtFromDateRequiredValidator;
        protected global::LANVOVEX.UserControls.CyberioCalendar CyberioCalendar1;
        protected global::System.Web.UI.WebControls.Label OrganizationsTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrgs;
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
