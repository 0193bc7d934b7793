/*
 * Lets the user whose id is in the UserId session value view and edit their own account record
 * through clsUser. The first request copies the stored record into the form and keeps the
 * referring URL in view state. Save loads the record again, overwrites it from the form and saves
 * it. Close returns to the kept URL.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

using LANVOVEX.Bll;
using LANVOVEX.UserControls;

namespace LANVOVEX.IXVALIN
{
    public partial class UserInfo : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;
            Response.Cache.SetNoStore();
            Response.AppendHeader("Pragma", "no-cache");
            if (!Page.IsPostBack)
            {
                // Captured only on the first request, since later postbacks would report this page
                // itself as the referrer.
                this.ViewState["Referer"] = Request.ServerVariables["HTTP_REFERER"];
                int userID = int.Parse(Session["UserId"].ToString());
                LANVOVEX.Bll.clsUser u = new LANVOVEX.Bll.clsUser(userID);
                this.txtUserName.Text = u.Data.UserName;
                this.HelloText.Text = "Hello, " + u.Data.UserName;
                this.txtFullName.Text = u.Data.FullName;
                this.txtAddress.Text = u.Data.Address;
                this.txtEmail.Text = u.Data.Email;
                this.txtPassword.Text = string.Empty;
                this.txtPhone.Text = u.Data.Phone;
                if (u.Data.DefaultLinesinGrid.HasValue)
                    this.NumRowsInGridviewTextBox.Text = u.Data.DefaultLinesinGrid.Value.ToString();
                // Each list is bound before its value is selected, because SelectedValue can only
                // match items that already exist.
                this.DropDownOrganization.DataBind();
                this.DropDownOrganization.SelectedValue = u.Data.OrganiztionId.ToString();
                this.DropDownRole.DataBind();
                this.DropDownRole.SelectedValue = u.Data.RollId.ToString();

            }
            // Runs on every request before any click handler, so the success message shows only on
            // the postback where Save succeeds.
            succLabel.Visible = false;
        }
        protected void btnClose_Click(object sender, EventArgs e)
        {
            Response.RedirectTo((string)ViewState["Referer"] ?? "~/IXVALIN/default.aspx");
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                int userID = int.Parse(Session["UserId"].ToString());
                // Fields the form does not write back, such as organization and role, keep the
                // values just loaded.
                LANVOVEX.Bll.clsUser u = new LANVOVEX.Bll.clsUser(userID);

                u.Data.UserName = this.txtUserName.Text;
                u.Data.FullName = this.txtFullName.Text;
                u.Data.Address = this.txtAddress.Text;
                u.Data.Email = this.txtEmail.Text;
                // The password box always starts empty, so the stored password changes only when
                // something is typed.
                if (!string.IsNullOrEmpty(this.txtPassword.Text))
                    u.Data.Password = this.txtPassword.Text;
                u.Data.Phone = this.txtPhone.Text;
                // A blank or non-numeric entry leaves the stored row count unchanged; " 25 " is
                // trimmed and saved as 25.
                if (NumRowsInGridviewTextBox.Text.Trim().Length >= 1)
                {
                    int val;
                    if (int.TryParse(NumRowsInGridviewTextBox.Text.Trim(), out val))
                        u.Data.DefaultLinesinGrid = val;
                }
                u.Save();
                this.succLabel.Visible = true;
            }
            catch (Exception ex)
            {
                errLbl.Text = ex.Message;
                return;
            }
        }
    }
}
