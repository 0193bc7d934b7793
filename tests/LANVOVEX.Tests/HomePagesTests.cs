/*
 * Drives the home pages, the dashboard and the work-order list, by subclassing them and filling in
 * the controls their markup would create, then checks what they show against rows written straight
 * into the database. Partners signs in a customer user with a related contractor, Order inserts
 * work orders for that pair, and Sql runs raw statements for alert and upload tables. The List and
 * Dashboard subclasses call the pages' own handlers (Page_Load, sorting, splitting, cancelling,
 * attaching) as a request would and read results back from grid data keys, row colors, labels and
 * chart series. Some tests call clsWorkOrder and Bl_Dist directly.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.DataVisualization.Charting;
using System.Web.UI.WebControls;
using LANVOVEX.Bll;
using LANVOVEX.Dal;
using Xunit;

namespace LANVOVEX.Tests
{
    public class HomePagesTests
    {
        // A customer and a contractor related to each other; the session signed in as a user of the customer.
        static (int customer, int contractor, int user) Partners(decimal durationDays = 90, string query = "")
        {
            // The query string is handed to the request, so page code reading it sees the test's
            // parameters.
            var context = WebContext.Start(query: query);
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB"); // web.config's globalization
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var db = new lqCyberioDataContext())
            {
                var cu = new TableOrganization { OrganizationName = "Cust " + tag, IsClient = true, IsContractor = false };
                var co = new TableOrganization { OrganizationName = "Contr " + tag, IsClient = false, IsContractor = true };
                db.TableOrganizations.InsertOnSubmit(cu);
                db.TableOrganizations.InsertOnSubmit(co);
                // Submitted first so both organizations have ids before the relation and the user
                // reference them.
                db.SubmitChanges();
                // durationDays is the relation's lead time; the list test passes 90 to decide
                // which order shows as late.
                db.TableOrganizationRelations.InsertOnSubmit(new TableOrganizationRelation { CustomerId = cu.OrganizationId, ContractorId = co.OrganizationId, DefaultTimeDurationDays = durationDays });
                var u = new TableUser { UserName = "u" + tag, Password = "p", OrganiztionId = cu.OrganizationId, RollId = 20 };
                db.TableUsers.InsertOnSubmit(u);
                db.SubmitChanges();
                context.Session["UserId"] = u.UserId;
                context.Session["OrganizationId"] = cu.OrganizationId;
                context.Session["IsClient"] = true;
                // Ids are read after SubmitChanges has assigned them.
                return (cu.OrganizationId, co.OrganizationId, u.UserId);
            }
        }

        /// <summary>
        /// Inserts one order of the pair: quantity also sets originalQuantity and the number
        /// "C"+quantity, so tests tell orders apart by quantity, and by default it was sent 30 days
        /// ago, is requested 30 days ahead and is undelivered.
        /// </summary>
        static TableWorkOrder Order(int customer, int contractor, decimal quantity, DateTime? requested = null, DateTime? actual = null, int? distOf = null, DateTime? planned = null, DateTime? sent = null)
        {
            using (var db = new lqCyberioDataContext())
            {
                var w = new TableWorkOrder { CustomerId = customer, ContractorId = contractor, Quantity = quantity, originalQuantity = quantity, SendDate = sent ?? DateTime.Today.AddDays(-30),
                    RequestedDelivaryDate = requested ?? DateTime.Today.AddDays(30), PlannedDelivaryDate = planned, ActualDelivaryDate = actual, originalWoForDist = distOf, CustomerWorkOrderNumber = "C" + quantity, Project = "" };
                db.TableWorkOrders.InsertOnSubmit(w);
                db.SubmitChanges();
                return w;
            }
        }

        /// <summary>
        /// Each call opens a new context, so it sees what the page has written since.
        /// </summary>
        static TableWorkOrder Load(int id)
        {
            using (var db = new lqCyberioDataContext())
                return db.TableWorkOrders.Single(w => w.WorkOrderId == id);
        }

        class Sorter : LANVOVEX.UserControls.columnSorter
        {
            // As the list loads it: the control's parts first, then the constructor called again on the instance.
            public static Sorter For(string column, DbType type)
            {
                var s = new Sorter { operatorDdl = new DropDownList(), dateChooser = new TextBox(), date2Chooser = new TextBox(), errMsg = new Label(), ImageButton1 = new ImageButton() };
                // ConstructorInfo.Invoke with a target runs the constructor on the instance
                // already built, after the controls it uses have been set above.
                typeof(LANVOVEX.UserControls.columnSorter).GetConstructor(new[] { typeof(string), typeof(DbType) }).Invoke(s, new object[] { column, type });
                return s;
            }
            /// <summary>
            /// Fills the operator list and the one or two value boxes as the user would, before
            /// getWhere is read.
            /// </summary>
            public Sorter Set(string op, string value, string value2 = "") { operatorDdl.SelectedValue = op; dateChooser.Text = value; date2Chooser.Text = value2; return this; }
        }

        class List : LANVOVEX.IXVALIN.gridBasePage
        {
            public List()
            {
                // DataKeyNames is WorkOrderId, so the grid's DataKeys are the order ids that Shown
                // and Loaded return in display order.
                GridView1 = new GridView { ID = "GridView1", DataKeyNames = new[] { "WorkOrderId" } };
                ddlCalcField = new DropDownList();
                // The two date choices the inventory balance can be counted by; the first item,
                // RequestedDate, is selected until By changes it.
                ddlCalcField.Items.Add("RequestedDate");
                ddlCalcField.Items.Add("PlannedDate");
                HyperLinkAddNew = new HyperLink();
                ErrLbl = new Label(); splitHidden = new HiddenField(); ddlColumnList = new DropDownList(); advancedSortPanel = new PlaceHolder(); editDistBtn = new Button();
                // The grid's Sorting event runs the page's handler, which is how Sort raises a
                // header click.
                GridView1.Sorting += GridView1_Sorting;
            }
            void Attach()
            {
                LinqDataSource1 = new LANVOVEX.WebControls.LinqDataSource { ID = "LinqDataSource1" }; // the markup's table (its type is found by name only when hosted)
                // The data source hands out the mapped work-order table when the page selects.
                LinqDataSource1.Selecting += (o, e) => e.Result = new lqCyberioDataContext().TableWorkOrders;
                Controls.Add(LinqDataSource1);
                Controls.Add(GridView1);
                GridView1.RowDataBound += GridView1_RowDataBound;
                // The page's relation list is loaded from the database before binding; the row
                // coloring reads it.
                using (var db = new lqCyberioDataContext())
                    relations = db.TableOrganizationRelations.ToList();
            }
            public int[] Shown(string sort = null)
            {
                Attach();
                // Only a given expression is set, so a sort chosen earlier through Sort stays in
                // force.
                if (sort != null)
                    sortExpression = sort;
                CustomerId = SessParam.OrganizationId.ToString(); // as ?IsClient sets it
                SetDatasourceToDefault();
                return GridView1.DataKeys.Cast<DataKey>().Select(k => (int)k.Value).ToArray();
            }
            // The page as the request loads it.
            public int[] Loaded()
            {
                Attach();
                Page_Load(this, EventArgs.Empty);
                return GridView1.DataKeys.Cast<DataKey>().Select(k => (int)k.Value).ToArray();
            }
            // A header click, as the grid raises it.
            public void Sort(string field, SortDirection direction) { GridView1_Sorting(GridView1, new GridViewSortEventArgs(field, direction)); }
            // The split view's button of the order's row, clicked with the amount copied into the hidden field.
            public string Split(int workOrderId, string amount)
            {
                // The order to split and the amount go where the split view's submit handler takes
                // them from.
                SplitOrderNum = workOrderId;
                splitHidden.Value = amount;
                // Cleared first, so the returned text is only what this click wrote.
                ErrLbl.Text = "";
                var views = new MultiView();
                views.Views.Add(new View());
                views.Views.Add(new View());
                var submit = new Button();
                // The submit button sits in the second view of a MultiView, after a Literal, in
                // the second cell of a data row, matching the split view's layout.
                views.Views[1].Controls.Add(submit);
                var cell = new TableCell();
                cell.Controls.Add(new Literal());
                cell.Controls.Add(views);
                var row = new GridViewRow(0, 0, DataControlRowType.DataRow, DataControlRowState.Normal);
                row.Cells.Add(new TableCell());
                row.Cells.Add(cell);
                splitSubmit_Click(submit, EventArgs.Empty);
                // An empty text means the split went through; the split tests check the quantities
                // as well.
                return ErrLbl.Text;
            }
            public bool[] Late()
            {
                // A row counts as late when RowDataBound has given it a background color.
                return GridView1.Rows.Cast<GridViewRow>().Select(r => !r.BackColor.IsEmpty).ToArray();
            }
            /// <summary>
            /// Cancels through the row's delete button, whose CommandArgument carries the order id.
            /// </summary>
            public void Cancel(int id) { delWoBtn_Click(new ImageButton { CommandArgument = id.ToString() }, null); }
            public void By(string field) { ddlCalcField.SelectedValue = field; }
            public string AddLink { get { return HyperLinkAddNew.NavigateUrl; } }
        }

        static void Sql(string sql)
        {
            // ExecuteCommand reads its text as a format string with {0}-style placeholders, so
            // literal braces are doubled before the statement is sent.
            using (var db = new lqCyberioDataContext())
                db.ExecuteCommand(sql.Replace("{", "{{").Replace("}", "}}"));
        }

        class Dashboard : LANVOVEX.IXVALIN._default
        {
            static Chart Chart(params string[] series)
            {
                var c = new Chart();
                // Every chart gets an area named ChartArea1, where the dashboard puts its axis
                // labels.
                c.ChartAreas.Add(new ChartArea { Name = "ChartArea1" });
                foreach (string s in series) c.Series.Add(s);
                return c;
            }
            // The markup's data sources.
            static System.Web.UI.WebControls.SqlDataSource Source(string procedure)
            {
                // Each data source calls the named stored procedure with the connection string
                // from configuration.
                return new System.Web.UI.WebControls.SqlDataSource { ProviderName = "LANVOVEX.SqlClient", SelectCommand = procedure, SelectCommandType = SqlDataSourceCommandType.StoredProcedure,
                    ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString };
            }
            public Dashboard()
            {
                // The activity chart needs two series, Pending and Billing, read as Series[0] and
                // Series[1].
                CurrentActivityChart = Chart("Pending", "Billing");
                Alerts05Chart = Chart(); Alerts610Chart = Chart(); Alerts1015Chart = Chart();
                Totals05Literal = new Literal(); Totals610Literal = new Literal(); Totals1015Literal = new Literal();
                Totals05Label = new Label(); Totals610Label = new Label(); Totals1015Label = new Label();
                LastOrganizationalUpload = new Label();
                AlertsRepeaterDataSource = Source("HomeAlerts"); AlertsListDataSource = Source("HomeAlertsList"); UploadPercentDataSource = Source("HomeUploadPercent");
                OnTimeDeliveryDataSource = Source("HomeOnTimeDelivery"); SupplierYieldDataSource = Source("HomeSupplierYield");
                // Page_Load runs only after every control and data source above is set.
                Page_Load(this, EventArgs.Empty);
            }
            public Chart Activity { get { return CurrentActivityChart; } }
            /// <summary>
            /// Literal and label text joined for each of the three alert age bands, in order.
            /// </summary>
            public string[] Totals { get { return new[] { Totals05Literal.Text + Totals05Label.Text, Totals610Literal.Text + Totals610Label.Text, Totals1015Literal.Text + Totals1015Label.Text }; } }
            public string Rows(string source, string column)
            {
                // The data source fields are private fields of the base page, so they are read by
                // name through reflection on BaseType.
                var ds = (System.Web.UI.WebControls.SqlDataSource)GetType().BaseType.GetField(source, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(this);
                // Runs the source's select and joins one column's values with commas, one entry
                // per row.
                return string.Join(",", ((DataView)ds.Select(DataSourceSelectArguments.Empty)).Cast<DataRowView>().Select(r => r[column]));
            }
            public string Doughnut(string percentage)
            {
                var item = new RepeaterItem(0, ListItemType.Item);
                var chart = Chart("Series1");
                var literal = new Literal { ID = "PercentageLitetal" };
                // The hidden field, chart and literal carry the IDs of the repeater template, so
                // the handler works on these controls.
                item.Controls.Add(new HiddenField { ID = "DataHiddenField", Value = percentage });
                chart.ID = "OnTimeDeliveryChart";
                item.Controls.Add(chart);
                item.Controls.Add(literal);
                LoadOnTimeDeliveryChart(this, new RepeaterItemEventArgs(item));
                var points = chart.Series[0].Points;
                // The literal's text, then each doughnut point as its value followed by its HTML
                // color.
                return literal.Text + " " + string.Join("/", points.Select(x => x.YValues[0] + System.Drawing.ColorTranslator.ToHtml(x.Color)));
            }
        }

        [Fact]
        public void TheDashboardChartsActivityPerPartnerAndAlertsByAge()
        {
            var p = Partners();
            // An open order, one delivered today, and one delivered 35 days ago, 5 days after its
            // requested date.
            Order(p.customer, p.contractor, 5);
            Order(p.customer, p.contractor, 3, actual: DateTime.Today);
            Order(p.customer, p.contractor, 4, requested: DateTime.Today.AddDays(-40), actual: DateTime.Today.AddDays(-35));
            // One non-critical and one critical alert definition for the user.
            Sql(string.Format("INSERT INTO TableAlertDefinitions (UserId, AlertName, IsCritical) VALUES ({0}, 'Planned', 0), ({0}, 'Late', 1)", p.user));
            // The non-critical alert is marked 0, 5 and 6 days ago and the critical one 12 days
            // ago.
            Sql(string.Format(@"INSERT INTO TableAlertMarkings (AlertId, UserId, WorkOrderId, SetNum, MarkDate)
                SELECT a.AlertId, a.UserId, 1, 1, NOW() - INTERVAL d.n DAY FROM TableAlertDefinitions a JOIN (SELECT 0 AS n UNION SELECT 5 UNION SELECT 6) d ON NOT a.IsCritical WHERE a.UserId = {0}
                UNION ALL SELECT a.AlertId, a.UserId, 1, 1, NOW() - INTERVAL 12 DAY FROM TableAlertDefinitions a WHERE a.UserId = {0} AND a.IsCritical", p.user));

            var page = new Dashboard();

            // One axis label, the contractor, which is the signed-in customer's only partner.
            Assert.StartsWith("Contr ", page.Activity.ChartAreas["ChartArea1"].AxisX.CustomLabels.Single().Text);
            Assert.Equal(1, page.Activity.Series[0].Points.Single().YValues[0]);
            Assert.Equal(1, page.Activity.Series[1].Points.Single().YValues[0]);
            // The 0- and 5-day markings make "2" in the first band, the 6-day one "1" in the
            // second, and the critical 12-day marking shows as "1/1" in the third.
            Assert.Equal(new[] { "2", "1", "1/1" }, page.Totals); // a marking 5 days old counts in 0-5 only
        }

        [Fact]
        public void TheDashboardListsTheUsersAlertsAndThePartnersDeliveryAndYield()
        {
            var p = Partners();
            // Delivered 7 days after its requested date; the update below disqualifies it and
            // moves its delivery far ahead.
            var late = Order(p.customer, p.contractor, 6, requested: DateTime.Today.AddDays(-9), actual: DateTime.Today.AddDays(-2));
            Order(p.customer, p.contractor, 2, requested: DateTime.Today.AddDays(-9), actual: DateTime.Today.AddDays(-9));
            Sql(string.Format("UPDATE TableWorkOrder SET originalWOForDisqualify = {0}, ActualDelivaryDate = '2099-01-01' WHERE WorkOrderId = {0}", late.WorkOrderId));
            // Delivered today, 9 days after its requested date.
            Order(p.customer, p.contractor, 3, requested: DateTime.Today.AddDays(-9), actual: DateTime.Today);
            // One alert definition, and two upload logs of which one is an error.
            Sql(string.Format("INSERT INTO TableAlertDefinitions (UserId, AlertName) VALUES ({0}, 'Planned'); INSERT INTO TableUploadsLogs (UserId, isError, received, updated) VALUES ({0}, 0, 3, 3), ({0}, 1, 1, 0)", p.user));
            // A marking made now on the disqualified order.
            Sql(string.Format("INSERT INTO TableAlertMarkings (AlertId, UserId, WorkOrderId, SetNum, MarkDate) SELECT AlertId, UserId, {1}, 1, NOW() FROM TableAlertDefinitions WHERE UserId = {0}", p.user, late.WorkOrderId));

            var page = new Dashboard();

            Assert.Equal("Planned/1", page.Rows("AlertsRepeaterDataSource", "AlertName") + "/" + page.Rows("AlertsRepeaterDataSource", "OpenCount"));
            Assert.Equal("C6", page.Rows("AlertsListDataSource", "CustomerWorkOrderNumber"));
            // One of the two uploads without an error gives 50.
            Assert.Equal("50", page.Rows("UploadPercentDataSource", "UploadPercent"));
            Assert.Equal("50", page.Rows("OnTimeDeliveryDataSource", "Percentage"));
            // 2 and 3 from the other two orders, against the 6 + 2 + 3 ordered, rounds to 45.
            Assert.Equal("45", page.Rows("SupplierYieldDataSource", "Yield")); // 5 delivered of 11
            // 60 draws the value 60 in one color and the remaining 40 in another.
            Assert.Equal("60% 60#C84428/40#BCBDC0", page.Doughnut("60"));
        }

        [Fact]
        public void AColumnConditionFiltersTheOrdersOfTheCustomerThroughTheirDistributionsToo()
        {
            var p = Partners();
            // Delivered in March; the next order is open but gets a distribution delivered in
            // March, and the last is delivered in April.
            var march = Order(p.customer, p.contractor, 5, actual: new DateTime(2026, 3, 10));
            var distInMarch = Order(p.customer, p.contractor, 6);
            Order(p.customer, p.contractor, 2, actual: new DateTime(2026, 3, 12), distOf: distInMarch.WorkOrderId);
            Order(p.customer, p.contractor, 7, actual: new DateTime(2026, 4, 10));

            // A BETWEEN condition on the delivery date with day/month/year bounds, appended to the
            // customer filter.
            string where = string.Format(" CustomerId = {0}", p.customer) + " AND " + Sorter.For("ActualDelivaryDate", DbType.DateTime).Set("BETWEEN", "01/03/2026", "31/03/2026").getWhere(false);
            var found = clsWorkOrder.getDataFromWhere(where, "");

            // The March order and the parent of the March distribution are found; the April order
            // and the distribution row itself are not.
            Assert.Equal(new[] { march.WorkOrderId, distInMarch.WorkOrderId }, found.Select(w => w.WorkOrderId).OrderBy(i => i));
            where = string.Format(" CustomerId = {0}", p.customer) + " AND " + Sorter.For("TableOrganization1.OrganizationName", DbType.String).Set("like", "Contr").getWhere(false);
            Assert.Equal(3, clsWorkOrder.getDataFromWhere(where, "").Count);
        }

        [Fact]
        public void TheListShowsTheCustomersOpenOrdersInTheChosenOrderAndLateOnesInRed()
        {
            var p = Partners(90); // an order given less than 90 / 9 days is late
            // Order a is requested 9 days ahead, b is sent today and requested 2 days ahead, and
            // the next is delivered today.
            var a = Order(p.customer, p.contractor, 5, requested: DateTime.Today.AddDays(9));
            var b = Order(p.customer, p.contractor, 6, requested: DateTime.Today.AddDays(2), sent: DateTime.Today);
            var delivered = Order(p.customer, p.contractor, 7, actual: DateTime.Today);
            // The canceled order and the distribution of a are to stay out of the list.
            Order(p.customer, p.contractor, 8, actual: Utils.CanceledDate);
            Order(p.customer, p.contractor, 9, distOf: a.WorkOrderId);

            var list = new List();
            // Sorted by requested date, b (+2 days), a (+9), then the delivered order (+30).
            Assert.Equal(new[] { b.WorkOrderId, a.WorkOrderId, delivered.WorkOrderId }, list.Shown("RequestedDelivaryDate"));
            // Only b, given 2 days from sending, is red; a was given 39.
            Assert.Equal(new[] { true, false, false }, list.Late());
        }

        [Fact]
        public void ALaterSortReplacesTheEarlierOne()
        {
            var p = Partners();
            var small = Order(p.customer, p.contractor, 2, requested: DateTime.Today.AddDays(10));
            var big = Order(p.customer, p.contractor, 9, requested: DateTime.Today.AddDays(20));

            var list = new List();
            list.Sort("Quantity", SortDirection.Descending);
            // The second header click replaces the first sort instead of adding to it.
            list.Sort("RequestedDelivaryDate", SortDirection.Ascending);
            // Ascending requested date, with the earlier quantity sort gone.
            Assert.Equal(new[] { small.WorkOrderId, big.WorkOrderId }, list.Shown());
        }

        [Fact]
        public void TheSplitParameterWithNoSplitOpenStillShowsTheList()
        {
            var p = Partners(query: "IsClient=1&doPostBack=1&split=1"); // doPostBack: no referrer to keep (a test request has no server variables)
            var wo = Order(p.customer, p.contractor, 10);

            // Processed loads the page as a request would; with no order chosen to split, the one
            // order is still listed.
            Assert.Equal(new[] { wo.WorkOrderId }, WebContext.Processed(new List()).Loaded());
        }

        [Fact]
        public void ASplitAmountThatIsNoNumberShowsTheMessageAndANumberSplits()
        {
            var p = Partners();
            var wo = Order(p.customer, p.contractor, 10);
            var list = new List();

            // An empty amount returns a message and leaves the quantity at 10.
            Assert.NotEqual("", list.Split(wo.WorkOrderId, ""));
            Assert.Equal(10, Load(wo.WorkOrderId).Quantity);
            // 4 is taken off, leaving 10 - 4 = 6.
            Assert.Equal("", list.Split(wo.WorkOrderId, "4"));
            Assert.Equal(6, Load(wo.WorkOrderId).Quantity);
        }

        [Fact]
        public void SplitMovesTheAmountToANewRowWithTheNextSplitId()
        {
            var p = Partners();
            var wo = Order(p.customer, p.contractor, 10);

            new clsWorkOrder(wo.WorkOrderId).Split(4);

            Assert.Equal(6, Load(wo.WorkOrderId).Quantity);
            using (var db = new lqCyberioDataContext())
            {
                // The customer's only other row is the part split off.
                var part = db.TableWorkOrders.Single(w => w.CustomerId == p.customer && w.WorkOrderId != wo.WorkOrderId);
                Assert.Equal(4, part.Quantity);
                // The first split of an order gets SplitId 1.
                Assert.Equal(1, part.SplitId);
            }
            // 7 exceeds the 6 left, so the split throws.
            Assert.Throws<Exception>(() => new clsWorkOrder(wo.WorkOrderId).Split(7));
        }

        [Fact]
        public void DeliveringADistributionTakesItsQuantityFromTheOrder()
        {
            var p = Partners();
            var wo = Order(p.customer, p.contractor, 10);
            var dist = Order(p.customer, p.contractor, 3, distOf: wo.WorkOrderId);

            // Arguments are the distribution id, delivered quantity 4, and actual and planned
            // dates in day/month/year.
            Bl_Dist.editDist(dist.WorkOrderId.ToString(), "4", "15/03/2026", "20/03/2026");

            // The order drops by the 4 delivered, not by the distribution's own 3: 10 - 4 = 6.
            Assert.Equal(6, Load(wo.WorkOrderId).Quantity);
            Assert.Equal(new DateTime(2026, 3, 15), Load(dist.WorkOrderId).ActualDelivaryDate);
            Assert.Equal(new DateTime(2026, 3, 20), Load(dist.WorkOrderId).PlannedDelivaryDate);
            // Editing with empty dates puts the quantity back, so the order returns to 10.
            Bl_Dist.editDist(dist.WorkOrderId.ToString(), "4", "", "");
            Assert.Equal(10, Load(wo.WorkOrderId).Quantity);
        }

        [Fact]
        public void CancelSetsTheCanceledDateAndTheFilterNoLongerListsTheOrder()
        {
            var p = Partners();
            var wo = Order(p.customer, p.contractor, 10);

            new List().Cancel(wo.WorkOrderId);

            Assert.Equal(Utils.CanceledDate, Load(wo.WorkOrderId).ActualDelivaryDate);
            // Once canceled, the order is no longer found by a plain customer filter.
            Assert.Empty(clsWorkOrder.getDataFromWhere(string.Format(" CustomerId = {0}", p.customer), ""));
        }

        [Fact]
        public void TheBalanceCountsAnOverdueOrderByTheChosenDate()
        {
            var p = Partners();
            // Requested 3 days ago but planned 3 days ahead.
            var wo = Order(p.customer, p.contractor, 10, requested: DateTime.Today.AddDays(-3), planned: DateTime.Today.AddDays(3));
            var list = new List();

            // Counted by requested date, the order is overdue, so its whole quantity shows as -10.
            Assert.Equal(-10, list.GetInventoryBalance(wo.WorkOrderId));
            list.By("PlannedDate");
            // Counted by planned date, it is not due yet, so the balance is 0.
            Assert.Equal(0, list.GetInventoryBalance(wo.WorkOrderId));
        }

        [Fact]
        public void ARowsAttachmentButtonOpensTheAttachmentsOfItsOrder()
        {
            var p = Partners();
            var wo = Order(p.customer, p.contractor, 10);
            var list = WebContext.Processed(new List());
            // The page becomes the request's handler, so the script it registers belongs to this
            // request.
            System.Web.HttpContext.Current.Handler = list;

            list.AttachClicked(new ImageButton { CommandArgument = wo.WorkOrderId.ToString() }, new ImageClickEventArgs(0, 0)); // the row's button, as the markup binds it

            var scripts = new System.IO.StringWriter();
            // The non-public WriteStartupScriptBlocks writes the registered startup scripts out,
            // reached through reflection.
            typeof(ClientScriptManager).GetMethod("WriteStartupScriptBlocks", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(list.ClientScript, new object[] { new HtmlTextWriter(scripts) });
            // The script opens the attachment manager for the clicked row's order.
            Assert.Contains("window.open('AttachmentManager.aspx?woId=" + wo.WorkOrderId + "'", scripts.ToString());
        }

        [Fact]
        public void TheAddLinkOpensTheFormOfTheSignedInSide()
        {
            Partners();
            var list = new List();
            // isClient picks which side's add form the link opens.
            list.isClient = true;
            Assert.Equal("~/IXVALIN/Clients/ClientaddWoFrm.aspx", list.AddLink);
            list.isClient = false;
            Assert.Equal("~/IXVALIN/Contractors/ContractoraddWoFrm.aspx", list.AddLink);
        }
    }
}
