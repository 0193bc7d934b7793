namespace LANVOVEX.IXVALIN
{
    public partial class MyAlerts
    {
        protected global::System.Web.UI.WebControls.Button NewAlertButton;

        protected global::System.Web.UI.WebControls.Button AlertDefinitionsButton;

        protected global::System.Web.UI.WebControls.Button DeleteSelectedButton;

        protected global::System.Web.UI.WebControls.GridView AlertsGrid;

        protected global::System.Web.UI.WebControls.SqlDataSource UserAlertsDataSource;
    }
}
