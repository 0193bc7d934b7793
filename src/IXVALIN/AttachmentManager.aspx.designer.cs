namespace LANVOVEX.IXVALIN
{
    public partial class AttachmentManager
    {
        protected global::AjaxControlToolkit.AsyncFileUpload uploadTool;
        protected global::System.Web.UI.WebControls.GridView filesGridView;
        protected global::LANVOVEX.WebControls.LinqDataSource filesDs;
    }
}
