/*
 * Frames the IXVALIN pages. On first load it sends users without a role to the login page, or else
 * fills the organization, last-upload and last-login labels. On every request it picks stylesheets
 * from the session culture. Language, view and logout controls change session values, then reload
 * or redirect so the next Page_Load renders the new state. A timer pings the database a limited
 * number of times, and page errors are stored in session before a redirect to a custom error page.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LANVOVEX.Bll;
using LANVOVEX.Dal;
using System.Collections;

namespace LANVOVEX.IXVALIN
{
    /// <summary>
    /// LANVOVEX MasterPage class
    /// </summary>
    public partial class LanvovexIxvalinMaster : System.Web.UI.MasterPage
    {
        ///<summary> Catches exceptions and redirect's to error page 
        /// </summary>
        protected override void OnError(EventArgs e)
        {
            // The exception is read from the server, because EventArgs does not carry it.
            HttpContext ctx = HttpContext.Current;
            Exception exception = ctx.Server.GetLastError();

            // Source, message and stack trace become one HTML fragment kept in session, which
            // outlives the redirect to the error page.
            string errorInfo = "<br>Source: " + exception.Source + "<br>Message: " + exception.Message + "<br>Stack trace: " + exception.StackTrace;
            Session["error"] = errorInfo;

            string thePage = ctx.Request.Url.ToString();
            string url = string.Format("/customErrors.aspx?ReturnTo={0}", thePage);

            ctx.Response.RedirectTo(url);
            // Clearing the error stops ASP.NET from also applying its default error handling to
            // the same exception.
            ctx.Server.ClearError();
            base.OnError(e);
        }

        protected void btnMsg_Click(object sender, EventArgs e)
        {
            Response.RedirectTo("~/IXVALIN/Messages.aspx");
        }
        private void AddHeaderStyle()
        {
        }
        protected void Page_Load(object sender, EventArgs e)
        {

            // Header binding, the login check and label filling run only on first load; the labels
            // keep their text across postbacks through view state.
            if (!IsPostBack)
            {
                Page.Header.DataBind();
                // A negative role id means no signed-in role; the login page and
                // contractorSearch2.aspx are exempt, so they open anonymously and the login page
                // does not redirect to itself.
                if ((clsUser.CurrentUserRoleId < 0) && (Page.Request.Url.ToString().IndexOf("/Login.aspx") < 0) && (Page.Request.Url.ToString().IndexOf("contractorSearch2.aspx") < 0))
                {
                    Response.RedirectTo("/IXVALIN/Login.aspx?ReturnTo=" + Request.Url.ToString());

                }
                else
                {
                    // Filled only when an organization id is in session, and that value must parse
                    // as an int.
                    if (Session["OrganizationId"] != null)
                        LastUploadLabel.Text = Dictionary.Translate("Master.LastUpload") + ": " + UploadLog.getLastUpload(int.Parse(Session["OrganizationId"].ToString()));
                    string lastLoginText = Utils.GetPreviousLogin();
                    // An empty previous-login string leaves the label unset.
                    if (lastLoginText.Length > 0)
                    {
                        LastLoginLabel.Text = Dictionary.Translate("Master.LastLogin")+": "+lastLoginText;
                    }

                    lblOrganization.Text = clsUser.CurrentUserCompanyName;
                    OrgNameLiteral.Text = clsUser.CurrentUserCompanyName;
                }
           
                CreateMenus();
                LoadDemoText();
            }


            // Stylesheets are chosen on every request, postbacks included. Culture "he" gets the
            // RTL sheets and bolds the Hebrew link; any other culture, such as "en" or "dict",
            // gets the standard sheets and bolds the English link.
            if (SessParam.Culture == "he")
            {
                cssLiteral.Text = Environment.NewLine + "<link type=\"text/css\" rel=\"stylesheet\" href=\"/Style/Rtl_Stylesheet_v9.css\" />" +
                                Environment.NewLine;
                                 CSCovercssLiteral.Text = Environment.NewLine + "<link type=\"text/css\" rel=\"stylesheet\" href=\"/Style/CSCover_RTL_v9.css\" />" +
                                Environment.NewLine;
                HebrewLinkButton.CssClass = "SC_FlagsPicPosition SC_FloatLeft SC_LanguageLink bld";
            }
            else
            {
                cssLiteral.Text = Environment.NewLine + "<link type=\"text/css\" rel=\"stylesheet\" href=\"/Style/Ixvalin_Stylesheet_v9.css\" />" +
                                    Environment.NewLine;
                                    CSCovercssLiteral.Text = Environment.NewLine + "<link type=\"text/css\" rel=\"stylesheet\" href=\"/Style/CSCover_IXVALIN_v9.css\" />" +
                                    Environment.NewLine;
                EnglishLinkButton.CssClass = "SC_FlagsPicPosition SC_FloatLeft SC_LanguageLink bld";
            }
        }
        protected void LoadDemoText()
        {
                DemoPanel.Visible = false;
        }
        /// <summary>
        /// Runs the DeleteDemoAlerts command by name; errors from opening the connection or
        /// executing are swallowed.
        /// </summary>
        private void DeleteYoav2Alerts()
        {
            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                SqlCommand cmd;
                cmd = new SqlCommand("DeleteDemoAlerts", conn);
                try
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();

                }
                catch
                {
                }
            }
        }

        protected void btnLanguageHe_Click(object sender, EventArgs e)
        {
            // Sets the culture, then asks the browser to reload at once through a zero-second
            // refresh header, so the next Page_Load applies the matching stylesheet.
            SessParam.Culture = "he";
            Response.AddHeader("refresh", "0");
        }


        protected void btnLanguageEng_Click(object sender, EventArgs e)
        {
            SessParam.Culture = "en";
            Response.AddHeader("refresh", "0");
        }

        protected void btnLanguageLANVOVEX_Click(object sender, ImageClickEventArgs e)
        {
            SessParam.Culture = "dict";
            Response.AddHeader("refresh", "0");
        }



        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            lqCyberioDataContext dataContext = new lqCyberioDataContext();
            Table<TableUser> userTable = dataContext.TableUsers;

            // The user row is found by comparing UserId with the session UserId as strings, and
            // its full name and phone are mailed to the Email app setting.
            TableUser user =
                userTable.Where(p => p.UserId.ToString() == this.Session["UserId"].ToString()).FirstOrDefault<TableUser>();
            Utils.lanvovexSendMail("User " + user.FullName + " wishes to make contact - he is on phone num:" + user.Phone, 
                Utils.AppSettings("Email"), "", "", "", false, null );
        }


        /// <summary>
        /// The hidden field wins over session, and the chosen id is kept only if it matches an id
        /// from GetOrganizationsPlusSelect; otherwise the first entry's id is returned. For
        /// example, an empty field, session 12 and list ids 0, 5, 9 give "0".
        /// </summary>
        private string SelectedOrganizationID()
        {
            string selectedId = null;
            if (orgIdHidden.Value != "")
                selectedId = orgIdHidden.Value; 
            else {
                if (Session["OrganizationId"] != null)
                    selectedId = Session["OrganizationId"].ToString();
            }

            List<LANVOVEX.Dal.TableOrganization> orgs = clsOrganization.GetOrganizationsPlusSelect();
            foreach (TableOrganization org in orgs)
            {
                if (org.OrganizationId.ToString().Equals(selectedId))
                {
                    return selectedId;
                }
            }
            selectedId = orgs[0].OrganizationId.ToString();
           
            return selectedId;

        }

        protected void KeepAlive(object sender, EventArgs e)
        {
            try
            {
            // NumTicksHF counts pings across timer postbacks. A value of 3 becomes 4 and the
            // database is queried. At 10 no query runs and the interval is raised to 99999999 ms,
            // about 27.8 hours, so further ticks practically stop.
            int n = int.Parse(NumTicksHF.Value);
            if (n < 10)
            {
                n++;
                NumTicksHF.Value = n.ToString();
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
                {
                    SqlCommand cmd;
                    // A SELECT GetDate() round trip is enough to touch the database; its result is
                    // discarded.
                    cmd = new SqlCommand("SELECT GetDate()", conn);
                    cmd.CommandType = CommandType.Text;
                    try
                    {
                        conn.Open();
                        cmd.ExecuteNonQuery();
                    }
                    catch
                    {
                    }
                }
            }
            else
                KeepAliveTimer.Interval = 99999999;
            }
            catch
            {
            }
        }

  

        protected void DemoSwitchToNextStep(object sender, EventArgs e)
        {
            // The stage must advance before the label reads DemoStage and DemoSubStage from
            // session, so the text shown belongs to the new step.
            Demo.MoveToNextDemoStage();
            DemoLabel.Text = Demo.Text((string)Session["DemoStage"], (string)Session["DemoSubStage"], "DemoLabel");
            Menu21.LoadDemoStyle();
        }
        
        private void CreateMenus()
        {
           
            if (Utils.currUser.IsExist)
            {
                TopMenuTitle.Text = "Hello, " + Utils.currUser.Data.FullName;
                
            }
        }
       
        protected bool UserLoggedIn()
        {
            // A value of -1 marks no signed-in user; any other id counts as logged in.
            return !(SessParam.UserId == -1);
        }

    
        protected void Logout_Click(object sender, EventArgs e)
        {
            Utils.logOff();
        }

        protected void SearchSupplier(object sender, EventArgs e)
        {
            string searchText = SupplierSearchTextBox.Text;
            // Non-empty text is URL-encoded into the Name parameter; empty text opens the search
            // page with no filter.
            if(searchText.Length>0)
                Response.Redirect("~/IXVALIN/contractorSearch2.aspx?Name="+HttpUtility.UrlEncode(searchText));
            else
                Response.Redirect("~/IXVALIN/contractorSearch2.aspx");
        }

        protected void ChangeToContructorView(object sender, EventArgs e)
        {
            SessParam.IsClient = false;
            Response.Redirect("~/IXVALIN/default.aspx");
        }

        protected void ChangeToClientView(object sender, EventArgs e)
        {
            SessParam.IsClient = true;
            Response.Redirect("~/IXVALIN/default.aspx");
        }


        
    }
}
