namespace LANVOVEX.IXVALIN
{
    public partial class BulkUpdate2
    {
        protected global::System.Web.UI.WebControls.Literal TitleLiteral;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label DateStringTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList DateTypeDDL;
        protected global::System.Web.UI.WebControls.Label DateFromTitleLabel;
        protected global::LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtFromDate;
        protected global::LANVOVEX.Validators.requiredValidator RequiredValidator1;
        protected global::LANVOVEX.UserControls.CyberioCalendar CyberioCalendar11;
        protected global::System.Web.UI.WebControls.Label DateTillTitleLabel;
        protected global::LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtToDate;
        protected global::LANVOVEX.Validators.requiredValidator RequiredValidator2;
        protected global::LANVOVEX.UserControls.CyberioCalendar CyberioCalendar12;
        protected global::System.Web.UI.WebControls.Label ProjectTitleLabel;
        protected global::System.Web.UI.WebControls.TextBox ProjectTextBox;
        protected global::System.Web.UI.WebControls.Label OrganizationTitleLabel;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrgs;
        protected global::System.Web.UI.WebControls.Button SetPopulationButton;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.Panel ResultsPanel;
        protected global::System.Web.UI.WebControls.CheckBox PlannedDeliveryDateCB;
        protected global::System.Web.UI.WebControls.TextBox PlannedDaysText;
        protected global::System.Web.UI.WebControls.Label PlannedDaysLabel;
        protected global::System.Web.UI.WebControls.CheckBox RequestedDeliveryDateCB;
        protected global::System.Web.UI.WebControls.TextBox RequestedDaysText;
        protected global::System.Web.UI.WebControls.Label RequestedDaysLabel;
        protected global::System.Web.UI.WebControls.CheckBox PriorityCB;
        protected global::System.Web.UI.WebControls.TextBox PriorityText;
        protected global::System.Web.UI.WebControls.CheckBox RemarksCB;
        protected global::System.Web.UI.WebControls.TextBox RemarksTextBox;
        protected global::System.Web.UI.WebControls.Button ActionButton;
        protected global::System.Web.UI.WebControls.Label ErrorLabel;
        protected global::System.Web.UI.WebControls.GridView PopulationGrid;
        protected global::System.Web.UI.WebControls.SqlDataSource RecordsDataSource;
    }
}
