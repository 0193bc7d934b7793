namespace LANVOVEX.IXVALIN
{
    public partial class Client
    {
        protected global::System.Web.UI.WebControls.Literal Literal21;

        protected global::System.Web.UI.WebControls.Label lblSuccessDelete;

        protected global::System.Web.UI.WebControls.Label lblErrDelete;

        protected global::System.Web.UI.WebControls.GridView GridView1;

        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmptyGrid;

        protected global::System.Web.UI.WebControls.Label lblNoMessages;

        protected global::System.Web.UI.WebControls.ImageButton imgAddNewOnNoRows;
    }
}
