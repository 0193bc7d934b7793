/*
 * These tests check administration, supplier and client pages. Each page is subclassed, the
 * controls its handler reads are filled with plain WebControls, and the protected handler is
 * called directly after the page goes through WebContext.Processed. The tests then check the
 * database, the response, or the labels the handler set. SignedIn opens a request and puts the
 * user, organization and role in its session. NewOrg and Relate insert the rows the tests act on.
 * Names get a random suffix cut from a Guid so that rows from earlier runs neither collide with
 * nor match a new run's queries.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LANVOVEX.Bll;
using LANVOVEX.Dal;
using Xunit;

namespace LANVOVEX.Tests
{
    // Organizations, suppliers, users and administration: the pages' handlers and the business calls they make.
    public class AdministrationTests
    {
        /// <summary>
        /// Shared argument for the handlers whose signature takes ImageClickEventArgs; Page_Load,
        /// ClearDordaren and UserInfo's save get EventArgs.Empty instead.
        /// </summary>
        static readonly ImageClickEventArgs Click = new ImageClickEventArgs(0, 0);


        /// <summary>
        /// Always signs in as user 1, with role 30 unless given. The admin-page tests pass 60, and
        /// the AdminMaster test passes 20 to be turned away. The context is returned so tests can
        /// read the response or swap the session user.
        /// </summary>
        static HttpContext SignedIn(int orgId, int roleId = 30, string url = "http://127.0.0.1:8080/IXVALIN/Default.aspx", string query = "")
        {
            var context = WebContext.Start(url, query);
            context.Session["UserId"] = 1;
            context.Session["OrganizationId"] = orgId;
            context.Session["RoleId"] = roleId;
            return context;
        }

        /// <summary>
        /// The organization is both client and contractor, with classification 3. SubmitChanges
        /// runs twice because the classification row needs the OrganizationId that the first submit
        /// fills in.
        /// </summary>
        static int NewOrg(string name, string email = null)
        {
            using (var db = new lqCyberioDataContext())
            {
                var org = new TableOrganization { OrganizationName = name + " " + Guid.NewGuid().ToString("N").Substring(0, 8), IsClient = true, IsContractor = true, ContactPersonEmail = email, Tag = "" };
                db.TableOrganizations.InsertOnSubmit(org);
                db.SubmitChanges();
                db.TableOrganizationClassifications.InsertOnSubmit(new TableOrganizationClassification { OrganizationId = org.OrganizationId, ClassificationId = 3 });
                db.SubmitChanges();
                return org.OrganizationId;
            }
        }

        /// <summary>
        /// All rows go in one submit. Each work order has quantity 4, so with openOrders 2 the
        /// contractor's client list later shows countMe 2 and totalSum 8.
        /// </summary>
        static void Relate(int customerId, int contractorId, int openOrders)
        {
            using (var db = new lqCyberioDataContext())
            {
                db.TableOrganizationRelations.InsertOnSubmit(new TableOrganizationRelation { CustomerId = customerId, ContractorId = contractorId });
                for (int i = 0; i < openOrders; i++)
                    db.TableWorkOrders.InsertOnSubmit(new TableWorkOrder { CustomerId = customerId, ContractorId = contractorId, Quantity = 4, Project = "" });
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Exposes AdminMaster's protected Page_Load so the test can run it against a processed
        /// Page.
        /// </summary>
        class Master : LANVOVEX.admin.AdminMaster
        {
            public void Load() { Page_Load(this, EventArgs.Empty); }
        }

        [Fact]
        public void AdminMasterSendsANonAdministratorToTheSiteRoot()
        {
            // Role 20 on an /ADMIN/ url: the master page is expected to redirect to the site root.
            var context = SignedIn(1, 20, "http://127.0.0.1:8080/ADMIN/Users.aspx");
            new Master { Page = WebContext.Processed(new Page()) }.Load();
            Assert.Equal("/Default.aspx", context.Response.RedirectLocation);
        }

        class AdminDefault : LANVOVEX.admin.adminDefault
        {
            /// <summary>
            /// Supplies only the text box and labels that btnSave_Click and ClearDordaren touch;
            /// Clear returns the message label's text after the handler runs.
            /// </summary>
            public AdminDefault() { txtAdminText = new TextBox(); UpdateMessageLabel = new Label(); UpdateMessageLabelZenvizo = new Label(); }
            public void Save(string text) { txtAdminText.Text = text; btnSave_Click(this, Click); }
            public string Clear() { ClearDordaren(this, EventArgs.Empty); return UpdateMessageLabel.Text; }
        }

        [Fact]
        public void SavingTheAdministratorsTextUpdatesItsTermInTheSessionsLanguage()
        {
            // The saved text is looked up under the term adminDefault.txtAdminText, in the column
            // named after the culture set here, en.
            var context = SignedIn(1, 60);
            SessParam.Culture = "en";
            WebContext.Processed(new AdminDefault()).Save("Back up before clearing.");
            using (var db = new LANVOVEX.Dict.lqDictDataContext())
                Assert.Equal("Back up before clearing.", db.Dicts.Single(d => d.DictTerm == "adminDefault.txtAdminText").en);
        }

        [Fact]
        public void ClearDordarenDeletesOnlyTheDemoOrganizationsWorkOrders()
        {
            // Expects an organization named Dordaren to exist already; Single throws if there is
            // none or more than one.
            SignedIn(1, 60);
            int other = NewOrg("Other");
            using (var db = new lqCyberioDataContext())
            {
                int dordaren = db.TableOrganizations.Single(o => o.OrganizationName == "Dordaren").OrganizationId;
                // One order has Dordaren as customer and one has organization 1; only Dordaren's
                // may disappear.
                db.TableWorkOrders.InsertOnSubmit(new TableWorkOrder { CustomerId = dordaren, ContractorId = other, Project = "" });
                db.TableWorkOrders.InsertOnSubmit(new TableWorkOrder { CustomerId = 1, ContractorId = other, Project = "" });
                db.SubmitChanges();
            }

            Assert.Equal("Clear dordaren operation succeeded", WebContext.Processed(new AdminDefault()).Clear());
            using (var db = new lqCyberioDataContext())
            {
                Assert.Equal(0, db.TableWorkOrders.Count(w => w.TableOrganization.OrganizationName == "Dordaren"));
                Assert.Equal(1, db.TableWorkOrders.Count(w => w.CustomerId == 1 && w.ContractorId == other));
            }
        }

        class UsersPage : LANVOVEX.ADMIN.Users
        {
            public UsersPage() { GridView1 = new GridView(); }
            /// <summary>
            /// The user id travels as the sending ImageButton's CommandArgument.
            /// </summary>
            public void Delete(int userId) { btnDelete_Click(new ImageButton { CommandArgument = userId.ToString() }, Click); }
        }

        [Fact]
        public void UsersDeletesAnotherUserButNotOneself()
        {
            var context = SignedIn(1, 60);
            var user = new clsUser();
            user.Data.UserName = "gone" + Guid.NewGuid().ToString("N").Substring(0, 8);
            user.Save();

            WebContext.Processed(new UsersPage()).Delete(user.Data.UserId);
            // Id 1 is the signed-in user itself: that delete must keep the user and write the
            // refusal text into the response.
            WebContext.Processed(new UsersPage()).Delete(1);

            Assert.False(new clsUser(user.Data.UserId).IsExist);
            Assert.True(new clsUser(1).IsExist);
            Assert.Contains("Cannot Delete Your Own Entry !!!", context.Response.Output.ToString());
        }

        class Card : LANVOVEX.ADMIN.UserCard
        {
            public Card(string userName, int orgId, string password = "pw", string email = "")
            {
                // Each control a validator points at gets the ID named in ControlToValidate. They
                // are added to Controls so that each validator can find its target through its
                // naming container when Validate runs.
                lblUpdatingUserMsgSucc = new Label { Visible = false }; lblUpdatingUserMsgErr = new Label { Visible = false };
                txtUserName = new TextBox { ID = "txtUserName", Text = userName }; txtFullName = new TextBox(); txtAddress = new TextBox(); txtEmail = new TextBox { ID = "txtEmail", Text = email };
                txtPassword = new TextBox { ID = "txtPassword", Text = password }; txtPhone = new TextBox(); rowsInTableTxt = new TextBox { Text = "25" };
                DropDownOrganization = List(orgId.ToString()); DropDownRole = List("30"); langDdl = List("he"); EncodingDdl = List("2"); dateFormatDdl = List("yyyy-MM-dd");
                // The markup's validators, registered as the page registers them.
                RequiredFieldValidator1 = new RequiredFieldValidator { ControlToValidate = "txtUserName" };
                RequiredFieldValidator2 = new RequiredFieldValidator { ControlToValidate = "txtPassword" };
                RegularExpressionValidator1 = new RegularExpressionValidator { ControlToValidate = "txtEmail", ValidationExpression = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" };
                foreach (Control c in new Control[] { txtUserName, txtPassword, txtEmail, RequiredFieldValidator1, RequiredFieldValidator2, RegularExpressionValidator1 }) Controls.Add(c);
                foreach (IValidator v in new IValidator[] { RequiredFieldValidator1, RequiredFieldValidator2, RegularExpressionValidator1 }) Validators.Add(v);
            }
            /// <summary>
            /// A one-item list with that item selected, so SelectedValue reads back the given
            /// value.
            /// </summary>
            static DropDownList List(string value) { var l = new DropDownList(); l.Items.Add(value); l.SelectedValue = value; return l; }
            // The save button causes validation: the page validates, then raises its click.
            public bool Save() { Validate(); btnSave_Click(this, Click); return lblUpdatingUserMsgSucc.Visible; }
        }

        [Fact]
        public void UserCardCreatesAUserWithAFreeNameOnly()
        {
            int org = NewOrg("Card");
            string name = "card" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // UserId=new puts the card in create mode.
            SignedIn(1, 60, "http://127.0.0.1:8080/ADMIN/UserCard.aspx", "UserId=new");

            // The first two saves are expected to fail validation: an empty password, then a
            // malformed email. Neither may create the user.
            Assert.False(WebContext.Processed(new Card(name, org, password: "")).Save());
            Assert.False(WebContext.Processed(new Card(name, org, email: "not-an-email")).Save());
            Assert.False(new clsUser(name).IsExist);
            // The first valid save creates the user; a second one with the same name must be
            // refused.
            Assert.True(WebContext.Processed(new Card(name, org, email: "card@example.com")).Save());
            Assert.False(WebContext.Processed(new Card(name, org)).Save());

            var saved = new clsUser(name).Data;
            // The saved fields trace back to the card's lists and boxes: the organization from
            // DropDownOrganization, role 30 from DropDownRole, the date format from dateFormatDdl,
            // and 25 rows from rowsInTableTxt.
            Assert.Equal(org, saved.OrganiztionId);
            Assert.Equal(30, saved.RollId);
            Assert.Equal("yyyy-MM-dd", saved.DefaultDateFormat);
            Assert.Equal(25, saved.DefaultLinesinGrid);
        }

        class OrganizationsPage : LANVOVEX.Admin.WebingAdmin
        {
            public OrganizationsPage()
            {
                // PageSize 2 with OrganizationId as the data key, so Page returns the ids the grid
                // shows on the requested page.
                GridView1 = new GridView { AllowPaging = true, PageSize = 2, DataKeyNames = new[] { "OrganizationId" } };
                ddlOrgClassification = new DropDownList(); ddlOrgClassification.Items.Add(new ListItem("All", "0"));
                txtOrgName = new TextBox(); lblNoOrgFound = new Label();
            }
            public void Search(string name) { txtOrgName.Text = name; imgbtnSearch_OnClick(this, Click); }
            public int[] Page(int index) { GridView1_PageIndexChanging(GridView1, new GridViewPageEventArgs(index)); return GridView1.DataKeys.Cast<DataKey>().Select(k => (int)k.Value).ToArray(); }
        }

        [Fact]
        public void TheOrganizationsSearchKeepsItsNameOnEveryPage()
        {
            SignedIn(1, 60, "http://127.0.0.1:8080/ADMIN/WebingAdmin.aspx");
            string name = "Paged" + Guid.NewGuid().ToString("N").Substring(0, 6);
            int[] found = { NewOrg(name), NewOrg(name), NewOrg(name) };
            var page = WebContext.Processed(new OrganizationsPage());

            page.Search(name);

            // Three matches on pages of two leave only the third on page index 1. That holds only
            // if the name filter still applies after paging.
            Assert.Equal(found.Skip(2), page.Page(1));
        }

        [Fact]
        public void DeleteOrgRefusesAnOrganizationWithARelationAndDeletesAFreshOne()
        {
            SignedIn(1, 60);
            int related = NewOrg("Related"), fresh = NewOrg("Fresh");
            // The related organization is a customer of organization 1 with no work orders; that
            // relation alone must make DeleteOrg return false and keep the organization.
            Relate(related, 1, 0);

            Assert.False(clsOrganization.DeleteOrg(related));
            Assert.True(clsOrganization.DeleteOrg(fresh));
            Assert.True(new clsOrganization(related).IsExist);
            Assert.False(new clsOrganization(fresh).IsExist);
        }

        class OrgPage : LANVOVEX.Admin.editOrg
        {
            public OrgPage(string name)
            {
                txtName = new TextBox { Text = name }; txtTag = new TextBox { Text = "gears" }; txtAddress = new TextBox(); txtContactEMail = new TextBox();
                txtContactPhone = new TextBox(); txtContactPerson = new TextBox(); txtWebSite = new TextBox();
                // Client checked and contractor not, so the test can tell the two flags apart once
                // saved.
                CheckBoxClient = Box(true); CheckBoxContractor = Box(false);
                ddlPayMentType = new DropDownList(); ddlPayMentType.Items.Add("2");
                classificationDdl = new DropDownList(); classificationDdl.Items.Add("4");
                // The Referer here is relative; the test expects a redirect to the same path made
                // absolute against the request's host.
                ViewState["Referer"] = "/ADMIN/WebingAdmin.aspx";
            }
            static LANVOVEX.UserControls.StyledCheckBox Box(bool check)
            {
                var box = new LANVOVEX.UserControls.StyledCheckBox();
                // StyledCheckBox keeps its state in the private myChckBox field. Reflection puts a
                // CheckBox there with the wanted Checked value, so the page reads it without the
                // user control's markup.
                typeof(LANVOVEX.UserControls.StyledCheckBox).GetField("myChckBox", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(box, new CheckBox { Checked = check });
                return box;
            }
            public void Ok() { btnOk_Click(this, Click); }
            public void Load() { Page_Load(this, EventArgs.Empty); }
            public string Name { get { return txtName.Text; } }
            public bool[] Flags { get { return new[] { CheckBoxClient.Checked, CheckBoxContractor.Checked }; } }
        }

        [Fact]
        public void EditOrgCreatesAnOrganizationWithItsClassificationAndGoesBack()
        {
            // Edit=-1 asks for a new organization, which is then found by classification 4 and its
            // unique name.
            var context = SignedIn(1, 60, "http://127.0.0.1:8080/ADMIN/editOrg.aspx", "Edit=-1");
            string name = "Gears " + Guid.NewGuid().ToString("N").Substring(0, 8);
            WebContext.Processed(new OrgPage(name)).Ok();

            var org = clsOrganization.GetOrgByNameAndClassification(4, name).Single();
            Assert.True(org.IsClient.Value);
            Assert.False(org.IsContractor.Value);
            Assert.Equal(2, org.PaymentTypeId);
            Assert.Equal("http://127.0.0.1:8080/ADMIN/WebingAdmin.aspx", context.Response.RedirectLocation);
        }

        [Fact]
        public void EditOrgShowsAnOrganizationWhoseFlagsWereNeverSet()
        {
            int orgId;
            using (var db = new lqCyberioDataContext())
            {
                // IsClient, IsContractor and Tag are left unset. Loading must still fill the name
                // and show both boxes unchecked.
                var org = new TableOrganization { OrganizationName = "Unset " + Guid.NewGuid().ToString("N").Substring(0, 8), PaymentTypeId = 2 };
                db.TableOrganizations.InsertOnSubmit(org);
                db.SubmitChanges();
                orgId = org.OrganizationId;
                db.TableOrganizationClassifications.InsertOnSubmit(new TableOrganizationClassification { OrganizationId = orgId, ClassificationId = 4 });
                db.SubmitChanges();
            }
            WebContext.Served("ADMIN/editOrg.aspx", "Edit=" + orgId);
            // The page starts with an empty name, so a name starting with "Unset " can only come
            // from Page_Load.
            var page = WebContext.Processed(new OrgPage(""));
            page.Load();

            Assert.StartsWith("Unset ", page.Name);
            Assert.Equal(new[] { false, false }, page.Flags);
        }

        class Profile : LANVOVEX.IXVALIN.UserInfo
        {
            public Profile(string phone, string password)
            {
                // The user name is "own" followed by the phone, so a save with phone 111 expects
                // "own111".
                txtUserName = new TextBox { Text = "own" + phone }; txtFullName = new TextBox { Text = "Own Name" }; txtAddress = new TextBox(); txtEmail = new TextBox();
                txtPassword = new TextBox { Text = password }; txtPhone = new TextBox { Text = phone }; NumRowsInGridviewTextBox = new TextBox { Text = "40" };
                succLabel = new Label(); errLbl = new Label();
            }
            public void Save() { btnSave_Click(this, EventArgs.Empty); }
        }

        [Fact]
        public void UserInfoSavesTheSignedInUsersProfileAndKeepsThePasswordWhenLeftEmpty()
        {
            var context = SignedIn(1);
            var user = new clsUser();
            user.Data.UserName = "own" + Guid.NewGuid().ToString("N").Substring(0, 8);
            user.Data.Password = "old";
            user.Save();
            // The session user is switched to the new user so the profile page edits it rather
            // than user 1.
            context.Session["UserId"] = user.Data.UserId;

            // The password box is empty: the stored password "old" must survive the save.
            WebContext.Processed(new Profile("111", "")).Save();

            var saved = new clsUser(user.Data.UserId).Data;
            Assert.Equal("own111", saved.UserName);
            Assert.Equal("Own Name", saved.FullName);
            Assert.Equal(40, saved.DefaultLinesinGrid);
            Assert.Equal("old", saved.Password);
        }

        [Fact]
        public void DeleteRelationRefusesARelationWithOpenOrders()
        {
            SignedIn(1);
            int customer = NewOrg("Customer"), busy = NewOrg("Busy"), idle = NewOrg("Idle");
            // Busy has one work order with the customer and idle none. Only idle's relation may be
            // deleted, which leaves busy as the customer's only contractor.
            Relate(customer, busy, 1);
            Relate(customer, idle, 0);

            Assert.False(clsOrganizationRelation.DeleteRelation(customer, busy));
            Assert.True(clsOrganizationRelation.DeleteRelation(customer, idle));
            Assert.Equal(new[] { busy }, clsOrganization.GetContractorsByClientId(customer).Select(o => o.OrganizationId));
        }

        class SupplierCard : LANVOVEX.IXVALIN.SubContractorCard
        {
            public SupplierCard(int contractorId)
            {
                lblSuccessfullSaving = new Label(); lblRelationExistsErr = new Label { Visible = false };
                ddlSubContractorsList = new DropDownList(); ddlSubContractorsList.Items.Add(contractorId.ToString());
                txtContractorCode = new TextBox { Text = "S-1" }; txtDefaultCost = new TextBox { Text = "12.5" };
                txtDefaultPeriodDays = new TextBox { Text = "14" }; txtDeviationParam = new TextBox { Text = "3" };
            }
            /// <summary>
            /// Returns whether the relation-exists error label became visible, so false means the
            /// save went through.
            /// </summary>
            public bool Save() { btnSave_Click(this, Click); return lblRelationExistsErr.Visible; }
        }

        [Fact]
        public void SubContractorCardAddsTheRelationWithItsTermsOnceAndMailsBothSides()
        {
            int customer = NewOrg("Buyer", "buyer@example.com"), supplier = NewOrg("Maker", "maker@example.com");
            SignedIn(customer, 30, "http://127.0.0.1:8080/IXVALIN/SubContractorCard.aspx", "ContractorId=-1");
            string mail = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mail");
            // Counted first because earlier runs may have left mail files in that folder.
            int mails = Directory.Exists(mail) ? Directory.GetFiles(mail).Length : 0;

            Assert.False(WebContext.Processed(new SupplierCard(supplier)).Save());
            // The second save of the same supplier must show the relation-exists error.
            Assert.True(WebContext.Processed(new SupplierCard(supplier)).Save());

            var relation = new clsOrganizationRelation(customer, supplier).Data;
            Assert.Equal("S-1", relation.ContarctorCode);
            Assert.Equal(12.5m, relation.DefaultCost);
            Assert.Equal(14m, relation.DefaultTimeDurationDays);
            Assert.Equal(3, relation.DefaultDeviationParameter);
            // The newest file must be the one mail of this test, and it must list both
            // organizations' contact emails and the admin address.
            string sent = File.ReadAllText(Directory.GetFiles(mail).OrderBy(File.GetLastWriteTimeUtc).Last());
            Assert.Equal(mails + 1, Directory.GetFiles(mail).Length);
            Assert.Contains("maker@example.com, buyer@example.com, admin@lanvovex.example", sent);
        }

        [Fact]
        public void SubContractorCardSavesTheTermsOfAContractorWithoutARelationAsANewRelation()
        {
            int customer = NewOrg("Buyer"), supplier = NewOrg("Maker");
            // ContractorId names a supplier that has no relation with the customer yet; saving its
            // terms must create that relation.
            SignedIn(customer, 30, "http://127.0.0.1:8080/IXVALIN/SubContractorCard.aspx", "ContractorId=" + supplier);

            WebContext.Processed(new SupplierCard(supplier)).Save();

            Assert.True(clsOrganizationRelation.CheckOrgRelation(customer, supplier));
            Assert.Equal("S-1", new clsOrganizationRelation(customer, supplier).Data.ContarctorCode);
        }

        [Fact]
        public void DeletingTheClassificationOfAnOrganizationWithoutOneChangesNothing()
        {
            SignedIn(1, 60);
            int orgId;
            using (var db = new lqCyberioDataContext())
            {
                // No classification row is inserted for this organization.
                var org = new TableOrganization { OrganizationName = "Unclassified " + Guid.NewGuid().ToString("N").Substring(0, 8), Tag = "" };
                db.TableOrganizations.InsertOnSubmit(org);
                db.SubmitChanges();
                orgId = org.OrganizationId;
            }
            var classification = new clsOrganizationClassification(orgId);

            classification.deleteOrganizationClassification(orgId);

            // After the delete, neither the loaded object nor a freshly read one may report a
            // classification.
            Assert.False(classification.IsExist);
            Assert.False(new clsOrganizationClassification(orgId).IsExist);
        }

        class ClientCard : LANVOVEX.IXVALIN.ClientsCard
        {
            public ClientCard()
            {
                lblSuccessfullSaving = new Label(); lblRelationExistsErr = new Label();
                txtClientCode = new TextBox { Text = "C-9" }; txtDefaultCost = new TextBox { Text = "7" };
                // The period and deviation boxes are empty; the save must still store code C-9 and
                // cost 7.
                txtDefaultPeriodDays = new TextBox { Text = "" }; txtDeviationParam = new TextBox { Text = "" };
            }
            public void Save() { btnSave_Click(this, Click); }
        }

        [Fact]
        public void ClientsCardUpdatesTheTermsOfTheContractorsRelationWithAClient()
        {
            int client = NewOrg("Client"), contractor = NewOrg("Contractor");
            Relate(client, contractor, 0);
            // The session organization is the contractor and ClientId the client, so the relation
            // updated is the one keyed (client, contractor).
            SignedIn(contractor, 30, "http://127.0.0.1:8080/IXVALIN/ClientsCard.aspx", "ClientId=" + client);

            WebContext.Processed(new ClientCard()).Save();

            var relation = new clsOrganizationRelation(client, contractor).Data;
            Assert.Equal("C-9", relation.CustomerCode);
            Assert.Equal(7m, relation.DefaultCost);
        }

        [Fact]
        public void AContractorsClientsCountTheirOpenOrdersAndSortByThem()
        {
            int contractor = NewOrg("Shop"), quiet = NewOrg("Quiet"), busy = NewOrg("Busy");
            Relate(quiet, contractor, 0);
            // Quiet has no work orders and busy has two of quantity 4, so with countMe descending
            // busy comes first with countMe 2 and totalSum 8.
            Relate(busy, contractor, 2);

            var clients = OrganizationShort.GetOrganizationShortByContractorId(contractor, "countMe", "Desc");

            Assert.Equal(new[] { busy, quiet }, clients.Select(c => c.OrganizationId));
            Assert.Equal(2, clients[0].countMe);
            Assert.Equal(8f, clients[0].totalSum);
        }

        [Fact]
        public void ContractorSearchRanksByTheNumberOfRelations()
        {
            SignedIn(1);
            string word = Guid.NewGuid().ToString("N").Substring(0, 8);
            int few = NewOrg("Few " + word), many = NewOrg("Many " + word);
            Relate(1, many, 0);
            // Many is related to organization 1 and to few, and few only to many. That gives many
            // two relations and few one, and the ranking must put many first.
            Relate(few, many, 0);

            var found = clsOrganization.GetContractorsForSearch(word, 3, "%");

            Assert.Equal(new[] { many, few }, found.Keys.Select(o => o.OrganizationId));
            Assert.Equal(new[] { 2, 1 }, found.Values);
        }
    }
}
