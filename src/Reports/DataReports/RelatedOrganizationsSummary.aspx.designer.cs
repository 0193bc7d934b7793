// Fields of the controls RelatedOrganizationsSummary's code uses.
namespace LANVOVEX.Reports.DataReports
{
    public partial class RelatedOrganizationsSummary
    {
        protected global::System.Web.UI.WebControls.Panel DirectionPanel;
        protected global::System.Web.UI.WebControls.GridView CustomersGrid;
        protected global::System.Web.UI.WebControls.GridView ContractorsGrid;
        protected global::System.Web.UI.WebControls.Panel DemoPanel;
    }
}
