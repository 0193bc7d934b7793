// Fields of the controls LateOrdersReport's code uses.
namespace LANVOVEX.Reports.DataReports
{
    public partial class LateOrdersReport
    {
        protected global::System.Web.UI.WebControls.Panel DirectionPanel;
        protected global::System.Web.UI.WebControls.HiddenField UserRoleHiddenField;
        protected global::System.Web.UI.WebControls.Panel DemoPanel1;
        protected global::System.Web.UI.WebControls.Panel DemoPanel2;
        protected global::System.Web.UI.WebControls.Panel DemoPanel3;
        protected global::System.Web.UI.WebControls.Panel DemoPanel4;
        protected global::System.Web.UI.WebControls.Panel DemoPanel5;
        protected global::System.Web.UI.WebControls.Panel DemoPanel6;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrgs;
        protected global::System.Web.UI.WebControls.DropDownList ddlLateOrderColumnDate;
        protected global::System.Web.UI.WebControls.CheckBox OpenOrdersCheckBox;
        protected global::System.Web.UI.WebControls.CheckBox ClosedCheckbox;
        protected global::System.Web.UI.WebControls.Panel OrgListPanel;
        protected global::System.Web.UI.WebControls.Panel ReportTablesPanel;
        protected global::System.Web.UI.WebControls.Repeater ReportOrganizationsAnchorsRepeater;
        protected global::System.Web.UI.WebControls.Repeater FullReportRepeater;
    }
}
