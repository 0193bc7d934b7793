/*
 * Each page class is subclassed and given, in code, the controls its markup would normally supply.
 * Its protected handlers are then called directly, and the test reads back chart series, axis
 * labels or grid rows. A test first calls Partners, which starts the web context and fills the
 * session, and then seeds work orders through Order and Sql. Only after that does it build the
 * page and pass it through WebContext.Processed. Work-order numbers carry the run's Tag so they
 * don't clash with rows left by earlier runs in the same database, and Column strips the Tag again
 * before comparing.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.DataVisualization.Charting;
using System.Web.UI.WebControls;
using LANVOVEX.Bll;
using LANVOVEX.Dal;
using LANVOVEX.UserControls;
using Xunit;

namespace LANVOVEX.Tests
{
    // Chart reports, GalveRo reports and the exception views: the pages' handlers on data the tests make.
    public class ChartReportsTests
    {
        /// <summary>
        /// Read once from configuration; every SqlDataSource that Source builds uses this
        /// connection.
        /// </summary>
        static readonly string Conn = ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString;
        /// <summary>
        /// Six hex characters from a fresh GUID, appended to work-order numbers and some codes so
        /// that this run's rows can be told apart.
        /// </summary>
        static readonly string Tag = Guid.NewGuid().ToString("N").Substring(0, 6);


        // A customer and a contractor related to each other, signed in as the customer's user (or as organization signIn).
        static (int customer, int contractor) Partners(int? signIn = null)
        {
            // Starts the context before anything else because the Session written below belongs to
            // it. The en-GB culture makes the day-first text-box dates used throughout, such as
            // 31/01/2001, mean 31 January.
            var context = WebContext.Start();
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB"); // web.config's globalization
            // INSERT IGNORE makes this safe to repeat: organizations 25 and 46 are added only if
            // they are missing.
            if (signIn != null) // TPT's pair exists, so no other test's organization takes their ids and sees their orders
                Sql("INSERT IGNORE INTO TableOrganizations (OrganizationId, OrganizationName, IsClient, IsContractor) VALUES (25, 'TPT', 1, 0), (46, 'TPT contractor', 0, 1)");
            using (var db = new lqCyberioDataContext())
            {
                // GUID suffixes keep names unique per call. The customer is only a client and the
                // contractor only a contractor.
                var cu = new TableOrganization { OrganizationName = "Cust " + Guid.NewGuid().ToString("N").Substring(0, 8), IsClient = true, IsContractor = false };
                var co = new TableOrganization { OrganizationName = "Contr " + Guid.NewGuid().ToString("N").Substring(0, 8), IsClient = false, IsContractor = true };
                db.TableOrganizations.InsertOnSubmit(cu);
                db.TableOrganizations.InsertOnSubmit(co);
                // This first save assigns the identity ids that the relation row and the user row
                // below need.
                db.SubmitChanges();
                db.TableOrganizationRelations.InsertOnSubmit(new TableOrganizationRelation { CustomerId = cu.OrganizationId, ContractorId = co.OrganizationId });
                // The user belongs to the signIn organization when one is given, otherwise to the
                // new customer. Its RollId matches the RoleId put in the session.
                var u = new TableUser { UserName = "u" + Guid.NewGuid().ToString("N").Substring(0, 8), Password = "p", OrganiztionId = signIn ?? cu.OrganizationId, RollId = 20 };
                db.TableUsers.InsertOnSubmit(u);
                db.SubmitChanges();
                // Sets the session keys by hand, as a sign-in would. IsClient is true either way.
                context.Session["UserId"] = u.UserId;
                context.Session["OrganizationId"] = signIn ?? cu.OrganizationId;
                context.Session["RoleId"] = 20;
                context.Session["IsClient"] = true;
                // The new pair is returned even with signIn. Tests that sign in as 25 ignore it
                // and use 25 and 46 instead.
                return (cu.OrganizationId, co.OrganizationId);
            }
        }

        /// <summary>
        /// Inserts one work order and returns the entity with its generated WorkOrderId. The number
        /// gets Tag appended: Order(c, k, "Idle") stores "Idle" followed by Tag. Defaults are
        /// quantity 10, catalogue code "CC", TextFieldA "RM-1" and an empty Project.
        /// </summary>
        static TableWorkOrder Order(int customer, int contractor, string number, decimal quantity = 10, DateTime? sent = null, DateTime? planned = null,
            DateTime? actual = null, string orderNumber = null, string code = "CC", string item = "RM-1", DateTime? fieldA = null, DateTime? fieldB = null, bool debate = false)
        {
            using (var db = new lqCyberioDataContext())
            {
                var w = new TableWorkOrder { CustomerId = customer, ContractorId = contractor, CustomerWorkOrderNumber = number + Tag, Quantity = quantity, SendDate = sent,
                    PlannedDelivaryDate = planned, ActualDelivaryDate = actual, OrderNumber = orderNumber, CustomerCatalougeCode = code, TextFieldA = item,
                    DateFieldA = fieldA, DateFieldB = fieldB, debate = debate, Project = "" };
                db.TableWorkOrders.InsertOnSubmit(w);
                // SubmitChanges fills w.WorkOrderId, which is the only thing the tests read from
                // the returned entity.
                db.SubmitChanges();
                return w;
            }
        }

        /// <summary>
        /// Runs setup SQL that the mapped entities don't cover, each call on its own short-lived
        /// context.
        /// </summary>
        static void Sql(string text)
        {
            using (var db = new lqCyberioDataContext())
                db.ExecuteCommand(text);
        }

        /// <summary>
        /// Each value becomes an item whose text and value are the same. A DropDownList with items
        /// reports the first one as selected, so a one-item list reads as that value.
        /// </summary>
        static DropDownList List(params string[] values)
        {
            var l = new DropDownList();
            foreach (string v in values) l.Items.Add(v);
            return l;
        }

        static RadioButtonList Radio(params string[] values)
        {
            var l = new RadioButtonList();
            foreach (string v in values) l.Items.Add(v);
            // A RadioButtonList has no selection until one is set, so index 0 is chosen
            // explicitly.
            l.SelectedIndex = 0;
            return l;
        }

        /// <summary>
        /// The source is added to the page so that a grid's DataSourceID can find it by ID. With no
        /// procedure it becomes a text command whose SQL is set later.
        /// </summary>
        static SqlDataSource Source(Page page, string id, string proc = null)
        {
            var s = new SqlDataSource { ID = id, ProviderName = "LANVOVEX.SqlClient", ConnectionString = Conn, SelectCommand = proc,
                SelectCommandType = proc == null ? SqlDataSourceCommandType.Text : SqlDataSourceCommandType.StoredProcedure };
            page.Controls.Add(s);
            return s;
        }

        /// <summary>
        /// With no sourceId the grid is not bound declaratively, and its rows come only from
        /// whatever the handler binds.
        /// </summary>
        static GridView Grid(Page page, string id, string sourceId = null)
        {
            var g = new GridView { ID = id, DataSourceID = sourceId };
            page.Controls.Add(g);
            return g;
        }

        // The rows' text in one column (the work-order numbers without this run's tag).
        static string[] Column(GridView grid, int cell)
        {
            // Example: with Tag "3fa9c1", a cell reading "Idle3fa9c1" becomes "Idle".
            return grid.Rows.Cast<GridViewRow>().Select(r => r.Cells[cell].Text.Replace(Tag, "")).ToArray();
        }

        /// <summary>
        /// The first Y value of each point, in point order; in the flow charts these are the
        /// per-bucket counts.
        /// </summary>
        static double[] Ys(Series s) { return s.Points.Select(p => p.YValues[0]).ToArray(); }

        /// <summary>
        /// Gives the page a client role, the one partner in ddlOrgs, a January 2001 date range and
        /// fixed list codes. The chart gets one series plus ChartArea1, which the handler fills and
        /// labels.
        /// </summary>
        class Flow : LANVOVEX.Reports.ChartReports.DataFlowReport
        {
            public Chart C { get { return DataFlowChart; } }
            public Flow(int partner)
            {
                UserRoleHiddenField = new HiddenField { Value = "Client" };
                ddlOrgs = List(partner.ToString()); DateTypeDDL = List("1"); FromDateDDL = List("1"); TillDateDDL = List("4");
                txtFromDate = new CYBERIOReadOnlyTxtBox { Text = "01/01/2001" }; txtToDate = new CYBERIOReadOnlyTxtBox { Text = "31/01/2001" };
                DemoPanel1 = new Panel(); DemoPanel2 = new Panel(); DemoPanel3 = new Panel(); DemoPanel4 = new Panel(); DemoChartPanel = new Panel();
                DataFlowChart = new Chart();
                DataFlowChart.Series.Add("Work orders");
                DataFlowChart.ChartAreas.Add(new ChartArea { Name = "ChartArea1" });
            }
            /// <summary>
            /// Calls the handler as a button click would.
            /// </summary>
            public void Generate() { GenerateReport(this, EventArgs.Empty); }
        }

        [Fact]
        public void DataFlowReportCountsWorkDaysFromSendToActualInOneBucketEach()
        {
            // Partners() signs in as the new customer, and the page is given the contractor as its
            // partner.
            var (customer, contractor) = Partners();
            var sent = new DateTime(2001, 1, 1);
            foreach (int days in new[] { 3, 7, 14, 30 }) // 3, 5, 10 and 22 work days
                Order(customer, contractor, "F" + days, sent: sent, actual: sent.AddDays(days));
            // Sent in February, outside the 01/01/2001–31/01/2001 range, so it should fall in no
            // bucket.
            Order(customer, contractor, "Feb", sent: new DateTime(2001, 2, 1), actual: new DateTime(2001, 2, 4));
            var page = WebContext.Processed(new Flow(contractor));
            page.Generate();

            // The four work-day counts 3, 5, 10 and 22 land in 0-5, 5-10, 10-15 and 20+. So 5 and
            // 10 go to the bucket they start, and 15-20 stays at 0.
            Assert.Equal(new double[] { 1, 1, 1, 0, 1 }, Ys(page.C.Series[0]));
            Assert.Equal(new[] { "0 - 5", "5 - 10", "10 - 15", "15 - 20", "20+" }, page.C.ChartAreas["ChartArea1"].AxisX.CustomLabels.Select(l => l.Text));
        }

        /// <summary>
        /// Eight series are created up front. The assertions below expect only the ones the chosen
        /// periods use to remain.
        /// </summary>
        class Special : LANVOVEX.Reports.ChartReports.DataFlowReport_Special
        {
            public Chart C { get { return DataFlowChart; } }
            public Special(string textA, string stage = "4", string periods = "1")
            {
                // The step of 5 and maximum of 20 give five buckets: 0-5, 5-10, 10-15, 15-20 and
                // 20+.
                StageRBL = Radio(stage); DateTypeDDL = List("1"); StepDDL = List("5"); MaxDaysDDL = List("20");
                NumPeriodsHiddenField = new HiddenField { Value = periods };
                TextFieldABox = new TextBox { Text = textA }; TextFieldCBox = new TextBox();
                txtFromDate = new CYBERIOReadOnlyTxtBox { Text = "01/01/2001" }; txtToDate = new CYBERIOReadOnlyTxtBox { Text = "31/01/2001" };
                txtFromDate2 = new CYBERIOReadOnlyTxtBox(); txtToDate2 = new CYBERIOReadOnlyTxtBox(); txtFromDate3 = new CYBERIOReadOnlyTxtBox();
                txtToDate3 = new CYBERIOReadOnlyTxtBox(); txtFromDate4 = new CYBERIOReadOnlyTxtBox(); txtToDate4 = new CYBERIOReadOnlyTxtBox();
                DataFlowChart = new Chart();
                for (int i = 0; i < 8; i++) DataFlowChart.Series.Add("S" + i);
                DataFlowChart.ChartAreas.Add(new ChartArea { Name = "ChartArea1" });
            }
            /// <summary>
            /// Page.Validate runs before the handler so that any IsValid check inside it has a
            /// result to read.
            /// </summary>
            public void Generate() { Validate(); GenerateReport(this, EventArgs.Empty); }
        }

        [Fact]
        public void DataFlowReportSpecialCountsDaysInTheStageOfEndedAndCurrentStays()
        {
            // Signs in as organization 25, whose partner 46 Partners guarantees exists.
            Partners(25);
            string item = "RM-" + Tag;
            // Three orders share the tagged item, which the page filters on through TextFieldABox.
            var ids = new[] { "S1", "S2", "S3" }.Select(n => Order(25, 46, n, sent: new DateTime(2001, 1, 5), item: item).WorkOrderId).ToArray();
            // All three enter stage 4 on 10 January. S1 leaves on the 12th (2 days), S2 leaves on
            // the 22nd (12 days), and S3 never leaves.
            Sql("INSERT INTO TableTPTRawData (WorkOrderId, [Date], OldLifeCycleStage, NewLifeCycleStage) VALUES " +
                $"({ids[0]}, '2001-01-10', 3, 4), ({ids[1]}, '2001-01-10', 3, 4), ({ids[2]}, '2001-01-10', 3, 4), ({ids[0]}, '2001-01-12', 4, 5), ({ids[1]}, '2001-01-22', 4, 5)");
            var page = WebContext.Processed(new Special(item));
            page.Generate();

            Assert.Equal(2, page.C.Series.Count); // one period: its ended and current stays
            // The two ended stays, 2 and 12 days, fall in buckets 0-5 and 10-15.
            Assert.Equal(new double[] { 1, 0, 1, 0, 0 }, Ys(page.C.Series[0])); // 2 and 12 days
            // S3 is still in stage 4, and its stay is counted up to now, which is past the last
            // bucket.
            Assert.Equal(new double[] { 0, 0, 0, 0, 1 }, Ys(page.C.Series[1])); // in the stage since 2001
            // Five custom labels, one per bucket.
            Assert.Equal(5, page.C.ChartAreas["ChartArea1"].AxisX.CustomLabels.Count);

            page = WebContext.Processed(new Special(item, "5", "2")); // the whole way, a second period chosen but left without dates
            page.Generate();
            // Only S1 and S2 reach stage 5, each measured from 10 January. The empty second period
            // adds no series, so exactly one remains.
            Assert.Equal(new double[] { 1, 0, 1, 0, 0 }, Ys(page.C.Series.Single())); // 2 and 12 days from its first stage
        }

        /// <summary>
        /// Reason looks up an id by text in the list that ReasonsListLoad fills, so Reasons() must
        /// run before Reason(). QCStage swaps in a new one-value list.
        /// </summary>
        class Disqualify : LANVOVEX.Reports.ChartReports.DisqualifyReasonsReport
        {
            public Chart Pie { get { return DisqualifyReasonsChart; } }
            public Chart Orgs { get { return OrgsChart; } }
            public Chart Trends { get { return TrendsChart; } }
            public SqlDataSource Rows { get { return RowDisqualifyDataSource; } }
            /// <summary>
            /// FindByText returns null for an unknown reason, and .Value would then throw.
            /// </summary>
            public string Reason(string name) { return DisqualifyReasonsDDL.Items.FindByText(name).Value; }
            public void QCStage(string v) { QCStageDDL = List(v); }
            public Disqualify()
            {
                ddlOrgs = List("0"); DateTypesDDL = List("1"); TrendsDDL = List("1"); QCStageDDL = List("0");
                txtFromDate = new CYBERIOReadOnlyTxtBox { Text = "01/02/2001" }; txtToDate = new CYBERIOReadOnlyTxtBox { Text = "28/02/2001" };
                DisqualifyReasonsDDL = new DropDownList(); ReportPanel = new Panel(); ReportGrid = new DevExpress.Web.ASPxGridView.ASPxGridView();
                // Backed by a stored procedure; the test later calls Select on it directly to read
                // the row data.
                RowDisqualifyDataSource = Source(this, "RowDisqualifyDataSource", "GalveRo_DisqualifyRows");
                DisqualifyReasonsChart = new Chart(); DisqualifyReasonsChart.Series.Add("Reasons");
                OrgsChart = new Chart(); OrgsChart.Series.Add("Submitted"); OrgsChart.Series.Add("Disqualified"); OrgsChart.ChartAreas.Add(new ChartArea { Name = "ChartArea1" });
                TrendsChart = new Chart(); TrendsChart.Series.Add("Trend"); TrendsChart.ChartAreas.Add(new ChartArea { Name = "ChartArea1" });
            }
            public void Reasons() { ReasonsListLoad(this, EventArgs.Empty); }
            public void Generate() { GenerateReport(this, EventArgs.Empty); }
            public void Dates(string from) { txtFromDate.Text = from; }
        }

        [Fact]
        public void DisqualifyReasonsReportShowsTheDisqualifiedQuantityByReasonOrganizationAndMonth()
        {
            var (customer, contractor) = Partners();
            var a = Order(customer, contractor, "D1", 100, sent: new DateTime(2001, 2, 5));
            Order(customer, contractor, "D2", 50, sent: new DateTime(2001, 2, 10));
            // The page is built before the split because the reasons list has to be loaded to map
            // reason names to ids.
            var page = WebContext.Processed(new Disqualify());
            page.Reasons();
            // Splits 20 of order D1's quantity of 100 off as disqualified, and returns the new
            // order's id that the reasons are attached to.
            int split = clsWorkOrder.SplitWorkOrderWithDisqalify(a.WorkOrderId, 20);
            foreach (string reason in new[] { "Dimensions out of tolerance", "Wrong material" })
                Sql($"EXEC GalveRo_AddWOCancelReason {split}, {page.Reason(reason)}");
            page.Generate();

            var pie = page.Pie.Series[0].Points;
            // "Dimensions out of tolerance" is cut to its first 15 characters, "Dimensions out ",
            // plus "...". "Wrong material", at 14 characters, is left whole.
            Assert.Equal(new[] { "Dimensions out ...", "Wrong material" }, pie.Select(p => p.AxisLabel));
            // Each reason carries the split's full quantity of 20, not a share of it.
            Assert.Equal(new double[] { 20, 20 }, pie.Select(p => p.YValues[0]));
            // The tooltip keeps the full reason text that the label shortened.
            Assert.Equal("Dimensions out of tolerance", pie[0].ToolTip);
            // Submitted is 100 + 50 = 150 for the one contractor, and 20 of that is disqualified.
            Assert.Equal(new double[] { 150 }, Ys(page.Orgs.Series[0]));
            Assert.Equal(new double[] { 20 }, Ys(page.Orgs.Series[1]));
            Assert.Equal("02/2001", page.Trends.ChartAreas[0].AxisX.CustomLabels.Single().Text);
            // 20 / 150 = 13.333…%, rounded to two decimals.
            Assert.Equal(new double[] { 13.33 }, Ys(page.Trends.Series[0])); // 20 of 150
            // The rows source should give a single row: D1 with 100 submitted and 20 of 100 = 20%
            // disqualified.
            var row = ((DataView)page.Rows.Select(DataSourceSelectArguments.Empty)).Cast<DataRowView>().Single();
            Assert.Equal(100m, row["Submitted"]);
            Assert.Equal(20m, row["Percentage"]);

            page.QCStage("2"); // disqualified after the delivery: none
            page.Generate();
            Assert.Empty(page.Pie.Series[0].Points);
        }

        [Fact]
        public void DisqualifyReasonsReportWithADateItCannotReadShowsNoCharts()
        {
            Partners();
            var page = WebContext.Processed(new Disqualify());
            page.Reasons();
            // 31/02/2001 does not exist, so the date can't be read. The test expects empty charts
            // rather than an exception.
            page.Dates("31/02/2001");
            page.Generate();
            Assert.Empty(page.Pie.Series[0].Points);
        }

        class Dead : LANVOVEX.Reports.GalveRoReports.DeadInventoryReport
        {
            public GridView G { get { return ReportGridview; } }
            /// <summary>
            /// The date 31/03/2001 is the point that orders must have gone untouched since. An
            /// optional customer work-order number filters the list.
            /// </summary>
            public Dead(int partner, string customerWON = "")
            {
                IsClientHiddenField = new HiddenField { Value = "1" }; ddlOrgs = List(partner.ToString());
                txtFromDate = new CYBERIOReadOnlyTxtBox { Text = "31/03/2001" };
                CustomerWONTextBox = new TextBox { Text = customerWON }; ContractorWONTextBox = new TextBox();
                ReportDataSource = Source(this, "ReportDataSource", "GalveRo_DeadInventoryReport"); ReportGridview = Grid(this, "ReportGridview");
            }
            /// <summary>
            /// This grid has no DataSourceID, so any rows come from what GenerateReportClick binds.
            /// </summary>
            public void Generate() { GenerateReportClick(this, EventArgs.Empty); }
        }

        [Fact]
        public void DeadInventoryListsOpenOrdersSentAndNotUpdatedSinceTheDate()
        {
            var (customer, contractor) = Partners();
            // Sent 1 March with no delivery and no later update, so this is the one order
            // expected.
            Order(customer, contractor, "Idle", sent: new DateTime(2001, 3, 1));
            var moved = Order(customer, contractor, "Moved", sent: new DateTime(2001, 3, 1));
            // UpdateDate is set through SQL to 15 April, after the report date, so the order
            // counts as moved.
            Sql($"UPDATE TableWorkOrder SET UpdateDate = '2001-04-15' WHERE WorkOrderId = {moved.WorkOrderId}");
            // The delivery on 20 March closes the order.
            Order(customer, contractor, "Delivered", sent: new DateTime(2001, 3, 1), actual: new DateTime(2001, 3, 20));
            // Sent 5 April, after the report date.
            Order(customer, contractor, "Later", sent: new DateTime(2001, 4, 5));
            var page = WebContext.Processed(new Dead(contractor));
            page.Generate();
            Assert.Equal(new[] { "Idle" }, Column(page.G, 1));

            // Filtering on "Moved" should leave nothing, because the only order of that name was
            // updated after the date.
            page = WebContext.Processed(new Dead(contractor, "Moved"));
            page.Generate();
            Assert.Empty(page.G.Rows);
        }

        class Missing : LANVOVEX.Reports.GalveRoReports.MissingOrdersReport
        {
            public GridView G { get { return ReportGridview; } }
            /// <summary>
            /// Selecting "1" turns on the June date range, which "0" leaves unused.
            /// </summary>
            public void LimitDates() { DatesLimitRBL.SelectedValue = "1"; }
            public Missing()
            {
                DatesLimitRBL = Radio("0", "1"); DateTypeDDL = List("1");
                txtFromDate = new CYBERIOReadOnlyTxtBox { Text = "01/06/2001" }; txtToDate = new CYBERIOReadOnlyTxtBox { Text = "30/06/2001" };
                CustomerWONTextBox = new TextBox(); ContractorWONTextBox = new TextBox();
                ReportDataSource = Source(this, "ReportDataSource", "GalveRo_MissingOrdersReport"); ReportGridview = Grid(this, "ReportGridview", "ReportDataSource");
            }
            /// <summary>
            /// new hides the inherited Load event, so the test can call Page_Load under that name.
            /// </summary>
            public new void Load() { Page_Load(this, EventArgs.Empty); }
            public void Reload() { ReloadReport(this, EventArgs.Empty); }
        }

        [Fact]
        public void MissingOrdersListsMyOpenOrdersWithoutAnOrderNumberInTheDates()
        {
            var (customer, contractor) = Partners();
            // Of the three orders sent 10 May, only this one is open and has no order number.
            Order(customer, contractor, "NoOrder", sent: new DateTime(2001, 5, 10));
            Order(customer, contractor, "Ordered", sent: new DateTime(2001, 5, 10), orderNumber: "PO-1");
            Order(customer, contractor, "Closed", sent: new DateTime(2001, 5, 10), actual: new DateTime(2001, 5, 20));
            var page = WebContext.Processed(new Missing());
            page.Load();
            // Column 2 holds the work-order number in this grid.
            Assert.Equal(new[] { "NoOrder" }, Column(page.G, 2));

            // All three orders were sent in May, so the June range leaves none.
            page.LimitDates(); // sent in June only
            page.Reload();
            Assert.Empty(page.G.Rows);
        }

        class Alerts : LANVOVEX.Reports.GalveRoReports.OpenUserAlerts
        {
            public GridView G { get { return ReportGridview; } }
            public string CloseText { get { return CloseSelectedButton.Text; } }
            /// <summary>
            /// Builds each row's first cell: a CloseCheckBox for the test to tick, and a
            /// MarkingIdHiddenField filled with the row's MarkingId.
            /// </summary>
            class Marking : ITemplate
            {
                public void InstantiateIn(Control c)
                {
                    var id = new HiddenField { ID = "MarkingIdHiddenField" };
                    // In a TemplateField cell the NamingContainer is the GridViewRow. Its DataItem
                    // is set only while binding, which is why the value is taken in DataBinding.
                    id.DataBinding += (s, e) => id.Value = DataBinder.Eval(((GridViewRow)id.NamingContainer).DataItem, "MarkingId").ToString();
                    c.Controls.Add(new CheckBox { ID = "CloseCheckBox" });
                    c.Controls.Add(id);
                }
            }

            public Alerts()
            {
                // OpenClosedRDL starts on "1", showing open markings. Show("0") switches to closed
                // ones.
                OrganizationsRadioButtonList = Radio("0"); ddlContractors = new DropDownList(); ddlCustomers = new DropDownList();
                DatesLimitRBL = Radio("0"); DatesPanel = new Panel(); DateTypeDDL = List("1");
                txtFromDate = new CYBERIOReadOnlyTxtBox(); txtToDate = new CYBERIOReadOnlyTxtBox();
                AlertIdRBL = Radio("0"); UserAlertsDDL = new DropDownList(); OpenClosedRDL = Radio("1", "0");
                CloseSelectedButton = new Button(); CloseSelectedButton2 = new Button();
                UserAlertsDataSource = Source(this, "UserAlertsDataSource", "GalveRo_GetUserAlerts");
                ReportDataSource = Source(this, "ReportDataSource", "GalveRo_OpenUserAlerts");
                ReportGridview = Grid(this, "ReportGridview", "ReportDataSource");
                ReportGridview.AutoGenerateColumns = false;
                ReportGridview.Columns.Add(new TemplateField { ItemTemplate = new Marking() });
                ReportGridview.Columns.Add(new BoundField { DataField = "CustomerWorkOrderNumber" });
            }
            public new void Load() { Page_Load(this, EventArgs.Empty); }
            public void Close() { CloseSelected(this, EventArgs.Empty); }
            public void Show(string openClosed) { OpenClosedRDL.SelectedValue = openClosed; ReloadReport(this, EventArgs.Empty); }
        }

        [Fact]
        public void OpenUserAlertsClosesTheCheckedMarkings()
        {
            var (customer, contractor) = Partners();
            // The id of the user that Partners just created and put in the session.
            int user = SessParam.UserId;
            var orders = new[] { "M1", "M2" }.Select(n => Order(customer, contractor, n, sent: new DateTime(2001, 7, 1)).WorkOrderId).ToArray();
            // The user is new, so this is its only alert definition, and each SELECT below adds
            // exactly one marking.
            Sql($"INSERT INTO TableAlertDefinitions (UserId, AlertName) VALUES ({user}, 'Late {Tag}')");
            Sql($"INSERT INTO TableAlertMarkings (AlertId, UserId, WorkOrderId, SetNum, MarkDate) SELECT AlertId, {user}, {orders[0]}, 1, '2001-07-02' FROM TableAlertDefinitions WHERE UserId = {user}");
            Sql($"INSERT INTO TableAlertMarkings (AlertId, UserId, WorkOrderId, SetNum, MarkDate) SELECT AlertId, {user}, {orders[1]}, 1, '2001-07-03' FROM TableAlertDefinitions WHERE UserId = {user}");
            var page = WebContext.Processed(new Alerts());
            page.Load();
            // The marking from 3 July is listed before the one from 2 July.
            Assert.Equal(new[] { "M2", "M1" }, Column(page.G, 1));
            // The button text is expected to be set by Page_Load.
            Assert.Equal("Close selected alerts", page.CloseText);

            ((CheckBox)page.G.Rows[1].FindControl("CloseCheckBox")).Checked = true;
            // Row 1 is M1, whose box was ticked above, so closing it should leave only M2 open.
            page.Close();
            Assert.Equal(new[] { "M2" }, Column(page.G, 1));
            page.Show("0");
            // The closed view now shows M1.
            Assert.Equal(new[] { "M1" }, Column(page.G, 1));
        }

        class Last : LANVOVEX.Reports.GalveRoReports.LastOrderReport
        {
            public GridView G { get { return ReportGridview; } }
            public Last()
            {
                OpenClosedRBL = Radio("1", "0"); ReportPanel = new Panel();
                txtFromDate = new CYBERIOReadOnlyTxtBox { Text = "01/08/2001" }; txtToDate = new CYBERIOReadOnlyTxtBox { Text = "31/08/2001" };
                ReportDataSource = Source(this, "ReportDataSource", "GalveRo_LastOrderReport"); ReportGridview = Grid(this, "ReportGridview");
            }
            /// <summary>
            /// "1" asks for open orders and "0" for delivered ones.
            /// </summary>
            public void Generate(string open) { OpenClosedRBL.SelectedValue = open; GenerateReport(this, EventArgs.Empty); }
        }

        [Fact]
        public void LastOrderReportShowsTheLatestOrderOfEachItemOpenOrDelivered()
        {
            var (customer, contractor) = Partners();
            // Bolt1 and Bolt2 share a tagged code, so they count as one item whose latest order is
            // Bolt2.
            Order(customer, contractor, "Bolt1", sent: new DateTime(2001, 8, 1), actual: new DateTime(2001, 8, 5), code: "BOLT" + Tag);
            Order(customer, contractor, "Bolt2", sent: new DateTime(2001, 8, 10), code: "BOLT" + Tag);
            Order(customer, contractor, "Nut1", sent: new DateTime(2001, 8, 3), actual: new DateTime(2001, 8, 6), code: "NUT" + Tag);
            var page = WebContext.Processed(new Last());
            page.Generate("1");
            // Only Bolt2 is open. Column 4 holds the work-order number in this grid.
            Assert.Equal(new[] { "Bolt2" }, Column(page.G, 4));
            page.Generate("0");
            // Bolt1 was delivered, but it is not the latest order of its item, so only Nut1 shows.
            Assert.Equal(new[] { "Nut1" }, Column(page.G, 4));
        }

        class Exceptions : LANVOVEX.IXVALIN.ExceptionsProcessReport
        {
            /// <summary>
            /// Indexes 0 to 3 are reports 1 to 4, and index 4 is the debate grid.
            /// </summary>
            public GridView[] G { get { return new[] { Report1GridView, Report2GridView, Report3GridView, Report4GridView, DebateGridview }; } }
            public Exceptions()
            {
                // Each report gets one parameter value and a yes/no list that starts on "0".
                Report1paramDDL = List("3"); Report2paramDDL = List("10"); Report3paramDDL = List("5"); Report4paramDDL = List("3");
                Report1YNDDL = List("0", "1"); Report2YNDDL = List("0", "1"); Report3YNDDL = List("0", "1"); Report4YNDDL = List("0", "1");
                // The sources are created without SQL. The grids show rows after Page_Load, so the
                // page itself has to supply the commands.
                Report1DataSource = Source(this, "Report1DataSource"); Report1GridView = Grid(this, "Report1GridView", "Report1DataSource");
                Report2DataSource = Source(this, "Report2DataSource"); Report2GridView = Grid(this, "Report2GridView", "Report2DataSource");
                Report3DataSource = Source(this, "Report3DataSource"); Report3GridView = Grid(this, "Report3GridView", "Report3DataSource");
                Report4DataSource = Source(this, "Report4DataSource"); Report4GridView = Grid(this, "Report4GridView", "Report4DataSource");
                DebateReportDataSource = Source(this, "DebateReportDataSource"); DebateGridview = Grid(this, "DebateGridview", "DebateReportDataSource");
            }
            public new void Load() { Page_Load(this, EventArgs.Empty); }
            /// <summary>
            /// Sets the yes/no choice and re-runs report 3 alone.
            /// </summary>
            public void Update3(string yesNo) { Report3YNDDL.SelectedValue = yesNo; UpdateReport3(this, EventArgs.Empty); }
        }

        [Fact]
        public void ExceptionsProcessReportPutsTheTPTRawMaterialInItsWaitingStep()
        {
            Partners(25);
            var old = new DateTime(2001, 1, 1);
            // Each order is shaped to wait at one step. This one has a planned date and was never
            // sent.
            Order(25, 46, "Before0", planned: old);
            Order(25, 46, "Part", planned: old, item: "PART-1"); // not raw material (TPT_isRM)
            Order(25, 46, "Quote", sent: old);
            // The "NO" in this catalogue code is what Update3("1") is expected to drop it for.
            Order(25, 46, "Approval", sent: old, planned: old, code: "X-NO-1");
            Order(25, 46, "Order", sent: old, planned: old, fieldB: old);
            // Marked for debate: expected only in the debate grid, not in report 2.
            Order(25, 46, "Debate", sent: old, debate: true);
            var page = WebContext.Processed(new Exceptions());
            page.Load();

            Assert.Contains("Before0", Column(page.G[0], 0));
            Assert.DoesNotContain("Part", Column(page.G[0], 0));
            Assert.Contains("Quote", Column(page.G[1], 0));
            Assert.DoesNotContain("Debate", Column(page.G[1], 0));
            Assert.Contains("Approval", Column(page.G[2], 0));
            Assert.Contains("Order", Column(page.G[3], 0));
            Assert.Contains("Debate", Column(page.G[4], 0));
            // After this only report 3 is re-run, so the other grids keep their rows.
            page.Update3("1"); // without the 'NO' catalogue codes
            Assert.DoesNotContain("Approval", Column(page.G[2], 0));
        }

        class Approved : LANVOVEX.IXVALIN.ApprovedMaterialsInProcess
        {
            public GridView[] G { get { return new[] { ActualGridview, SupplierApprovalGrid }; } }
            public Approved()
            {
                ActualDropDownList = List("3"); ActualYesNoDDL = List("0", "1"); SupplierApprovalDropDownList = List("3"); SupplierApprovalYeNoDDL = List("0", "1");
                ActualDataSource = Source(this, "ActualDataSource"); ActualGridview = Grid(this, "ActualGridview", "ActualDataSource");
                SupplierApprovalDataSource = Source(this, "SupplierApprovalDataSource"); SupplierApprovalGrid = Grid(this, "SupplierApprovalGrid", "SupplierApprovalDataSource");
                // The data sources' SQL as the page's markup has it.
                var markup = System.IO.File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../src/IXVALIN/ApprovedMaterialsInProcess.aspx"));
                var sql = System.Text.RegularExpressions.Regex.Matches(markup, "SelectCommand=\"([^\"]+)\"");
                // HtmlDecode undoes the attribute's entity encoding. The first match is taken as
                // the Actual grid's SQL and the second as the supplier-approval grid's, following
                // their order in the markup.
                ActualDataSource.SelectCommand = HttpUtility.HtmlDecode(sql[0].Groups[1].Value);
                SupplierApprovalDataSource.SelectCommand = HttpUtility.HtmlDecode(sql[1].Groups[1].Value);
            }
            /// <summary>
            /// Sets both yes/no lists to the same choice and refreshes both grids.
            /// </summary>
            public void Refresh(string yesNo) { ActualYesNoDDL.SelectedValue = SupplierApprovalYeNoDDL.SelectedValue = yesNo; ActualRefresh(this, EventArgs.Empty); SupplierApprovalRefresh(this, EventArgs.Empty); }
        }

        [Fact]
        public void ApprovedMaterialsSplitsDeliveredFromSupplierApprovedMaterial()
        {
            Partners(25);
            var old = new DateTime(2001, 1, 1);
            Order(25, 46, "Delivered", actual: old);
            // Delivered and also supplier-approved (DateFieldA set), so it is kept out of the
            // delivered-only grid.
            Order(25, 46, "DeliveredApproved", actual: old, fieldA: old);
            // Approved, not delivered, with a "NO" catalogue code, so choosing "1" hides it.
            Order(25, 46, "Approved", fieldA: old, code: "CC-NO");
            var page = WebContext.Processed(new Approved());
            page.Refresh("0");
            Assert.Contains("Delivered", Column(page.G[0], 0));
            Assert.DoesNotContain("DeliveredApproved", Column(page.G[0], 0));
            Assert.Contains("Approved", Column(page.G[1], 0));
            page.Refresh("1");
            Assert.DoesNotContain("Approved", Column(page.G[1], 0));
        }

        class Raw : LANVOVEX.IXVALIN.TPTRawDataView
        {
            public GridView G { get { return RawDataGridview; } }
            public Raw(int workOrderId, string newStage)
            {
                // Both date lists are left empty and the old-stage list is fixed. Only the
                // new-stage filter and the work-order id vary.
                DatesFromDDL = List(""); DatesTillDDL = List(""); OldLifeCycleStageDDL = List("1000"); NewLifeCycleStageDDL = List(newStage);
                WorkOrderIdDDL = List(workOrderId.ToString());
                TPTRawDataSource = Source(this, "TPTRawDataSource", "TPT_GetRawData"); RawDataGridview = Grid(this, "RawDataGridview", "TPTRawDataSource");
            }
            public void Refresh() { RefreshData(this, EventArgs.Empty); }
        }

        [Fact]
        public void TPTRawDataShowsTheStagesAWorkOrderWentThrough()
        {
            Partners(25);
            // Sent, with no planned date yet.
            var w = Order(25, 46, "Stages", sent: new DateTime(2001, 1, 1));
            using (var db = new lqCyberioDataContext())
            {
                // The planned date is added in a separate save, so the insert and this update are
                // the order's only writes.
                db.TableWorkOrders.Single(x => x.WorkOrderId == w.WorkOrderId).PlannedDelivaryDate = new DateTime(2001, 2, 1);
                db.SubmitChanges();
            }
            var page = WebContext.Processed(new Raw(w.WorkOrderId, "0"));
            page.Refresh();
            // Cells 5 and 6 are the old and new stage. The two writes are expected to show as
            // moves 0→2 and then 2→3.
            Assert.Equal(new[] { "0>2", "2>3" }, page.G.Rows.Cast<GridViewRow>().Select(r => r.Cells[5].Text + ">" + r.Cells[6].Text));

            page = WebContext.Processed(new Raw(w.WorkOrderId, "3"));
            page.Refresh();
            // Filtering on new stage 3 leaves only the second move.
            Assert.Single(page.G.Rows);
        }
    }
}
