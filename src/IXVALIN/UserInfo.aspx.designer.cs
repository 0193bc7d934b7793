namespace LANVOVEX.IXVALIN
{
    public partial class UserInfo
    {
        protected global::System.Web.UI.WebControls.Literal HelloText;
        protected global::System.Web.UI.WebControls.Literal CanChangeTitle;
        protected global::System.Web.UI.WebControls.Label errLbl;
        protected global::System.Web.UI.WebControls.Label succLabel;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.DropDownList DropDownOrganization;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.TextBox txtFullName;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.DropDownList DropDownRole;
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource2;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.TextBox txtPassword;
        protected global::System.Web.UI.WebControls.Button SaveButton;
        protected global::System.Web.UI.WebControls.Button CloseButton;
        protected global::System.Web.UI.WebControls.Label Label8;
        protected global::System.Web.UI.WebControls.TextBox txtPhone;
        protected global::System.Web.UI.WebControls.Label Label10;
        protected global::System.Web.UI.WebControls.TextBox txtAddress;
        protected global::System.Web.UI.WebControls.Label NumRowsInGridviewTitleLabel;
        protected global::System.Web.UI.WebControls.TextBox NumRowsInGridviewTextBox;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
    }
}
