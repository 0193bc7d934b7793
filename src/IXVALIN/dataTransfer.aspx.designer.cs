namespace LANVOVEX.IXVALIN
{
    public partial class dataTransfer
    {
        protected global::System.Web.UI.WebControls.Literal Literal21;

        protected global::System.Web.UI.WebControls.Literal DataTransferTitle;

        protected global::System.Web.UI.WebControls.Button uploadButton;

        protected global::System.Web.UI.WebControls.Button DownloadButton;
    }
}
