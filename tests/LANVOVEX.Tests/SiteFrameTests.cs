/*
 * Drives the site's login page, the dictionary lookup and the main-menu row filter against a live
 * database inside the faked HttpContext from WebContext. Each test calls WebContext.Start first,
 * so HttpContext.Current and its session exist before any page or helper runs. SigningIn then
 * binds a login page to that context, gives it credentials and runs its click handler. Assertions
 * read the session, the response's redirect or output, and table row counts, so the tests rely on
 * a seeded admin user and on rows they insert under Guid-suffixed names.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using LANVOVEX.Dal;
using Xunit;

namespace LANVOVEX.Tests
{
    public class SiteFrameTests
    {
        /// <summary>
        /// Subclassing Login gives the test access to the page's protected text box fields and its
        /// click handler.
        /// </summary>
        class SigningIn : LANVOVEX.IXVALIN.Login
        {
            public void SignIn(string userName, string password)
            {
                // Binding must come before the click, or the page's Request, Response and Session
                // would not resolve to the test's current context.
                WebContext.Processed(this);
                // No markup builds these controls here, so they are created directly and the
                // handler reads the credentials from their Text.
                txtUsername = new TextBox { Text = userName };
                txtPassword = new TextBox { Text = password };
                btnLogin_Click(this, EventArgs.Empty);
            }
        }

        [Fact]
        public void SignInWithTheRightPasswordFillsTheSessionAndLogsTheLogin()
        {
            var context = WebContext.Start();
            // Counting before sign-in lets the last assertion check for exactly one new login row,
            // whatever rows earlier runs left.
            int loginsBefore;
            using (var db = new lqCyberioDataContext())
                loginsBefore = db.TableUserLogins.Count();
            new SigningIn().SignIn("admin", "admin");

            Assert.Equal(60, context.Session["RoleId"]);
            Assert.Equal("LANVOVEX Admin", context.Session["CompanyName"]);
            Assert.True(SessParam.UserId > 0);
            // Without a ReturnTo value the login falls back to the site's default page.
            Assert.Equal("/IXVALIN/default.aspx", context.Response.RedirectLocation);
            using (var db = new lqCyberioDataContext())
                Assert.Equal(loginsBefore + 1, db.TableUserLogins.Count());
        }

        [Fact]
        public void SignInReturnsToTheSitesPageItCameFromOnly()
        {
            // A ReturnTo on the same host and port as the request is followed as given.
            var context = WebContext.Start(query: "ReturnTo=http://127.0.0.1:8080/IXVALIN/Alerts.aspx");
            new SigningIn().SignIn("admin", "admin");
            Assert.Equal("http://127.0.0.1:8080/IXVALIN/Alerts.aspx", context.Response.RedirectLocation);

            // A ReturnTo on another host is refused and the redirect falls back to the default
            // page.
            context = WebContext.Start(query: "ReturnTo=http://www.example.com/IXVALIN/Alerts.aspx");
            new SigningIn().SignIn("admin", "admin");
            Assert.Equal("/IXVALIN/default.aspx", context.Response.RedirectLocation);
        }

        [Fact]
        public void AUserWithoutAnOrganizationSignsIn()
        {
            // Eight hex characters of a Guid make the user name unique, so repeated runs do not
            // collide on the insert.
            string name = "noorg" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var db = new lqCyberioDataContext())
            {
                db.TableUsers.InsertOnSubmit(new TableUser { UserName = name, Password = "pw", RollId = 20 });
                db.SubmitChanges();
            }
            var context = WebContext.Start();
            new SigningIn().SignIn(name, "pw");

            Assert.Equal(20, context.Session["RoleId"]);
            // A user with no organization still signs in; CompanyName is simply left unset.
            Assert.Null(context.Session["CompanyName"]);
            Assert.Equal("/IXVALIN/default.aspx", context.Response.RedirectLocation);
        }

        [Fact]
        public void SignInWithAWrongPasswordShowsTheMessageAndLeavesTheSessionEmpty()
        {
            var context = WebContext.Start();
            new SigningIn().SignIn("admin", "wrong");

            // A failed sign-in writes nothing to the session.
            Assert.Null(context.Session["UserId"]);
            Assert.Contains("alert('Wrong user name or password')", context.Response.Output.ToString());
        }

        [Fact]
        public void TranslateReadsAStoredTermAndAddsAnUnknownOne()
        {
            WebContext.Start();
            // Culture "he" makes Translate return the stored term's he value.
            SessParam.Culture = "he";
            string known = "Test.Known." + Guid.NewGuid().ToString("N"), unknown = "Test.Unknown." + Guid.NewGuid().ToString("N");
            using (var db = new LANVOVEX.Dict.lqDictDataContext())
            {
                db.Dicts.InsertOnSubmit(new LANVOVEX.Dict.Dict { DictTerm = known, en = "Known", he = "ידוע", InsertDate = DateTime.Now });
                db.SubmitChanges();
            }

            Assert.Equal("ידוע", Dictionary.Translate(known));
            // An unknown term comes back unchanged and is inserted into Dicts; the count of 1
            // shows it was added once.
            Assert.Equal(unknown, Dictionary.Translate(unknown));
            using (var db = new LANVOVEX.Dict.lqDictDataContext())
                Assert.Equal(1, db.Dicts.Count(d => d.DictTerm == unknown));
        }

        [Fact]
        public void MenuRowsFollowTheRoleAndTheOrganizationType()
        {
            var context = WebContext.Start();
            context.Session["OrganizationId"] = NewOrg("Menu client", true);

            context.Session["RoleId"] = 20;
            Assert.Equal(new[] { 100, 200, 230, 330, 400, 500, 700, 800 }, Rows());
            context.Session["RoleId"] = 30;
            // Role 30 gets rows 240, 340 and 600 on top of role 20's eight rows for the same
            // client organization.
            Assert.Equal(new[] { 100, 200, 230, 240, 330, 340, 400, 500, 600, 700, 800 }, Rows());

            // An organization whose client and contractor flags were never set.
            context.Session["OrganizationId"] = NewOrg("Menu unset", null);
            context.Session["RoleId"] = 20;
            // Compared with the client organization at role 20, row 200 drops out when the flags
            // are null.
            Assert.Equal(new[] { 100, 230, 330, 400, 500, 700, 800 }, Rows());
        }

        [Fact]
        public void MenusRenderedAtOnceKeepEachUsersRole()
        {
            int clientOrgId = NewOrg("Menu at once", true);
            // One slot per request, each holding the 20 row arrays that request rendered.
            var rows = new int[2][][];
            // Each on a thread of its own, as two requests are served.
            var requests = new[] { 20, 60 }.Select((role, i) => System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // Each task builds its own context and session, so rowEnabled must read the role
                // of the request on its own thread; twenty renders per task widen the overlap.
                var context = WebContext.Start();
                context.Session["OrganizationId"] = clientOrgId;
                context.Session["RoleId"] = role;
                rows[i] = Enumerable.Range(0, 20).Select(n => Rows()).ToArray();
            }, System.Threading.Tasks.TaskCreationOptions.LongRunning)).ToArray();
            // WaitAll rethrows any assertion or exception raised inside a task as an
            // AggregateException.
            System.Threading.Tasks.Task.WaitAll(requests);

            Assert.All(rows[0], r => Assert.Equal(new[] { 100, 200, 230, 330, 400, 500, 700, 800 }, r));
            // Role 60 sees all 16 candidate rows.
            Assert.All(rows[1], r => Assert.Equal(16, r.Length));
        }

        /// <summary>
        /// isClient null leaves both flags null; any other value sets IsContractor to false. The
        /// Guid suffix keeps names unique, and the generated id is read back after SubmitChanges.
        /// </summary>
        static int NewOrg(string name, bool? isClient)
        {
            using (var db = new lqCyberioDataContext())
            {
                var org = new TableOrganization { OrganizationName = name + " " + Guid.NewGuid().ToString("N"), IsClient = isClient, IsContractor = isClient.HasValue ? false : (bool?)null };
                db.TableOrganizations.InsertOnSubmit(org);
                db.SubmitChanges();
                return org.OrganizationId;
            }
        }

        static int[] Rows()
        {
            // The 16 candidate row numbers are filtered through MainMenu.rowEnabled against the
            // current session; the order is kept, so the tests compare exact sequences.
            return new[] { 100, 200, 210, 220, 230, 240, 300, 310, 320, 330, 340, 400, 500, 600, 700, 800 }.Where(MainMenu.rowEnabled).ToArray();
        }
    }
}
