/*
 * Checks report queries against small sets of work orders whose dates are relative to today, so
 * the results do not depend on when they run. The constructor stores a fresh customer–contractor
 * pair named with a random tag. Order stores orders of that pair, and the facts call the report
 * generator, typed table adapters and report pages directly. Viewer, CanceledPage, OpenOrders and
 * Params are page subclasses that set up a fake request and session, create the controls their
 * handlers need, and return what those handlers produced. A ReportInfo can pass from Params.Submit
 * into Viewer.Show, as from the report list to its popup.
 */
using System;
using System.Data;
using System.Linq;
using LANVOVEX.Bll;
using LANVOVEX.Dal;
using LANVOVEX.Reports;
using LANVOVEX.Reports.AdvancedReports;
using System.Web.UI.WebControls;
using Xunit;

namespace LANVOVEX.Tests
{
    // Report calls on a customer and a contractor made by each test, with work orders relative to today.
    public class ReportsTests
    {
        /// <summary>
        /// Cancelled is the actual delivery date the application uses to mark an order cancelled or
        /// deleted. Orders given it must fall out of open and late counts.
        /// </summary>
        static readonly DateTime Today = DateTime.Today, Cancelled = new DateTime(2099, 1, 1);
        readonly int customer, contractor;
        /// <summary>
        /// Twelve hex characters of a new GUID make the organization names unique per fact, so
        /// name-based assertions match only this fact's rows.
        /// </summary>
        readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>
        /// xUnit builds a new instance for each fact, so every fact gets its own pair and sees only
        /// its own orders.
        /// </summary>
        public ReportsTests()
        {
            WebContext.Start();
            using (var db = new lqCyberioDataContext())
            {
                var cu = new TableOrganization { OrganizationName = "Cu " + tag, IsClient = true, IsContractor = false };
                var co = new TableOrganization { OrganizationName = "Co " + tag, IsClient = false, IsContractor = true };
                db.TableOrganizations.InsertAllOnSubmit(new[] { cu, co });
                db.SubmitChanges();
                customer = cu.OrganizationId;
                contractor = co.OrganizationId;
                db.TableOrganizationRelations.InsertOnSubmit(new TableOrganizationRelation { CustomerId = customer, ContractorId = contractor });
                db.SubmitChanges();
            }
        }

        // A work order of the pair: requested delivery in 'due' days, sent 'sent' days ago, delivered 'delivered' days from today (or cancelled).
        int Order(string number, decimal quantity, int due, int? sent = 10, DateTime? delivered = null, string product = "Bolt", int? planned = null)
        {
            using (var db = new lqCyberioDataContext())
            {
                var wo = new TableWorkOrder { CustomerId = customer, ContractorId = contractor, CustomerWorkOrderNumber = number, Quantity = quantity, ProductDescription = product,
                    RequestedDelivaryDate = Today.AddDays(due), PlannedDelivaryDate = Today.AddDays(planned ?? due), SendDate = sent == null ? (DateTime?)null : Today.AddDays(-sent.Value),
                    ActualDelivaryDate = delivered, Project = "", UpdateDate = DateTime.Now };
                db.TableWorkOrders.InsertOnSubmit(wo);
                db.SubmitChanges();
                return wo.WorkOrderId;
            }
        }

        static string[] Numbers(DataTable dt, string column = "CustomerWorkOrderNumber")
        {
            // Values come back in the table's row order, so assertions on them check both the
            // membership and the order the query gave.
            return dt.Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToArray();
        }

        [Fact]
        public void LateOrdersReportTakesOpenOverdueAndLateDeliveredOrdersOfTheCustomerFirst()
        {
            // open-late is open and past its requested date. closed-late was delivered 5 days
            // after a due date 10 days back. closed-on-time was delivered 2 days before it. The
            // cancelled order must appear in no list.
            Order("open-late", 5, -3);
            Order("open-on-time", 5, 3);
            Order("closed-late", 5, -10, delivered: Today.AddDays(-5));
            Order("closed-on-time", 5, -10, delivered: Today.AddDays(-12));
            Order("cancelled", 5, -10, delivered: Cancelled);
            Order("late-by-planned", 5, 3, planned: -2);

            // The two flags pick open overdue orders and late delivered ones respectively.
            Assert.Equal(new[] { "open-late" }, ReportsGenerator.LateOrdersReport(customer.ToString(), contractor.ToString(), "2", true, false).Select(w => w.CustomerWorkOrderNumber));
            Assert.Equal(new[] { "closed-late" }, ReportsGenerator.LateOrdersReport(customer.ToString(), contractor.ToString(), "2", false, true).Select(w => w.CustomerWorkOrderNumber));
            // With "3" instead of "2" the result also includes late-by-planned, whose requested
            // date is ahead but whose planned date is 2 days back.
            Assert.Equal(new[] { "open-late", "late-by-planned" }, ReportsGenerator.LateOrdersReport(customer.ToString(), contractor.ToString(), "3", true, false).Select(w => w.CustomerWorkOrderNumber));
            // Swapping the two ids matches nothing, so the customer and contractor arguments are
            // not interchangeable.
            Assert.Empty(ReportsGenerator.LateOrdersReport(contractor.ToString(), customer.ToString(), "2", true, true));
        }

        [Fact]
        public void DeliveryDispatchReportSumsOpenQuantitiesPerIntervalWithTheOverdueInTheFirst()
        {
            Order("overdue", 2, -4);
            Order("today", 3, 0);
            Order("in-3-days", 7, 3);
            Order("in-30-days", 11, 30);
            Order("delivered", 13, 3, delivered: Today);
            Order("nut", 17, 3, product: "Nut");

            // Daily buckets filtered to "Bolt": Disp0 holds overdue 2 + today 3 = 5, and Disp3
            // holds the 7 due in 3 days. The delivered order and the Nut order are left out.
            var daily = ReportsGenerator.DeliveryDispatchReport(customer, true, 1, 1, "Bolt").Single();
            Assert.Equal("Co " + tag, daily.OrganizationName);
            Assert.Equal(new decimal?[] { 5, null, null, 7 }, new[] { daily.Disp0, daily.Disp1, daily.Disp2, daily.Disp3 });
            Assert.Null(daily.Disp20);
            // Seen from the contractor in 7-day buckets: the overdue, today, in-3-days and nut
            // orders all fall in the first, giving 2 + 3 + 7 + 17 = 29. The 30-day order falls in
            // Disp4, covering days 28 to 34.
            var weekly = ReportsGenerator.DeliveryDispatchReport(contractor, false, 1, 7, "All products").Single();
            Assert.Equal("Cu " + tag, weekly.OrganizationName);
            Assert.Equal(new decimal?[] { 5 + 7 + 17, null, null, null, 11 }, new[] { weekly.Disp0, weekly.Disp1, weekly.Disp2, weekly.Disp3, weekly.Disp4 });
        }

        [Fact]
        public void OpenMaterialReportCountsOnlyOrdersWhoseMaterialWasSent()
        {
            Order("sent", 4, 2);
            Order("not-sent", 6, 2, sent: null);
            Order("sent-later", 8, 2, sent: -3);

            // All three are due in 2 days, but only the order sent 10 days ago counts. Disp2 is 4
            // rather than 10 or 18, so never-sent and future-sent orders are excluded.
            var row = ReportsGenerator.OpenMaterialReport(customer, true, 1, 1, "All products").Single();
            Assert.Equal(4, row.Disp2);
            Assert.Empty(ReportsGenerator.OpenMaterialReport(customer, true, 1, 1, "Nut"));
        }

        [Fact]
        public void FutureInventoryHoldsSentQuantitiesUntilTheirDueDate()
        {
            Order("due-in-2", 4, 2);
            Order("sent-in-1-due-in-4", 6, 4, sent: -1);

            var row = ReportsGenerator.FutureInventory(customer, true, 1, 1, "All products").Single();
            // 4 is held from its send until day 1 and is gone on its due day 2. 6 is sent tomorrow
            // and held on days 1 to 3. So day 1 holds 4 + 6 = 10, and day 4, its due date, holds
            // nothing.
            Assert.Equal(new decimal?[] { 4, 10, 6, 6, null }, new[] { row.Disp0, row.Disp1, row.Disp2, row.Disp3, row.Disp4 });
        }

        [Fact]
        public void WorkOrdersAdapterFillsInventoryOpenLateLateAndWhereReports()
        {
            Order("open-late", 5, -3, planned: 4);
            Order("open", 6, 5);
            Order("closed-late", 7, -10, delivered: Today.AddDays(-5));
            Order("cancelled", 8, -10, delivered: Cancelled);
            var adapter = new Reports.dsReportsLANVOVEXTableAdapters.TableWorkOrdersTableAdapter();
            var dt = new dsReportsLANVOVEX.TableWorkOrdersDataTable();

            // Only the open orders are listed. Closed and cancelled ones are dropped, and the
            // partner's name comes in the OrganizationName column.
            adapter.FillInventoryByOrgIdCustomer(dt, customer, 0);
            Assert.Equal(new[] { "open-late", "open" }, Numbers(dt));
            Assert.Equal("Co " + tag, dt.Rows[0]["OrganizationName"]);
            // From the contractor side the same column carries the customer's name.
            adapter.FillInventoryByOrgIdContractor(dt, customer, contractor);
            Assert.Equal("Cu " + tag, dt.Rows[0]["OrganizationName"]);
            adapter.FillOpenLateWOCustomers(dt, customer, contractor, "0");
            Assert.Equal(new[] { "open-late" }, Numbers(dt));
            // Called with customer 0 and "1" instead of "0", this fill returns no rows for the
            // same data.
            adapter.FillOpenLateWOContractor(dt, 0, contractor, "1");
            Assert.Empty(Numbers(dt));
            adapter.FillLateWOCustomer(dt, customer, contractor);
            Assert.Equal(new[] { "closed-late" }, Numbers(dt));

            // reportsViewer's quantities report (type 4) of a contractor: its WHERE text with SQL Server dates.
            string where = string.Format(" ((TableWorkOrder.CustomerId = {0})OR({0}=0)) AND ((TableWorkOrder.ContractorId = {1})) And TableWorkOrder.RequestedDelivaryDate  Between {2} And {3}  AND Quantity > 0 ",
                0, contractor, Utils.FormatDateToSql(Today.AddDays(-11)), Utils.FormatDateToSql(Today));
            // The window from 11 days ago to today holds the three orders due 10 and 3 days back,
            // the cancelled one among them. The order due in 5 days is outside it. Sorting by
            // requested date puts open-late, due 3 days back, last.
            adapter.FillByWhere(dt, where, "OrganizationName, RequestedDelivaryDate", false);
            Assert.Equal(new[] { "cancelled", "closed-late", "open-late" }, Numbers(dt).OrderBy(n => n));
            Assert.Equal("open-late", Numbers(dt).Last());
        }

        [Fact]
        public void OrganizationAdapterFillsTheRelatedOrganizationsOfEachSide()
        {
            var adapter = new Reports.dsReportsLANVOVEXTableAdapters.TableOrganizationTableAdapter();
            var dt = new dsReportsLANVOVEX.TableOrganizationDataTable();
            adapter.FillContractorsDetailsForClient(dt, customer, 0);
            Assert.Equal(new[] { "Co " + tag }, Numbers(dt, "OrganizationName"));
            adapter.FillCustomersDetailsForContractor(dt, 0, contractor);
            Assert.Equal(new[] { "Cu " + tag }, Numbers(dt, "OrganizationName"));
            // An id with no relation to the contractor yields an empty table.
            adapter.FillCustomersDetailsForContractor(dt, customer + 1000000, contractor);
            Assert.Empty(Numbers(dt));
        }

        [Fact]
        public void LogAndCancelledAdaptersFill()
        {
            using (var db = new lqCyberioDataContext())
            {
                // Idx is given explicitly as one more than the current largest, so the inserts
                // take new keys.
                int idx = (db.logTbls.Max(l => (int?)l.Idx) ?? 0) + 1;
                db.logTbls.InsertOnSubmit(new logTbl { Idx = idx, Message = "err " + tag, isError = true, timeReceived = DateTime.Now });
                db.logTbls.InsertOnSubmit(new logTbl { Idx = idx + 1, Message = "info " + tag, isError = false, timeReceived = DateTime.Now });
                db.SubmitChanges();
            }
            var log = new dsReportsLANVOVEX.logTblDataTable();
            // The window from today to tomorrow with isError = 1 keeps the error message and drops
            // the info one.
            new Reports.dsReportsLANVOVEXTableAdapters.logTblTableAdapter().FillByWhere(log, string.Format(" (isError = 1) AND timeReceived Between {0} And {1} ",
                Utils.FormatDateToSql(Today), Utils.FormatDateToSql(Today.AddDays(1))), "");
            Assert.Contains("err " + tag, Numbers(log, "Message"));
            Assert.DoesNotContain("info " + tag, Numbers(log, "Message"));

            Order("cancelled", 8, -10, delivered: Cancelled);
            Order("open", 8, 10);
            var cancelled = new dsReportsLANVOVEX.TableCanceledWoDataTable();
            var adapter = new Reports.dsReportsLANVOVEXTableAdapters.TableCanceledWoTableAdapter();
            adapter.FillCanceledWorkOrders(cancelled, customer);
            Assert.Equal(new[] { "cancelled" }, Numbers(cancelled));
            adapter.FillCancelledWoContractor(cancelled, contractor);
            Assert.Equal("Cu " + tag, cancelled.Rows.Cast<DataRow>().Single()["OrganizationName"]);
        }

        [Fact]
        public void AdvancedAdaptersCountOnTimeDeliveryAndAverageDurationWithoutCancelledOrders()
        {
            Order("on-time", 1, -2, sent: 10, delivered: Today.AddDays(-4));
            Order("late", 1, -8, sent: 10, delivered: Today.AddDays(-2));
            Order("open-late", 1, -1);
            Order("cancelled", 1, -8, delivered: Cancelled);
            // reportsViewer's WHERE texts of reports 1001 and 1003.
            string otd = string.Format("  (dbo.TableWorkOrder.CustomerId  =  {0})  And ((ActualDelivaryDate <> '01/01/2099') OR (ActualDelivaryDate is NULL )) AND (dbo.TableWorkOrder.RequestedDelivaryDate is not null)  AND (Quantity > 0) ", customer);
            var contractors = new dsAdvancedRpt.TableOTDContractorsDataTable();
            new Reports.dsAdvancedRptTableAdapters.TableOTDContractorsTableAdapter().FillByWhere(contractors, otd, "");
            DataRow row = contractors.Rows.Cast<DataRow>().Single();
            // Cancelled orders are excluded, leaving three: one delivered by its date, one
            // delivered 6 days late, and one open past its date. That gives 1 on time, 2 late and
            // 1/3 = 33.3 percent.
            Assert.Equal(new object[] { "Co " + tag, 3L, 1m, 2m, 33.3m }, new[] { row["ContractorName"], row["WorkOrders"], row["OnTime"], row["Late"], row["OTDPercent"] });
            var customers = new dsAdvancedRpt.TableOTDCustomersDataTable();
            // The same WHERE text is turned to the contractor's side by swapping the column and
            // the id.
            new Reports.dsAdvancedRptTableAdapters.TableOTDCustomersTableAdapter().FillByWhere(customers, otd.Replace("CustomerId", "ContractorId").Replace(customer.ToString(), contractor.ToString()), "");
            Assert.Equal("Cu " + tag, customers.Rows[0]["CustomerName"]);

            var duration = new dsAdvancedRpt.TableAvgWoDurationDataTable();
            new Reports.dsAdvancedRptTableAdapters.TableAvgWoDurationTableAdapter().FillByWhere(duration,
                string.Format(" CustomerId = {0}  And (ActualDelivaryDate <> '01/01/2099')  And (ActualDelivaryDate is not null)  And (Quantity > 0)  ", customer), "", true);
            // Only the two delivered orders count: one sent 10 days ago and delivered 4 days ago
            // took 6 days, and the other delivered 2 days ago took 8, for an average of (6 + 8) /
            // 2 = 7.
            Assert.Equal(new object[] { "Co " + tag, 2L, 7m }, new[] { duration.Rows[0]["OrganizationName"], duration.Rows[0]["WorkOrders"], duration.Rows[0]["AvgDurationDays"] });
        }

        // reportsViewer as its popup is opened: ?userRole=..&repinfo=.. with the ReportInfo in the session.
        class Viewer : reportsViewer
        {
            public object Show(string userRole, ReportInfo info)
            {
                // The ReportInfo is put in the session under the key named by repinfo, which is
                // where Page_Init looks for it.
                WebContext.Start(query: "repinfo=key&userRole=" + userRole).Session["key"] = info;
                WebContext.Processed(this);
                CrystalReportViewer1 = new CrystalDecisions.Web.CrystalReportViewer();
                errLbl = new Label();
                Page_Init(this, EventArgs.Empty);
                // Returns the report's data source when Page_Init set one, and otherwise the error
                // label text, so a fact can tell which happened.
                return CrystalReportViewer1.ReportSource ?? errLbl.Text;
            }
        }

        [Fact]
        public void ViewerShowsTheContractorsReportForTheRoleItsCallersSend()
        {
            Order("cancelled", 8, -10, delivered: Cancelled);
            // "Contructor" is passed as it stands, matching the role value the viewer compares
            // against.
            var shown = new Viewer().Show("Contructor", new ReportInfo { ReportType = (int)ReportInfo.ReportTypes.CanceledOrders, OrganizationId = contractor });
            Assert.Equal(new[] { "cancelled" }, Numbers(Assert.IsType<dsReportsLANVOVEX.TableCanceledWoDataTable>(shown)));
        }

        [Fact]
        public void ViewerQuantitiesReportWithoutADateColumnListsEachSidesOrders()
        {
            Order("open", 5, 3);
            Assert.Contains("open", Numbers(Assert.IsAssignableFrom<DataTable>(new Viewer().Show("Contructor", new ReportInfo { ReportType = 4, OrganizationId = contractor }))));
            Assert.Contains("open", Numbers(Assert.IsAssignableFrom<DataTable>(new Viewer().Show("Client", new ReportInfo { ReportType = 4, OrganizationId = customer }))));
        }

        [Fact]
        public void ViewerAverageDurationFiltersByTheDateColumnOnlyWithSomethingToCompare()
        {
            Order("sent-10-days-ago", 1, -2, sent: 10, delivered: Today.AddDays(-4));
            Order("sent-3-days-ago", 1, -1, sent: 3, delivered: Today.AddDays(-1));
            Func<ReportInfo, object> workOrders = info =>
            {
                info.ReportType = 1003; info.OrganizationId = customer; info.DateColumn = "SendDate";
                return Assert.IsAssignableFrom<DataTable>(new Viewer().Show("Client", info)).Rows.Cast<DataRow>().Single()["WorkOrders"];
            };

            // With no dates and no expression, the date column adds no filter and both orders
            // count.
            Assert.Equal(2L, workOrders(new ReportInfo())); // a date column without dates or an expression: all
            // SendDate < five days ago keeps the order sent 10 days ago and drops the one sent 3
            // days ago.
            Assert.Equal(1L, workOrders(new ReportInfo { ExpressionText = "<", ExpressionValue = Today.AddDays(-5).ToString("yyyy-MM-dd") }));
        }

        class CanceledPage : LANVOVEX.Reports.DataReports.CanceledOrdersReport
        {
            /// <summary>
            /// The panels are created because Page_Load uses them before the sign-in check can
            /// redirect.
            /// </summary>
            public void Open() { DemoPanel = new Panel(); DirectionPanel = new Panel(); Page_Load(this, EventArgs.Empty); }
        }

        [Fact]
        public void CanceledOrdersReportSendsAVisitorWithoutASessionToSignIn()
        {
            var context = WebContext.Start("http://127.0.0.1:8080/Reports/DataReports/CanceledOrdersReport.aspx");
            var page = WebContext.Processed(new CanceledPage());
            // As in a request the site processes, the redirect ends it.
            typeof(System.Web.HttpContext).GetMethod("BeginTimeoutPossible", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(context, null);
            // The redirect ends the response with ThreadAbortException, which is reset so the
            // assertion on the redirect location can run.
            try { page.Open(); } catch (System.Threading.ThreadAbortException) { System.Threading.Thread.ResetAbort(); }
            Assert.Contains("/IXVALIN/Login.aspx?ReturnTo=", context.Response.RedirectLocation);
        }

        // The hub's open orders inventory as a signed-in user opens it (?userRole=..), then "Show report" for a partner or all (0): each partner's table of open orders.
        class OpenOrders : LANVOVEX.Reports.DataReports.OpenOrdersInventoryReport
        {
            class Tables : System.Web.UI.ITemplate
            {
                public void InstantiateIn(System.Web.UI.Control container) { container.Controls.Add(new GridView { ID = "ReportGridview" }); }
            }
            public string[] Show(int organizationId, string userRole, int partner)
            {
                // Role 30 and the organization id in the session act as the signed-in user.
                // userRole in the query decides which side the organization plays.
                var context = WebContext.Start(query: "userRole=" + userRole);
                context.Session["OrganizationId"] = organizationId;
                context.Session["RoleId"] = 30;
                WebContext.Processed(this);
                DirectionPanel = new Panel(); ddlOrgs = new DropDownList { DataValueField = "OrganizationId" };
                FullReportRepeater = new Repeater { ItemTemplate = new Tables() };
                FullReportRepeater.ItemDataBound += OnFullRepeaterItemDataBound;
                Page_Load(this, EventArgs.Empty);
                // The partner is chosen after Page_Load, which fills ddlOrgs, so the load does not
                // overwrite the choice. "0" means all partners.
                ddlOrgs.SelectedValue = partner.ToString();
                GenerateReport(this, EventArgs.Empty);
                // Each repeater item holds one partner's table. Each row becomes "partner
                // name:work order number" in repeater order.
                return FullReportRepeater.Items.Cast<RepeaterItem>().Select(i => ((DataTable)((GridView)i.FindControl("ReportGridview")).DataSource))
                    .SelectMany(t => Numbers(t).Select(n => t.Rows[0]["OrganizationName"] + ":" + n)).ToArray();
            }
        }

        [Fact]
        public void OpenOrdersInventoryListsEachPartnersOpenOrdersOnly()
        {
            Order("open", 5, 3);
            Order("delivered", 5, -3, delivered: Today);
            Order("cancelled", 5, 3, delivered: Cancelled);
            int other;
            using (var db = new lqCyberioDataContext())
            {
                var co = new TableOrganization { OrganizationName = "Co2 " + tag, IsClient = false, IsContractor = true };
                db.TableOrganizations.InsertOnSubmit(co);
                db.SubmitChanges();
                other = co.OrganizationId;
                db.TableOrganizationRelations.InsertOnSubmit(new TableOrganizationRelation { CustomerId = customer, ContractorId = other });
                // The second contractor's order has no dates at all and still counts as open.
                db.TableWorkOrders.InsertOnSubmit(new TableWorkOrder { CustomerId = customer, ContractorId = other, CustomerWorkOrderNumber = "other", Quantity = 7, Project = "" });
                db.SubmitChanges();
            }

            Assert.Equal(new[] { "Co " + tag + ":open", "Co2 " + tag + ":other" }, new OpenOrders().Show(customer, "Client", 0));
            Assert.Equal(new[] { "Co2 " + tag + ":other" }, new OpenOrders().Show(customer, "Client", other));
            // From the contractor side only the pair's customer is listed, and its delivered and
            // cancelled orders are left out.
            Assert.Equal(new[] { "Cu " + tag + ":open" }, new OpenOrders().Show(contractor, "Contructor", 0));
        }

        // The report list as a customer posts it: a viewer type, all partners, a date column and the from/till dates; the ReportInfo it hands to the popup.
        class Params : reportsParams
        {
            public ReportInfo Submit(string type, string column, string from, string till)
            {
                WebContext.Processed(this);
                // Each list holds just the one value to submit, so it is the selected value.
                ddlReports = new DropDownList(); ddlReports.Items.Add(type);
                ddlOrgs = new DropDownList(); ddlOrgs.Items.Add("0");
                columnListDdl = new DropDownList(); columnListDdl.Items.Add(column);
                txtFromDate = new LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox { Text = from };
                txtToDate = new LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox { Text = till };
                btnSubmit_OnClick(this, EventArgs.Empty);
                // Single fails unless exactly one ReportInfo was put in the session.
                return Session.Keys.Cast<string>().Select(k => Session[k]).OfType<ReportInfo>().Single();
            }
            /// <summary>
            /// Reports whether the handler registered the startup script that opens the viewer
            /// popup.
            /// </summary>
            public bool Opened { get { return ClientScript.IsStartupScriptRegistered(GetType(), "myScript"); } }
        }

        [Fact]
        public void ReportListOpensTheViewerWhenOpenedWithoutAUserRole()
        {
            WebContext.Start().Session["OrganizationId"] = contractor;
            var list = new Params();
            // The chosen organization list says "0", yet the ReportInfo carries the session's
            // organization.
            Assert.Equal(contractor, list.Submit("6", "SendDate", "", "").OrganizationId);
            Assert.True(list.Opened);
        }

        [Fact]
        public void ViewerTypes1004To1006ShowTheOrdersOfTheChosenDates()
        {
            Order("delivered", 10, -20, sent: 40, delivered: Today.AddDays(-5));
            Order("open", 20, 5, sent: 3);
            string from = Today.AddDays(-50).ToString("dd/MM/yyyy"), till = Today.ToString("dd/MM/yyyy");
            Func<string, string, DataTable> show = (type, column) =>
            {
                var context = WebContext.Start(query: "userRole=Client");
                context.Session["OrganizationId"] = customer;
                // A user id is set because the handler reads the dates in that user's date format.
                context.Session["UserId"] = 1; // the signed-in user's date format reads the dates
                return Assert.IsAssignableFrom<DataTable>(new Viewer().Show("Client", new Params().Submit(type, column, from, till)));
            };

            var perMonth = show("1004", "SendDate");
            // Counts the calendar months from one day to another inclusive. For month 3 to month 4
            // of the same year it gives 4 − 3 + 0 + 1 = 2.
            Func<int, int, int> months = (first, last) => Today.AddDays(last).Month - Today.AddDays(first).Month + 12 * (Today.AddDays(last).Year - Today.AddDays(first).Year) + 1;
            // Report 1004 repeats each order's quantity in every month from its send to its
            // delivery, or to today while still open. The sum is the quantity times that month
            // count.
            Assert.Equal(10m * months(-40, -5) + 20m * months(-3, 0), perMonth.Rows.Cast<DataRow>().Sum(r => (decimal)r["SumOfQuantity"])); // each month from its send to its delivery
            Assert.Equal(new[] { "delivered", "open" }, Numbers(show("1005", "RequestedDelivaryDate"), "WorkOrderNumber").OrderBy(n => n));
            var delivered = show("1006", "RequestedDelivaryDate");
            // One row for each day from 50 days ago to today inclusive gives 51 rows. The last
            // row, today's, carries the quantity 10.
            Assert.Equal(51, delivered.Rows.Count);
            Assert.Equal(10m, delivered.Rows[50]["QuantityBase"]);
        }

        [Fact]
        public void OtdYieldReportCountsTheDisqualifiedQuantityAgainstTheYield()
        {
            Order("on-time", 30, -5, delivered: Today.AddDays(-6));
            int part = Order("disqualified", 10, -5, delivered: Cancelled);
            using (var db = new lqCyberioDataContext())
                db.ExecuteCommand("UPDATE TableWorkOrder SET originalWOForDisqualify = {0} WHERE WorkOrderId = {0}", part);
            var source = new System.Web.UI.WebControls.SqlDataSource { ProviderName = "LANVOVEX.SqlClient", SelectCommand = "OtdYieldReport",
                SelectCommandType = System.Web.UI.WebControls.SqlDataSourceCommandType.StoredProcedure,
                ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString };
            source.SelectParameters.Add("OrganizationId", customer.ToString());
            source.SelectParameters.Add("IsClient", "1");
            source.SelectParameters.Add("Product", "All products");
            var row = ((DataView)source.Select(System.Web.UI.DataSourceSelectArguments.Empty)).Cast<DataRowView>().Single();

            // One order was delivered on time, so OTD is 100.0. The disqualified 10 counts against
            // the delivered 30, giving a yield of 30 / (30 + 10) = 75.0.
            Assert.Equal("1/100.0/75.0", row["DeliveredOrders"] + "/" + row["OTDPercent"] + "/" + row["YieldPercent"]);
        }
    }
}
