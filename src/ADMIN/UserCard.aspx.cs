using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANVOVEX.Bll;

using LANVOVEX.Dal;

namespace LANVOVEX.ADMIN
{
    public partial class UserCard : BasePage
    {
        clsUser user;

        /// <summary>
        /// Caching is turned off so the browser keeps no stored copy of this page with the user's
        /// details and always requests it again.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Expires = 0;
            Response.Cache.SetNoStore();
            Response.AppendHeader("Pragma", "no-cache"); 

            // Both result labels are hidden on every request, so a save result shows only on the
            // postback that produced it.
            lblUpdatingUserMsgSucc.Visible = false;
            lblUpdatingUserMsgErr.Visible = false;

            // The fields are filled only on the first load. On postback the controls already hold
            // the posted values, and refilling them would discard the user's edits.
            if (!this.Page.IsPostBack)
            {
                //strore the refferer page so the 'close' button can return to to it
                this.ViewState["Referer"] = Request.ServerVariables["HTTP_REFERER"];

                int receivedUserId;
                //if UserID is numerical the editing existing user

                if (g.ParseQueryString(Request.QueryString, "UserId", out receivedUserId) )  
                {
                    
                    // This local shadows the field of the same name. The field is set only in
                    // btnSave_Click.
                    clsUser user = new clsUser(receivedUserId );
                    dateFormatDdl.SelectedValue = user.Data.DefaultDateFormat;
                    // A user with no encoding selects the list item whose value is empty.
                    EncodingDdl.SelectedValue =user.Data.EncodingId.HasValue ? user.Data.EncodingId.Value.ToString():"";
                    txtUserName.Text = user.Data.UserName;
                    txtFullName.Text = user.Data.FullName;
                    txtAddress.Text = user.Data.Address;
                    txtEmail.Text = user.Data.Email;
                    txtPassword.Text = user.Data.Password;
                    txtPhone.Text = user.Data.Phone;
                    rowsInTableTxt.Text = user.Data.DefaultLinesinGrid.HasValue? user.Data.DefaultLinesinGrid.ToString():"";

                    // The items must exist before SelectedValue is set, or the value cannot be
                    // matched.
                    DropDownOrganization.DataBind();//at this point the DDL datasource is not loaded yet, so load it
                    DropDownOrganization.SelectedValue = user.Data.OrganiztionId.ToString();

                    DropDownRole.DataBind();//at this point the DDL datasource is not loaded yet, so load it
                    DropDownRole.SelectedValue = user.Data.RollId.ToString();

                    langDdl.SelectedValue = user.Data.Culture;
                }
            }
        }

        /// <summary>
        /// save the edited user or create new user in the database
        /// </summary>
        protected void btnSave_Click(object sender, ImageClickEventArgs e)
        {
            // This covers the required user name and password checks and the email format check.
            if (!IsValid) return;
            int receivedUserId;

            // A numeric UserId edits that user and "new" creates one. Any other value returns
            // without saving.
            if (g.ParseQueryString(Request.QueryString, "UserId", out receivedUserId))
            {
                user = new clsUser(receivedUserId);
            }
            else if (Request.QueryString["UserId"] == "new")
            {
                //create a new user and populate the fields if it is a new user
                user = new clsUser();
            }
            else return;

            user.Data.DefaultDateFormat = dateFormatDdl.SelectedItem.Text;
            user.Data.EncodingId = (EncodingDdl.SelectedValue == "") ? (int?)null : Convert.ToInt32(EncodingDdl.SelectedValue);
            user.Data.Address = txtAddress.Text;
            user.Data.Email = txtEmail.Text;
            user.Data.FullName = txtFullName.Text;
            // Both lists need a numeric selected value, or int.Parse throws.
            user.Data.OrganiztionId = int.Parse(DropDownOrganization.SelectedValue);
            user.Data.Password = txtPassword.Text;
            user.Data.Phone = txtPhone.Text;
            user.Data.RollId = int.Parse(DropDownRole.SelectedValue);
            user.Data.UserName = txtUserName.Text;
            user.Data.Culture = langDdl.SelectedValue;

            // Empty or non-numeric text leaves DefaultLinesinGrid as it was.
            int numOfLines;
            if (int.TryParse(rowsInTableTxt.Text, out numOfLines))
                user.Data.DefaultLinesinGrid = numOfLines;

            //make sure username is not in use already
            if (clsUser.IsUsernameFree(txtUserName.Text, receivedUserId))
            {
                // The user is written only when the name check passes. Otherwise nothing is saved
                // and only the error label shows.
                user.Save();
                lblUpdatingUserMsgSucc.Visible = true;
                lblUpdatingUserMsgErr.Visible = false;
            }
            else
            {
                lblUpdatingUserMsgSucc.Visible = false;
                lblUpdatingUserMsgErr.Visible = true;
            }
        }

        protected void btnClose_Click(object sender, ImageClickEventArgs e)
        {
            // The referrer is captured on first load. When there was none, the page goes to the
            // default page.
            this.Response.RedirectTo((string)this.ViewState["Referer"] ?? "~/IXVALIN/default.aspx");
        }
    }
}
