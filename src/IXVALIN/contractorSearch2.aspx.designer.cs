namespace LANVOVEX.IXVALIN
{
    public partial class contractorSearch2
    {
        protected global::System.Web.UI.WebControls.HiddenField txthidContractorName;
        protected global::System.Web.UI.WebControls.Literal orgNameLit;
        protected global::System.Web.UI.WebControls.TextBox contractorName;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.DropDownList ddlClassification;
        protected global::System.Web.UI.WebControls.Literal Literal3;
        protected global::System.Web.UI.WebControls.TextBox txtTag;
        protected global::System.Web.UI.WebControls.Button submitMe;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Button hyperlinqAddClient;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource1;
        protected global::System.Web.UI.WebControls.LinqDataSource LinqDataSource2;
    }
}
