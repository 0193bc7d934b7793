namespace LANVOVEX.IXVALIN
{
    public partial class AlertSet
    {
        protected global::System.Web.UI.WebControls.Label TitleLabel;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.GridView AlertSetGrid;
        protected global::System.Web.UI.WebControls.Button UpdateButton;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.WebControls.Label MessageLabel;
        protected global::System.Web.UI.WebControls.SqlDataSource AlertSetDataSource;
    }
}
