namespace LANVOVEX.Admin
{
    public partial class WebingAdmin
    {
        protected global::System.Web.UI.WebControls.Label lblErrMsg;
        protected global::System.Web.UI.WebControls.Label lblSuccessMsg;
        protected global::System.Web.UI.WebControls.Label lblSortingCriteria;
        protected global::System.Web.UI.WebControls.Label lblClassification;
        protected global::System.Web.UI.WebControls.DropDownList ddlOrgClassification;
        protected global::System.Web.UI.WebControls.Label lblOrgName;
        protected global::System.Web.UI.WebControls.TextBox txtOrgName;
        protected global::System.Web.UI.WebControls.ImageButton imgbtnSearch;
        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource2;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divEmptyGrid;
        protected global::System.Web.UI.WebControls.Label lblNoOrgFound;
        protected global::System.Web.UI.WebControls.ImageButton imgAddNewOnNoRows;
    }
}
