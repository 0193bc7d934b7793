namespace LANVOVEX.IXVALIN
{
    public partial class Alerts
    {
        protected global::System.Web.UI.WebControls.Label MessageLabel;
    }
}
