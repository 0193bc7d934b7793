// Fields of the controls RelatedOrganizationsSummary's code uses (the first commit has no designer file for it).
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
