namespace LANVOVEX.IXVALIN
{
    public partial class DisqualifiedMaterial
    {
        protected global::System.Web.UI.WebControls.GridView DisqualifiedMaterialGridView;
        protected global::System.Web.UI.WebControls.SqlDataSource DisqualifiedMaterialDataSource;
    }
}
