namespace LANVOVEX.IXVALIN.Clients
{
    public partial class ContractoreditWoForm
    {
        protected global::System.Web.UI.WebControls.Label errMsg;
        protected global::System.Web.UI.WebControls.Label successMsg;
        protected global::LANVOVEX.WebControls.LinqDataSource LinqDataSource1;
        protected global::System.Web.UI.WebControls.FormView FormView1;
        protected global::System.Web.UI.WebControls.Button goBackBtn;
    }
}
