namespace LANVOVEX.IXVALIN
{
    public partial class Messages
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmptyGrid;
        protected global::System.Web.UI.WebControls.ImageButton imgAddNewOnNoRows;
    }
}
