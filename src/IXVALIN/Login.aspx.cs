/*
 * Handles the login page. A visitor who already has a UserId in the session is redirected away. A
 * submitted username and password are checked through clsUser; on failure a translated alert is
 * written, and on success the user's name, organization, culture, role and grid size go into the
 * session. The login is then recorded in TableUserLogins, and the user is redirected to ReturnTo
 * or to the default page.
 */
using System;
using System.Web;
using LANVOVEX.Bll;
using LANVOVEX.Dal;

namespace LANVOVEX.IXVALIN
{
    public partial class Login : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (HttpContext.Current.Session["UserId"] != null)
                Response.RedirectTo("/IXVALIN/default.aspx", true);

        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            clsUser user = new clsUser(txtUsername.Text);

            if (!user.CheckPassword(txtPassword.Text) )
            {
                String msg = Dictionary.Translate("Login.FaildMessage");
                Response.Write("<script language='javascript'>alert('"+msg+"');</script>");
            }
            else
            {
                
                Utils.currUserId = user.Data.UserId;
                Session["FullName"] = user.Data.FullName;
                // A user without an organization is looked up as organization 0, and CompanyName
                // is stored only if that organization exists.
                clsOrganization org = new clsOrganization(user.Data.OrganiztionId.HasValue ? user.Data.OrganiztionId.Value : 0);
                if(org.IsExist) Session["CompanyName"] = org.Data.OrganizationName;

                SessParam.Culture = user.Data.Culture;
                
                Session["RoleId"] = user.Data.RollId;
                
                Session["OrganizationId"] = user.Data.OrganiztionId;
                Session["DefaultLinesinGrid"] = user.Data.DefaultLinesinGrid;
                Session["IsClient"] = LANVOVEX.Bll.clsOrganization.IsClient(user.Data.OrganiztionId.HasValue ? user.Data.OrganiztionId.Value : 0);

                string ReturnTo = Request.QueryString["ReturnTo"];

                LogUserLogin(Utils.currUserId);

                Demo.Login(Session["UserId"].ToString());

                Uri returnUri;
                if (string.IsNullOrEmpty(ReturnTo) || ReturnTo.IndexOf("/Login.aspx", StringComparison.CurrentCultureIgnoreCase) >= 0
                    || !Uri.TryCreate(Request.Url, ReturnTo, out returnUri) || returnUri.GetLeftPart(UriPartial.Authority) != Request.Url.GetLeftPart(UriPartial.Authority))
                {
                    Response.RedirectTo("~/IXVALIN/default.aspx");
                }
                else
                {
                    Response.RedirectTo(ReturnTo);
                }
            }
            
        }

        private void LogUserLogin(int UserId)
        {
            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                LANVOVEX.Dal.TableUserLogin tbl = new LANVOVEX.Dal.TableUserLogin();
                tbl.IPAddress = Utils.GetIP();
                tbl.UserId = UserId;
                db.TableUserLogins.InsertOnSubmit(tbl);
                // Only the IP address and the user id are set here, because Idx and LoginDate are
                // generated by the database during this submit.
                db.SubmitChanges();
            }
        }
    }
}
