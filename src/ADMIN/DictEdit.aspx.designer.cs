namespace LANVOVEX.admin
{
    public partial class DictEdit
    {
        protected global::System.Web.UI.WebControls.TextBox filterText;
        protected global::System.Web.UI.WebControls.GridView dictGrid;
        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource1;
    }
}
