// Fields of the controls OpenOrdersInventoryReport's code uses.
namespace LANVOVEX.Reports.DataReports
{
    public partial class OpenOrdersInventoryReport
    {
        protected global::System.Web.UI.WebControls.Panel DirectionPanel;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrgs;
        protected global::System.Web.UI.WebControls.Repeater FullReportRepeater;
    }
}
