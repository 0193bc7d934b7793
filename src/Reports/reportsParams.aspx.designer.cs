namespace LANVOVEX.Reports
{
    public partial class reportsParams
    {
        protected global::System.Web.UI.WebControls.Panel NewReports;
        protected global::System.Web.UI.WebControls.HyperLink WorkOrderByDatesReportLink;
        protected global::System.Web.UI.WebControls.HyperLink InventoryReportLink;
        protected global::System.Web.UI.WebControls.HyperLink OpenLateWorkOrdersReport;
        protected global::System.Web.UI.WebControls.HyperLink RelatedOrganizationsSummaryLink;
        protected global::System.Web.UI.WebControls.HyperLink CanceledOrdersReportLink;
        protected global::System.Web.UI.WebControls.Panel GalveRoReports;
        protected global::System.Web.UI.WebControls.HyperLink DeadInventoryReportLink;
        protected global::System.Web.UI.WebControls.HyperLink AlertReportLink;
        protected global::System.Web.UI.WebControls.HyperLink MissingOrdersReportLink;
        protected global::System.Web.UI.WebControls.HyperLink LastOrderReport;
        protected global::System.Web.UI.WebControls.Panel OldReports;
        protected global::System.Web.UI.WebControls.Label lblReports;
        protected global::System.Web.UI.WebControls.DropDownList ddlReports;
        protected global::System.Web.UI.WebControls.Label lblOrg;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrgs;
        protected global::System.Web.UI.WebControls.Button btnSubmit;
        protected global::System.Web.UI.WebControls.Button btnClose;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow lblBetween;
        protected global::LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtFromDate;
        protected global::LANVOVEX.UserControls.CyberioCalendar CyberioCalendar1;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow lblBetween2;
        protected global::LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtToDate;
        protected global::LANVOVEX.Validators.BiggerThenEqualDateValidator BiggerThenEqualDateValidator1;
        protected global::LANVOVEX.UserControls.CyberioCalendar Calendar1;
        protected global::System.Web.UI.WebControls.DropDownList ddlLateOrderColumnDate;
        protected global::System.Web.UI.WebControls.DropDownList columnListDdl;
        protected global::System.Web.UI.WebControls.RangeValidator columnListDdlValidator;
        protected global::System.Web.UI.WebControls.Panel panelErr;
        protected global::System.Web.UI.WebControls.Label lblErr;
        protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
    }
}
