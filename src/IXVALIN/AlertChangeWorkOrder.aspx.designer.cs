namespace LANVOVEX.IXVALIN
{
    public partial class AlertChangeWorkOrder
    {
        protected global::System.Web.UI.WebControls.HiddenField alertChangeIdHF;
        protected global::System.Web.UI.WebControls.SqlDataSource AlertChangeCodeDS;
        protected global::System.Web.UI.WebControls.FormView InfoFormView;
        protected global::System.Web.UI.WebControls.Label ErrorLabel;
    }
}
