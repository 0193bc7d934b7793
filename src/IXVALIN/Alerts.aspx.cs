/*
 * Sends visitors whose role id is negative to the login page, passing the current URL as ReturnTo.
 * Shows an HTML-encoded message taken from the query string. Supplies the translated
 * delete-confirmation text for the markup.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using LANVOVEX.Bll;

namespace LANVOVEX.IXVALIN
{
    public partial class Alerts : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (clsUser.CurrentUserRoleId < 0)
            {
                Response.RedirectTo("/IXVALIN/Login.aspx?ReturnTo=" + Request.Url.ToString());
            }

            if (Request.QueryString["Message"] != null)
            {
                MessageLabel.Text = Server.HtmlEncode(Request.QueryString["Message"]);
            }
        }

        protected string ConfirmDictMessage()
        {
            return Dictionary.Translate("Alert.SureDelete");
        }
    }
}
