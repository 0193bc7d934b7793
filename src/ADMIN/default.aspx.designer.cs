namespace LANVOVEX.admin
{
    public partial class adminDefault
    {
        protected global::System.Web.UI.UpdatePanel UP1;
        protected global::System.Web.UI.WebControls.Label SelectTitleLabel;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtAdminText;
        protected global::System.Web.UI.WebControls.ImageButton btnEdit;
        protected global::System.Web.UI.WebControls.Label lblEdit;
        protected global::System.Web.UI.WebControls.ImageButton btnSave;
        protected global::System.Web.UI.WebControls.Label lblUpdate;
        protected global::System.Web.UI.WebControls.Button ClearDordarenButton;
        protected global::System.Web.UI.WebControls.Label UpdateMessageLabel;
        protected global::System.Web.UI.WebControls.Button ClearEvreraButton;
        protected global::System.Web.UI.WebControls.Label UpdateMessageLabelZenvizo;
        protected global::System.Web.UI.UpdateProgress UProg1;
    }
}
