using System;
using System.Linq;
using System.Web.UI.WebControls;
using LANVOVEX.Dal;
using Xunit;

namespace LANVOVEX.Tests
{
    public class SiteFrameTests
    {
        class SigningIn : LANVOVEX.IXVALIN.Login
        {
            public void SignIn(string userName, string password)
            {
                WebContext.Processed(this);
                txtUsername = new TextBox { Text = userName };
                txtPassword = new TextBox { Text = password };
                btnLogin_Click(this, EventArgs.Empty);
            }
        }

        [Fact]
        public void SignInWithTheRightPasswordFillsTheSessionAndLogsTheLogin()
        {
            var context = WebContext.Start();
            int loginsBefore;
            using (var db = new lqCyberioDataContext())
                loginsBefore = db.TableUserLogins.Count();
            new SigningIn().SignIn("admin", "admin");

            Assert.Equal(60, context.Session["RoleId"]);
            Assert.Equal("LANVOVEX Admin", context.Session["CompanyName"]);
            Assert.True(SessParam.UserId > 0);
            Assert.Equal("/IXVALIN/default.aspx", context.Response.RedirectLocation);
            using (var db = new lqCyberioDataContext())
                Assert.Equal(loginsBefore + 1, db.TableUserLogins.Count());
        }

        [Fact]
        public void SignInWithAWrongPasswordShowsTheMessageAndLeavesTheSessionEmpty()
        {
            var context = WebContext.Start();
            new SigningIn().SignIn("admin", "wrong");

            Assert.Null(context.Session["UserId"]);
            Assert.Contains("alert('Wrong user name or password')", context.Response.Output.ToString());
        }

        [Fact]
        public void TranslateReadsAStoredTermAndAddsAnUnknownOne()
        {
            WebContext.Start();
            SessParam.Culture = "he";
            string known = "Test.Known." + Guid.NewGuid().ToString("N"), unknown = "Test.Unknown." + Guid.NewGuid().ToString("N");
            using (var db = new LANVOVEX.Dict.lqDictDataContext())
            {
                db.Dicts.InsertOnSubmit(new LANVOVEX.Dict.Dict { DictTerm = known, en = "Known", he = "ידוע", InsertDate = DateTime.Now });
                db.SubmitChanges();
            }

            Assert.Equal("ידוע", Dictionary.Translate(known));
            Assert.Equal(unknown, Dictionary.Translate(unknown));
            using (var db = new LANVOVEX.Dict.lqDictDataContext())
                Assert.Equal(1, db.Dicts.Count(d => d.DictTerm == unknown));
        }

        [Fact]
        public void MenuRowsFollowTheRoleAndTheOrganizationType()
        {
            var context = WebContext.Start();
            int clientOrgId;
            using (var db = new lqCyberioDataContext())
            {
                var org = new TableOrganization { OrganizationName = "Menu client " + Guid.NewGuid().ToString("N"), IsClient = true, IsContractor = false };
                db.TableOrganizations.InsertOnSubmit(org);
                db.SubmitChanges();
                clientOrgId = org.OrganizationId;
            }
            context.Session["OrganizationId"] = clientOrgId;

            context.Session["RoleId"] = 20;
            Assert.Equal(new[] { 100, 200, 230, 330, 400, 500, 700, 800 }, Rows());
            context.Session["RoleId"] = 30;
            Assert.Equal(new[] { 100, 200, 230, 240, 330, 340, 400, 500, 600, 700, 800 }, Rows());
        }

        static int[] Rows()
        {
            return new[] { 100, 200, 210, 220, 230, 240, 300, 310, 320, 330, 340, 400, 500, 600, 700, 800 }.Where(MainMenu.rowEnabled).ToArray();
        }
    }
}
