/*
 * Tests the alert, alert-set and message pages by seeding a small set of organizations, users and
 * work orders, then driving page handlers and library calls and checking the database and the mail
 * folder. The constructor inserts the rows. Every name carries a per-instance tag, so queries and
 * mail filters see only this test's data. Open signs a user in through session values and builds
 * each page's control fields by reflection. Field and Call then reach the page's non-public
 * members, and Bind fills repeaters and grids with rows built from key/value pairs. Execute and
 * Query run SQL, each on its own data context.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LANVOVEX.Bll;
using LANVOVEX.Dal;
using LANVOVEX.IXVALIN;
using Xunit;

namespace LANVOVEX.Tests
{
    // Alerts and messages: a customer, its contractor and another contractor, a user in each of the first two, an order with each contractor.
    public class AlertsTests
    {
        /// <summary>
        /// Used by Field, Call and Save to reach protected and private members of pages and
        /// controls.
        /// </summary>
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// The first ten hex characters of a dashless GUID. xUnit builds a new instance per test,
        /// so each test gets its own tag for names, emails and titles.
        /// </summary>
        string tag = Guid.NewGuid().ToString("N").Substring(0, 10);
        /// <summary>
        /// Generated ids of the seeded rows, read back after the inserts are submitted.
        /// </summary>
        int customer, contractor, other, relation, otherRelation, customerUser, contractorUser, order, otherOrder;

        /// <summary>
        /// Two SubmitChanges calls are needed because the relations, users and orders use
        /// organization ids that exist only after the first submit.
        /// </summary>
        public AlertsTests()
        {
            WebContext.Start();
            using (var db = new lqCyberioDataContext())
            {
                // Names come out as, for example, "Contractor <tag>".
                var orgs = new[] { "Customer", "Contractor", "Other" }.Select(n => new TableOrganization { OrganizationName = n + " " + tag, DateCreated = DateTime.Now }).ToArray();
                db.TableOrganizations.InsertAllOnSubmit(orgs);
                db.SubmitChanges();
                customer = orgs[0].OrganizationId; contractor = orgs[1].OrganizationId; other = orgs[2].OrganizationId;
                // The customer is linked to the contractor (relation) and to the other contractor
                // (otherRelation).
                var rels = new[] { contractor, other }.Select(c => new TableOrganizationRelation { CustomerId = customer, ContractorId = c }).ToArray();
                // The email is built as "u" + orgId + tag + "@test.example", and the mail tests
                // rebuild it the same way for the To line. RollId 20 matches the RoleId that
                // SignIn puts in the session.
                var users = new[] { customer, contractor }.Select(o => new TableUser { UserName = "u" + o + tag, Email = "u" + o + tag + "@test.example", OrganiztionId = o, RollId = 20 }).ToArray();
                // Orders start planned for 10 Jan 2027, requested for 5 Jan, with quantity 10.
                // Later assertions compare against these values.
                var orders = new[] { contractor, other }.Select(c => new TableWorkOrder { CustomerId = customer, ContractorId = c, CustomerWorkOrderNumber = tag + "-" + c,
                    PlannedDelivaryDate = new DateTime(2027, 1, 10), RequestedDelivaryDate = new DateTime(2027, 1, 5), Quantity = 10, Project = "", UpdateDate = DateTime.Now }).ToArray();
                db.TableOrganizationRelations.InsertAllOnSubmit(rels);
                db.TableUsers.InsertAllOnSubmit(users);
                db.TableWorkOrders.InsertAllOnSubmit(orders);
                db.SubmitChanges();
                // The generated keys are filled in only after the second submit.
                relation = rels[0].RelationId; otherRelation = rels[1].RelationId;
                customerUser = users[0].UserId; contractorUser = users[1].UserId;
                order = orders[0].WorkOrderId; otherOrder = orders[1].WorkOrderId;
            }
        }

        /// <summary>
        /// An ExistingAlertId of "0" is how this test asks for a new alert rather than an edit.
        /// </summary>
        [Fact]
        public void ACustomerDefinesAnAlertForOneContractorAndGetsItBackToEdit()
        {
            var page = Open(new CreateAlert(), customerUser, customer);
            Field<HiddenField>(page, "ExistingAlertId").Value = "0";
            Field<TextBox>(page, "AlertNameTextBox").Text = "Planned " + tag;
            foreach (var box in new[] { "EmailCheckBox", "MarkRowCheckBox", "EditedCheckBox", "EventPlannedDelivaryDateCheckBox", "EmailProductDescriptionCheckBox" })
                Field<CheckBox>(page, box).Checked = true;
            // Two repeater rows are bound: the first is checked for relation and the second is
            // unchecked for otherRelation, so only relation should be stored.
            Bind(Field<Repeater>(page, "ContractorsCheckboxRepeater"), Row("ContractorsCheckBox", "1", "OrgRelationIdHiddenField", relation.ToString()),
                Row("ContractorsCheckBox", "0", "OrgRelationIdHiddenField", otherRelation.ToString()));
            // Handlers are invoked directly by reflection, with no page lifecycle around them.
            Call(page, "SubmitButton_Click", page, EventArgs.Empty);

            // The redirect message is URL-encoded, so it is decoded before comparing.
            Assert.EndsWith("/IXVALIN/Alerts.aspx?Message=The alert was created", HttpUtility.UrlDecode(HttpContext.Current.Response.RedirectLocation));
            // Single() also asserts that this user has exactly one alert definition.
            int alertId = Query<int>("SELECT AlertId FROM TableAlertDefinitions WHERE UserId = {0}", customerUser).Single();
            Assert.Equal(new[] { relation }, Query<int>("SELECT RelationId FROM TableAlertOrganizations WHERE AlertId = {0}", alertId));

            // A fresh page with AlertId in the query reloads the saved alert for editing.
            var edit = Open(new CreateAlert(), customerUser, customer, "AlertId=" + alertId);
            Call(edit, "Page_Load", edit, EventArgs.Empty);
            Assert.Equal("Edit alert", Field<Literal>(edit, "NewalertTitle").Text);
            Assert.Equal("Planned " + tag, Field<TextBox>(edit, "AlertNameTextBox").Text);
            Assert.True(Field<CheckBox>(edit, "EventPlannedDelivaryDateCheckBox").Checked && Field<CheckBox>(edit, "EditedCheckBox").Checked);
            Assert.True(Field<CheckBox>(edit, "EmailProductDescriptionCheckBox").Checked);
            Assert.False(Field<CheckBox>(edit, "EmailCustomerCatalougeCodeCheckBox").Checked);
            // RelationCheck is called once per relation and must be true only for the relation
            // that was checked.
            Assert.Equal(new[] { true, false }, new[] { relation, otherRelation }.Select(r => (bool)Call(edit, "RelationCheck", r)).ToArray());
        }

        [Fact]
        public void AnotherUsersAlertIsNeitherShownNorChanged()
        {
            // The alert belongs to the customer user, but the page below is opened as the
            // contractor user.
            int alertId = Alert(customerUser, relation);
            var edit = Open(new CreateAlert(), contractorUser, contractor, "AlertId=" + alertId);
            // The field is set to "0" first, so if it stays "0" after Page_Load the foreign alert
            // was not loaded.
            Field<HiddenField>(edit, "ExistingAlertId").Value = "0";
            Call(edit, "Page_Load", edit, EventArgs.Empty);
            Assert.Equal("0", Field<HiddenField>(edit, "ExistingAlertId").Value);

            // Then the foreign id is forced into the hidden field to try an overwrite.
            Field<HiddenField>(edit, "ExistingAlertId").Value = alertId.ToString();
            Field<TextBox>(edit, "AlertNameTextBox").Text = "Taken";
            Call(edit, "SubmitButton_Click", edit, EventArgs.Empty);
            Assert.Equal("The alert was not found", Field<Label>(edit, "MessageLabel").Text);
            // The name is still 'Planned', as the Alert helper inserted it.
            Assert.Equal(new[] { "Planned" }, Query<string>("SELECT AlertName FROM TableAlertDefinitions WHERE AlertId = {0}", alertId));
        }

        [Fact]
        public void TheAlertRunMarksAndMailsAMatchingChangeOnce()
        {
            int alertId = Alert(customerUser, relation);
            // Moves the planned date from 10 to 20 Jan through clsWorkOrder while signed in as the
            // contractor.
            ChangeAsContractor(order, w => w.PlannedDelivaryDate = new DateTime(2027, 1, 20));
            Utils.CheckAlerts();
            Utils.SendPendingAlerts();
            // A second run after sending must add no marking and no mail, which the single-element
            // assertions below check.
            Utils.CheckAlerts();

            var changes = Query<string>("SELECT Changes FROM TableAlertMarkings WHERE AlertId = {0} AND WorkOrderId = {1} AND IsOpen = 1", alertId, order).ToList();
            // The expected text is day/month/year, the order of the en-GB culture that SignIn
            // sets.
            Assert.Equal(new[] { "PlannedDelivaryDate: 10/01/2027 -> 20/01/2027" }, changes);
            string mail = Mails().Single();
            Assert.Contains("To: u" + customer + tag + "@test.example", mail);
            Assert.Contains("PlannedDelivaryDate: 10/01/2027 -> 20/01/2027", mail);
            // The customer's mail must not carry the landing-page link that the contractor's mail
            // does.
            Assert.DoesNotContain("AlertChangeWorkOrder", mail);
        }

        [Fact]
        public void TheContractorsAlertMailLinksToTheLandingPageOfItsOrder()
        {
            Alert(contractorUser, relation);
            // Here the date changes through raw SQL, not through clsWorkOrder.
            Execute("UPDATE TableWorkOrder SET PlannedDelivaryDate = '2027-02-01' WHERE WorkOrderId = {0}", order);
            Utils.CheckAlerts();
            Utils.SendPendingAlerts();
            // Single() requires exactly one change code for the order, and the mail must link to
            // it.
            string code = Query<string>("SELECT ChangeId FROM AlertChangeCodes WHERE WorkOrderId = {0}", order).Single();
            Assert.Contains("/IXVALIN/AlertChangeWorkOrder.aspx?ChangeId=" + code, Mails().Single());
        }

        [Fact]
        public void TheAlertRunLeavesAChangeOfAnotherFieldOrOfAnUncoveredContractor()
        {
            int alertId = Alert(customerUser, relation);
            // The alert watches only the planned date, so a quantity change must not match.
            ChangeAsContractor(order, w => w.Quantity = 12);
            // otherOrder is under otherRelation, which this alert does not list, so its
            // planned-date change must not match either.
            ChangeAsContractor(otherOrder, w => w.PlannedDelivaryDate = new DateTime(2027, 1, 20));
            Utils.CheckAlerts();
            Utils.SendPendingAlerts();

            Assert.Empty(Query<int>("SELECT MarkingId FROM TableAlertMarkings WHERE AlertId = {0}", alertId));
            Assert.Empty(Mails());
        }

        [Fact]
        public void ClosingTheSelectedMarkingsLeavesTheOthersOpen()
        {
            int alertId = Alert(customerUser, relation);
            // Two markings are inserted directly, one per order. NOW(3) keeps milliseconds.
            foreach (int w in new[] { order, otherOrder })
                Execute("INSERT INTO TableAlertMarkings (AlertId, UserId, WorkOrderId, SetNum, MarkDate) VALUES ({0}, {1}, {2}, 0, NOW(3))", alertId, customerUser, w);
            // Ordered by MarkingId, so ids[0] is the marking for order.
            var ids = Query<int>("SELECT MarkingId FROM TableAlertMarkings WHERE AlertId = {0} ORDER BY MarkingId", alertId).ToArray();
            var page = Open(new MyAlerts(), customerUser, customer);
            // Only the first grid row is selected.
            Bind(Field<GridView>(page, "AlertsGrid"), Row("SelectBox", "1", "MarkingIdHiddenField", ids[0].ToString()), Row("SelectBox", "0", "MarkingIdHiddenField", ids[1].ToString()));
            Call(page, "DeleteSelected", page, EventArgs.Empty);

            // Expects the selected marking closed and the other one still open.
            Assert.Equal(new[] { false, true }, ids.Select(id => Query<bool>("SELECT IsOpen FROM TableAlertMarkings WHERE MarkingId = {0}", id).Single()).ToArray());
        }

        // The contractor saves alert set 1 with one row: the order's quantity 12 and this planned date.
        AlertSet UpdateAlertSet(string plannedDate)
        {
            // One grid row for order: quantity 12, requested 01/02/2027, a changed customer
            // number, and "K-" + tag as the supplier number.
            var page = Open(new AlertSet(), contractorUser, contractor, "SetNum=1");
            Bind(Field<GridView>(page, "AlertSetGrid"), Row("WorkOrderIdHiddenField", order.ToString(), "QuantityTextBox", "12", "RequestedDelivaryDateTextBox", "01/02/2027",
                "PlannedDelivaryDateTextBox", plannedDate, "CustomerWorkOrderNumberTextBox", "changed", "SupplierWorkOrderNumberTextBox", "K-" + tag));
            // The page is returned so callers can read its MessageLabel.
            Call(page, "UpdateAll", page, EventArgs.Empty);
            return page;
        }

        [Fact]
        public void TheContractorSavesTheRowsOfAnAlertSet()
        {
            // Read day-first, "18/01/2027" is 18 Jan 2027.
            var page = UpdateAlertSet("18/01/2027");

            Assert.EndsWith("update was successfull", Field<Label>(page, "MessageLabel").Text);
            using (var db = new lqCyberioDataContext())
            {
                var w = db.TableWorkOrders.Single(o => o.WorkOrderId == order);
                // Only quantity, planned date and contractor number are expected to change. The
                // requested date stays 5 Jan and the customer number keeps its seeded value even
                // though the row sent other values.
                Assert.Equal(new object[] { 12m, new DateTime(2027, 1, 18), "K-" + tag, new DateTime(2027, 1, 5), tag + "-" + contractor },
                    new object[] { w.Quantity, w.PlannedDelivaryDate, w.ContractorWorkOrderNumber, w.RequestedDelivaryDate, w.CustomerWorkOrderNumber });
            }
        }

        [Fact]
        public void AnAlertSetRowWithAnUnreadableDateIsLeftAndTheErrorShown()
        {
            // 31 February is not a date, so the row cannot be parsed.
            var page = UpdateAlertSet("31/02/2027");

            Assert.EndsWith("there were errors during update", Field<Label>(page, "MessageLabel").Text);
            using (var db = new lqCyberioDataContext())
                Assert.Equal(10m, db.TableWorkOrders.Single(o => o.WorkOrderId == order).Quantity);
        }

        [Fact]
        public void TheAlertsPageShowsTheMessageAndAsksBeforeDeleting()
        {
            var page = Open(new Alerts(), customerUser, customer, "Message=The alert was created");
            Call(page, "Page_Load", page, EventArgs.Empty);
            Assert.Equal("The alert was created", Field<Label>(page, "MessageLabel").Text);
            Assert.Equal("Delete this alert?", Call(page, "ConfirmDictMessage"));

            // UrlEncode keeps & and < intact through the query string, and the label is expected
            // to show them HTML-encoded.
            var text = Open(new Alerts(), customerUser, customer, "Message=" + HttpUtility.UrlEncode("The alert R&D < 5 days was created"));
            Call(text, "Page_Load", text, EventArgs.Empty);
            Assert.Equal("The alert R&amp;D &lt; 5 days was created", Field<Label>(text, "MessageLabel").Text);
        }

        [Fact]
        public void AMessageForOnePartnerShowsInItsBoxUntilItExpiresOrIsDeleted()
        {
            // MsgId=-1 opens the editor for a new message.
            var page = Open(new EditMessage(), customerUser, customer, "MsgId=-1");
            Field<TextBox>(page, "txtMsgTitle").Text = tag;
            Field<TextBox>(page, "txtMsgText").Text = "Closed on Friday";
            // The expiration is one month ahead, in dd/MM/yyyy text.
            Field<TextBox>(page, "calExpirationDate").Text = DateTime.Today.AddMonths(1).ToString("dd/MM/yyyy");
            // Save binds the customer's partners and selects only the contractor.
            Save(page, clsOrganizationRelation.GetOrgContractorAndClients(customer));
            int msgId = Query<int>("SELECT MsgId FROM TableMessages WHERE MsgTitle = {0}", tag).Single();
            // The Where keeps only this test's title, since the contractor may see other messages.
            Assert.Equal(new[] { tag }, clsMessageForOrg.GetMessages(contractor).Select(m => m.MsgTitle).Where(t => t == tag));
            Assert.DoesNotContain(clsMessageForOrg.GetMessages(other), m => m.MsgId == msgId);

            var partners = clsMessageRelationsContacts.GetOrgMessageList(customer, msgId);
            // Of the partner list, only the contractor is marked for display.
            Assert.Equal(new[] { contractor }, partners.Where(p => p.GetDisplay).Select(p => p.GetOrgId));
            var edit = Open(new EditMessage(), customerUser, customer, "MsgId=" + msgId);
            // An expiration of yesterday must hide the message from the contractor.
            Field<TextBox>(edit, "calExpirationDate").Text = DateTime.Today.AddDays(-1).ToString("dd/MM/yyyy");
            Save(edit, partners);
            Assert.DoesNotContain(clsMessageForOrg.GetMessages(contractor), m => m.MsgId == msgId);

            // The relations are removed before the message itself, and DeleteMsg must report
            // success.
            clsMessage.DeleteMessageRelations(msgId);
            Assert.True(clsMessage.DeleteMsg(msgId));
            Assert.Empty(Query<int>("SELECT MsgId FROM TableMessages WHERE MsgId = {0}", msgId));
        }

        [Fact]
        public void AnotherOrganizationsMessageIsNeitherShownNorChanged()
        {
            // The message is owned by the customer, displayed, and expires far in the future.
            Execute("INSERT INTO TableMessages (OrganizationId, UserId, MsgTitle, MsgText, DisplayMsg, ExpirationDate) VALUES ({0}, {1}, {2}, 'Open', 1, '2099-01-01')", customer, customerUser, tag);
            int msgId = Query<int>("SELECT MsgId FROM TableMessages WHERE MsgTitle = {0}", tag).Single();

            var view = Open(new EditMessage(), contractorUser, contractor, "MsgId=" + msgId);
            // Rebinds the page to a new EditMessage.aspx request with the same query, with the
            // session organization set to the contractor.
            WebContext.Processed(view, WebContext.Served("IXVALIN/EditMessage.aspx", "MsgId=" + msgId)).Session["OrganizationId"] = contractor;
            // Reflection wraps the page's exception in TargetInvocationException, and the inner
            // one must be an HttpException. The title must stay unfilled.
            Assert.IsType<HttpException>(Assert.Throws<TargetInvocationException>(() => Call(view, "Page_Load", view, EventArgs.Empty)).InnerException);
            Assert.Equal("", Field<TextBox>(view, "txtMsgTitle").Text);

            var edit = Open(new EditMessage(), contractorUser, contractor, "MsgId=" + msgId);
            Field<TextBox>(edit, "txtMsgTitle").Text = "Taken";
            Assert.IsType<HttpException>(Assert.Throws<TargetInvocationException>(() => Save(edit, clsOrganizationRelation.GetOrgContractorAndClients(customer))).InnerException);
            // CONCAT checks both the owner and the title in one value.
            Assert.Equal(new[] { customer.ToString() + tag }, Query<string>("SELECT CONCAT(OrganizationId, MsgTitle) FROM TableMessages WHERE MsgId = {0}", msgId));
        }

        [Fact]
        public void AMessagesRelationIsReadAndSavedForTheGivenOrganization()
        {
            SignIn(customerUser, customer);
            Execute("INSERT INTO TableMessages (OrganizationId, MsgTitle, DisplayMsg) VALUES ({0}, {1}, 1)", customer, tag);
            int msgId = Query<int>("SELECT MsgId FROM TableMessages WHERE MsgTitle = {0}", tag).Single();
            // Two displayed relations exist up front: contractor and other.
            Execute("INSERT INTO TableMessagesRelations (MsgId, OrganizationId, DisplayMsg) VALUES ({0}, {1}, 1), ({0}, {2}, 1)", msgId, contractor, other);

            // The existing row for other is hidden, and a row for the customer, which had none, is
            // added.
            var hidden = new clsMessageRelation(msgId, other);
            hidden.Data.DisplayMsg = false;
            hidden.Save();
            var added = new clsMessageRelation(msgId, customer);
            added.Data.DisplayMsg = true;
            added.Save();

            // Sorted so it matches the ORDER BY.
            Assert.Equal(new[] { customer, contractor }.OrderBy(o => o),
                Query<int>("SELECT OrganizationId FROM TableMessagesRelations WHERE MsgId = {0} AND DisplayMsg = 1 ORDER BY OrganizationId", msgId));
        }

        /// <summary>
        /// Inserts an alert with email, row marking, changed-row and planned-date events. Its id is
        /// the user's highest AlertId. The link insert has no column list, so its values go in by
        /// column position.
        /// </summary>
        static int Alert(int userId, int relationId)
        {
            Execute("INSERT INTO TableAlertDefinitions (UserId, AlertName, ActionEmail, ActionMarkRow, EventChangedRow, EventPlannedDelivaryDate) VALUES ({0}, 'Planned', 1, 1, 1, 1)", userId);
            int id = Query<int>("SELECT MAX(AlertId) FROM TableAlertDefinitions WHERE UserId = {0}", userId).Single();
            Execute("INSERT INTO TableAlertOrganizations VALUES ({0}, {1})", id, relationId);
            return id;
        }

        void ChangeAsContractor(int workOrderId, Action<TableWorkOrder> change)
        {
            // Signing in first makes the load and save of the work order run under the
            // contractor's session.
            SignIn(contractorUser, contractor);
            var wo = new clsWorkOrder(workOrderId);
            change(wo.Data);
            wo.Save();
        }

        IEnumerable<string> Mails()
        {
            // Mails are .eml files in a "mail" folder under the test base directory. If the folder
            // is missing, the result is empty.
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mail");
            // Only mails containing this test's tag are kept, and those whose subject starts "Copy
            // of" are dropped.
            return Directory.Exists(dir) ? Directory.GetFiles(dir, "*.eml").Select(File.ReadAllText).Where(m => m.Contains(tag) && !m.Contains("Subject: Copy of")) : new string[0];
        }

        // The recipients' list as Page_Load binds it (the markup's fields), the contractor checked; then OK.
        void Save(EditMessage page, List<clsMessageRelationsContacts> partners)
        {
            // Binds with the same text and value fields that Page_Load uses, so values are
            // organization ids.
            var list = Field<CheckBoxList>(page, "CheckBoxListContractors");
            list.DataTextField = "GetOrgName";
            list.DataValueField = "GetOrgId";
            list.DataSource = partners;
            list.DataBind();
            // FindByValue returns null if the contractor is not a partner, which makes this line
            // throw.
            list.Items.FindByValue(contractor.ToString()).Selected = true;
            ((StateBag)typeof(Control).GetProperty("ViewState", Members).GetValue(page))["Referer"] = "/IXVALIN/Messages.aspx";
            // Runs with the "Referer" ViewState entry that was set just before.
            Call(page, "btnOk_Click", page, EventArgs.Empty);
        }

        static void Execute(string sql, params object[] args)
        {
            // ExecuteCommand turns {0}, {1} into parameters, and each call opens and disposes its
            // own context.
            using (var db = new lqCyberioDataContext())
                db.ExecuteCommand(sql, args);
        }

        static IEnumerable<T> Query<T>(string sql, params object[] args)
        {
            // ToList reads all rows before the context is disposed, since ExecuteQuery yields
            // results lazily.
            using (var db = new lqCyberioDataContext())
                return db.ExecuteQuery<T>(sql, args).ToList();
        }

        // A signed-in user's request (web.config's culture); a page as it runs it: a control in each of its fields (a user control's own too).
        HttpContext SignIn(int userId, int orgId, string page = "Default", string query = "")
        {
            // The URL uses the page name, so each page gets a request for its own .aspx path and
            // query.
            var context = WebContext.Start("http://127.0.0.1:8080/IXVALIN/" + page + ".aspx", query);
            context.Session["UserId"] = userId;
            context.Session["RoleId"] = 20;
            context.Session["OrganizationId"] = orgId;
            // Only the customer organization is flagged as a client.
            context.Session["IsClient"] = orgId == customer;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            return context;
        }

        T Open<T>(T page, int userId, int orgId, string query = "") where T : Page
        {
            // typeof(T).Name gives the page path, so EditMessage becomes
            // /IXVALIN/EditMessage.aspx.
            WebContext.Processed(page, SignIn(userId, orgId, typeof(T).Name, query));
            Fill(page);
            return page;
        }

        static void Fill(object owner)
        {
            // Walks from the page type up through base types while they stay in the application's
            // assembly, which stops before the System.Web classes. DeclaredOnly visits each
            // level's fields once.
            for (var t = owner.GetType(); t.Assembly == typeof(Global).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(Members | BindingFlags.DeclaredOnly).Where(f => typeof(Control).IsAssignableFrom(f.FieldType) && f.GetValue(owner) == null))
                {
                    // Only fields that are still null get a new control. A UserControl's own
                    // fields are filled recursively.
                    f.SetValue(owner, Activator.CreateInstance(f.FieldType));
                    if (f.GetValue(owner) is UserControl) Fill(f.GetValue(owner));
                }
        }

        static T Field<T>(object page, string name)
        {
            // Walks the base chain because GetField with these flags does not return private
            // fields declared on a base class. An unknown name throws MissingFieldException.
            for (var t = page.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, Members);
                if (f != null) return (T)f.GetValue(page);
            }
            throw new MissingFieldException(name);
        }

        static object Call(object page, string method, params object[] args)
        {
            // Looks only at the page's own type. Exceptions from the method come back wrapped in
            // TargetInvocationException, which some tests unwrap.
            return page.GetType().GetMethod(method, Members).Invoke(page, args);
        }

        // A row of a repeater or grid: controls named by the keys (…CheckBox/SelectBox checked when "1", …HiddenField, …TextBox) holding the values.
        static Dictionary<string, string> Row(params string[] pairs)
        {
            // Pairs are read as key, value, key, value. With an odd count, the last key is
            // dropped.
            return Enumerable.Range(0, pairs.Length / 2).ToDictionary(i => pairs[2 * i], i => pairs[2 * i + 1]);
        }

        static void Bind(Control list, params Dictionary<string, string>[] rows)
        {
            // Controls are built from the first row's keys, so every row must use the same keys.
            var template = new RowTemplate { Keys = rows[0].Keys.ToArray() };
            var grid = list as GridView;
            if (grid != null)
            {
                // A grid gets one template column and no generated columns.
                grid.AutoGenerateColumns = false;
                grid.Columns.Add(new TemplateField { ItemTemplate = template });
                grid.DataSource = rows;
                grid.DataBind();
                return;
            }
            ((Repeater)list).ItemTemplate = template;
            ((Repeater)list).DataSource = rows;
            list.DataBind();
        }

        class RowTemplate : ITemplate
        {
            public string[] Keys;

            public void InstantiateIn(Control container)
            {
                foreach (string key in Keys)
                {
                    // The control type follows the key's suffix: HiddenField, TextBox, or
                    // otherwise a CheckBox (for example SelectBox).
                    Control c = key.EndsWith("HiddenField") ? new HiddenField() : key.EndsWith("TextBox") ? (Control)new TextBox() : new CheckBox();
                    c.ID = key;
                    c.DataBinding += (s, e) =>
                    {
                        // The value is read at data binding from the row's data item, found
                        // through the naming container, which is the grid row or repeater item.
                        string value = ((Dictionary<string, string>)DataBinder.GetDataItem(c.NamingContainer))[key];
                        if (c is HiddenField) ((HiddenField)c).Value = value;
                        else if (c is TextBox) ((TextBox)c).Text = value;
                        else ((CheckBox)c).Checked = value == "1";
                    };
                    // Each control is added with its key as ID, so page code can find it by name
                    // in each row.
                    container.Controls.Add(c);
                }
            }
        }
    }
}
