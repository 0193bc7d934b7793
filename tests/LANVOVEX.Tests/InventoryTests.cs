/*
 * Exercises the inventory page's handlers outside a real browser. InventoryPage is a subclass of
 * the page that opens a fake request, stores a fresh customer, contractor and user in the
 * database, and builds the controls its handlers touch. Each test then stores work orders, focuses
 * one in the grid, fills the edit form or hidden fields, and calls a handler through a thin public
 * wrapper. The results are checked in the grid, the event args, the labels, the session or the
 * stored rows. Inventory1Page does the same for the server-mode page's selecting handler, after
 * InventoryPage.Open has started the request.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Data.Linq;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.Data;
using LANVOVEX.Dal;
using Xunit;

namespace LANVOVEX.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each fact, and every InventoryPage stores its own
    /// organizations and user. Rows from one test therefore stay out of another's customer-filtered
    /// queries.
    /// </summary>
    public class InventoryTests
    {
        // The inventory page (Public/Logic/WorkflowX_2) with the controls its handlers use, signed in as a customer with one contractor.
        class InventoryPage : LANVOVEX.IXVALIN.Inventory
        {
            /// <summary>
            /// Ids of the rows the constructor stored. Customer is also the session's
            /// OrganizationId, so the page treats it as the signed-in organization.
            /// </summary>
            public int Customer, Contractor, User;

            // The request comes before the page, as on the site (a page made outside a request reads another configuration).
            public static InventoryPage Open(string query = "IsClient=1")
            {
                // Sets up HttpContext.Current with a session before the page object exists. The
                // constructor reads that context at once.
                WebContext.Start("http://127.0.0.1:8080/IXVALIN/Inventory.aspx", query);
                // The constructor is private, so Open is the only way to get a page, and every
                // page has a request.
                return new InventoryPage();
            }

            /// <summary>
            /// The order matters: HttpContext and WebContext.Processed come first, then the stored
            /// rows, then the session values that need their ids, and last the controls.
            /// </summary>
            InventoryPage()
            {
                var context = HttpContext.Current;
                WebContext.Processed(this);
                using (var db = new lqCyberioDataContext())
                {
                    // The pair of organizations is stored first so that their generated ids exist
                    // before the relation row and the user refer to them.
                    var customer = new TableOrganization { OrganizationName = "Inventory customer", IsClient = true, IsContractor = false };
                    var contractor = new TableOrganization { OrganizationName = "Inventory contractor", IsClient = false, IsContractor = true };
                    db.TableOrganizations.InsertAllOnSubmit(new[] { customer, contractor });
                    db.SubmitChanges();
                    db.TableOrganizationRelations.InsertOnSubmit(new TableOrganizationRelation { CustomerId = customer.OrganizationId, ContractorId = contractor.OrganizationId });
                    // The random user name keeps repeated runs from clashing. DefaultLinesinGrid 7
                    // and Culture "he" are what the first test reads back as the pager size and
                    // right-to-left layout.
                    var user = new TableUser { UserName = "inv" + Guid.NewGuid().ToString("N"), OrganiztionId = customer.OrganizationId, RollId = 60, DefaultLinesinGrid = 7, Culture = "he" };
                    db.TableUsers.InsertOnSubmit(user);
                    db.SubmitChanges();
                    Customer = customer.OrganizationId; Contractor = contractor.OrganizationId; User = user.UserId;
                }
                context.Session["UserId"] = User;
                context.Session["OrganizationId"] = Customer;
                context.Session["RoleId"] = 60;
                context.Session["Culture"] = "he";
                // Set on top of the session values because the page's load reads
                // SessParam.IsClient. The first test still finds it true after Page_Load with
                // IsClient=1.
                SessParam.IsClient = true;
                // Only the columns the handlers and assertions name are added. KeyFieldName lets
                // GetRowValues and the row-key lookups resolve WorkOrderId.
                InventoryGrid = new ASPxGridView { ID = "InventoryGrid", KeyFieldName = "WorkOrderId" };
                foreach (string field in new[] { "ContractorOrganizationName", "CustomerOrganizationName", "Quantity" })
                    InventoryGrid.Columns.Add(new GridViewDataTextColumn { FieldName = field });
                // OpenQuantity is unbound. Its values come from the page's own
                // CustomUnboundColumnData handler, hooked on the next line, so the open quantity
                // test sees the page's arithmetic.
                InventoryGrid.Columns.Add(new GridViewDataTextColumn { FieldName = "OpenQuantity", UnboundType = DevExpress.Data.UnboundColumnType.Decimal });
                InventoryGrid.CustomUnboundColumnData += InventoryGrid_CustomUnboundColumnData;
                // GridViewID ties the exporter to the grid by its ID, which is why the grid is
                // added to Controls next to it.
                gridExport = new DevExpress.Web.ASPxGridView.Export.ASPxGridViewExporter { ID = "gridExport", GridViewID = "InventoryGrid" };
                Controls.Add(InventoryGrid);
                Controls.Add(gridExport);
                // The remaining controls are created only so that handlers reading or writing them
                // do not meet nulls. Most keep their default state.
                InventoryDataSource = new LANVOVEX.WebControls.LinqDataSource();
                InventorySQLDataSource = new SqlDataSource();
                DeleteReasonsDataSource = new SqlDataSource();
                DeleteSelectedButton = new Button(); MarkSelectedDebate = new Button();
                SpliterPanelNew = new DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel();
                SpliterTextBox = new ASPxTextBox(); ErrorMessageLabel = new ASPxLabel(); TMPMessageLabel = new Label();
                ToRemoveArrayHiddenField = new HiddenField(); ToggleDebateArrayHiddenField = new HiddenField();
                DisqualifyWOId = new HiddenField(); QuantityHF = new HiddenField(); DisqualifyQtyTextBox = new TextBox();
                DisqualifyMessageLabel = new Label(); QtyLabel = new Label(); PostDisqualifyMessage = new Label(); DisqualifyPanel = new Panel();
                // The template gives each repeater item the ReasonCheckBox and ReasonIdHiddenField
                // that the disqualify handler looks up by ID.
                DeleteReasonsRepeater = new Repeater { ItemTemplate = new ReasonTemplate() };
            }

            /// <summary>
            /// Stores a work order of the page's pair and returns its generated id. The quantity
            /// also forms both work order numbers, so Order(30) gives "W30" and "K30". The send
            /// date defaults to today.
            /// </summary>
            public int Order(decimal quantity, DateTime? send = null)
            {
                using (var db = new lqCyberioDataContext())
                {
                    var wo = new TableWorkOrder { CustomerId = Customer, ContractorId = Contractor, CustomerWorkOrderNumber = "W" + quantity, ContractorWorkOrderNumber = "K" + quantity, CustomerCatalougeCode = "CC", ContractorCatalogueCode = "KC", Quantity = quantity, originalQuantity = quantity, SendDate = send ?? DateTime.Today, Project = "" };
                    db.TableWorkOrders.InsertOnSubmit(wo);
                    db.SubmitChanges();
                    return wo.WorkOrderId;
                }
            }

            // The grid's rows are the customer's work orders; the focused row is the given order's.
            public void Focus(int workOrderId)
            {
                // The view is ordered by id to give a fixed row order. FindIndex returns -1 when
                // the order is not the customer's, which leaves no focused row.
                var rows = new lqCyberioDataContext().WorkOrdersViews.Where(w => w.CustomerId == Customer).OrderBy(w => w.WorkOrderId).ToList();
                InventoryGrid.DataSource = rows;
                InventoryGrid.DataBind();
                // Handlers that act on "the focused row" read this index, so Focus must run before
                // EditForm, Split or Disqualify.
                InventoryGrid.FocusedRowIndex = rows.FindIndex(w => w.WorkOrderId == workOrderId);
            }

            // The edit form of the focused row (a new row when there is none), as the grid instantiates it.
            public InventoryEditForm EditForm()
            {
                var form = new InventoryEditForm();
                var container = new GridViewEditFormTemplateContainer();
                // With no focused row the container keeps no data item, and the form comes out
                // empty as for a new row.
                if (InventoryGrid.FocusedRowIndex >= 0)
                    typeof(GridViewBaseRowTemplateContainer).GetProperty("DataItem").SetValue(container, new lqCyberioDataContext().WorkOrdersViews.Single(w => w.WorkOrderId == (int)InventoryGrid.GetRowValues(InventoryGrid.FocusedRowIndex, "WorkOrderId")), null);
                form.InstantiateIn(container);
                // The grid's EditForm template is replaced so that the insert and update handlers
                // find this form instance and the values typed into its editors.
                InventoryGrid.Templates.EditForm = form;
                return form;
            }

            public void Load() { Page_Load(this, EventArgs.Empty); }
            public void Insert(ASPxDataInsertingEventArgs e) { InventoryGrid_RowInserting(InventoryGrid, e); }
            public void Update(ASPxDataUpdatingEventArgs e) { InventoryGrid_RowUpdating(InventoryGrid, e); }
            /// <summary>
            /// The split amount is typed as text, as a user would enter it. The handler parses it
            /// and checks it against the focused order's quantity.
            /// </summary>
            public void Split(string quantity) { SpliterTextBox.Text = quantity; SpliterUpdateButton_Click(this, EventArgs.Empty); }
            public void Disqualify(string quantity, params int[] reasons)
            {
                // Runs the disqualify button's callback for the focused row first. This fills
                // QtyLabel with the work order details and prepares the hidden fields the
                // disqualify handler reads.
                InventoryGrid_CustomButtonCallback(InventoryGrid, new ASPxGridViewCustomButtonCallbackEventArgs("DisqualificationButton", InventoryGrid.FocusedRowIndex));
                // Binds the three reason ids 1, 2 and 3, then ticks those passed in. For
                // Disqualify("4", 1, 3), items 1 and 3 are checked and 2 is not.
                DeleteReasonsRepeater.DataSource = new[] { 1, 2, 3 };
                DeleteReasonsRepeater.DataBind();
                foreach (RepeaterItem item in DeleteReasonsRepeater.Items)
                    ((CheckBox)item.FindControl("ReasonCheckBox")).Checked = reasons.Contains((int)item.DataItem);
                DisqualifyQtyTextBox.Text = quantity;
                DisqualifyWorkOrder(this, EventArgs.Empty);
            }
            /// <summary>
            /// ids is a comma-separated list of work order ids, for example "12,13", as the page
            /// gathers them into the hidden field.
            /// </summary>
            public void Delete(string ids) { ToRemoveArrayHiddenField.Value = ids; RemoveSelectedPaka(this, EventArgs.Empty); }
            public void ToggleDebate(string ids) { ToggleDebateArrayHiddenField.Value = ids; MarkSelectedAsDebate(this, EventArgs.Empty); }
            public bool Marked(int workOrderId) { return IsRowMarked(workOrderId); }
            public void Export() { btnCsvExport_Click(this, EventArgs.Empty); }
            public void ShowDistributions(ASPxGridView detail) { DistributionGridView_BeforePerformDataSelect(detail, EventArgs.Empty); }
            public string Error { get { return ErrorMessageLabel.Text; } }
            public Label Message { get { return TMPMessageLabel; } }
            public Label DisqualifyMessage { get { return DisqualifyMessageLabel; } }
            public Label Details { get { return QtyLabel; } }
            public ASPxGridView Grid { get { return InventoryGrid; } }
            public System.Web.UI.WebControls.LinqDataSource Source { get { return InventoryDataSource; } }
        }

        // DeleteReasonsRepeater's item: a reason's check box and its id.
        class ReasonTemplate : ITemplate
        {
            public void InstantiateIn(Control container)
            {
                var id = new HiddenField { ID = "ReasonIdHiddenField" };
                // The id is filled at data binding from the item's data item, so DataBind on the
                // repeater sets both the value and, through Disqualify, the check state.
                id.DataBinding += (s, e) => id.Value = DataBinder.GetDataItem(container).ToString();
                container.Controls.Add(new CheckBox { ID = "ReasonCheckBox" });
                container.Controls.Add(id);
            }
        }

        /// <summary>
        /// Reads the row with a fresh data context so that values written by the handlers are seen,
        /// not cached entities.
        /// </summary>
        static TableWorkOrder Stored(int workOrderId)
        {
            return new lqCyberioDataContext().TableWorkOrders.Single(w => w.WorkOrderId == workOrderId);
        }

        [Fact]
        public void ACustomerSeesItsOrdersWithTheContractorColumnRightToLeftAndItsPageSize()
        {
            var page = InventoryPage.Open("doPostBack=1&IsClient=1"); // doPostBack: no referrer to keep (a test request has no server variables)
            page.Load();

            Assert.True(SessParam.IsClient);
            Assert.True(page.Grid.Columns["ContractorOrganizationName"].Visible);
            Assert.False(page.Grid.Columns["CustomerOrganizationName"].Visible);
            Assert.Equal(DevExpress.Utils.DefaultBoolean.True, page.Grid.RightToLeft);
            Assert.Equal(7, page.Grid.SettingsPager.PageSize);
            // The data source's Where text filters by the signed-in organization as customer.
            Assert.Contains("(CustomerId == " + page.Customer + ")", page.Source.Where);
        }

        [Fact]
        public void AContractorSeesTheCustomerColumnAndOnlyTheChosenCustomer()
        {
            // Without IsClient the signed-in organization is the contractor. The ClientID query
            // value 77 chooses which customer's orders are shown.
            var page = InventoryPage.Open("doPostBack=1&ClientID=77");
            page.Load();

            Assert.False(SessParam.IsClient);
            Assert.True(page.Grid.Columns["CustomerOrganizationName"].Visible);
            // The session organization, page.Customer, appears here as ContractorId because in
            // this mode it plays the contractor.
            Assert.Contains("(CustomerId == 77) && (ContractorId == " + page.Customer + ")", page.Source.Where);
        }

        [Fact]
        public void AddingAnOrderSetsTheCustomerAndContractorAndRefusesAMissingNumber()
        {
            var page = InventoryPage.Open();
            InventoryEditForm form = page.EditForm();
            ((ASPxComboBox)form.mEditFormDictionary["ContractorIdComboBox"].mControl).Text = page.Contractor.ToString();
            ((ASPxTextBox)form.mEditFormDictionary["QuantityTextBox"].mControl).Text = "12";
            // The customer work order number is still empty, so the handler cancels the insert and
            // sets an error starting "Missing ".
            var missing = new ASPxDataInsertingEventArgs();
            page.Insert(missing);
            Assert.True(missing.Cancel);
            Assert.StartsWith("Missing ", SessParam.EditFormErrorMessage);

            ((ASPxTextBox)form.mEditFormDictionary["ClientWorkOrderNumberTextBox"].mControl).Text = "CW-1";
            var e = new ASPxDataInsertingEventArgs();
            page.Insert(e);
            Assert.False(e.Cancel);
            // CustomerId comes from the session as text, while ContractorId is the combo box value
            // converted to an int. The handler also stamps UpdateBy with the session user.
            Assert.Equal(page.Customer.ToString(), e.NewValues["CustomerId"]);
            Assert.Equal(page.Contractor, e.NewValues["ContractorId"]);
            Assert.Equal("CW-1", e.NewValues["CustomerWorkOrderNumber"]);
            Assert.Equal(page.User, e.NewValues["UpdateBy"]);
        }

        [Fact]
        public void ADeliveryDateBeforeTheSendDateIsRefusedWithTheProceduresMessageAndALaterOneAccepted()
        {
            var page = InventoryPage.Open();
            // The stored send date is the bound against which the requested delivery date is
            // checked.
            int id = page.Order(10, new DateTime(2026, 6, 10));
            page.Focus(id);
            InventoryEditForm form = page.EditForm();
            var requested = (ASPxDateEdit)form.mEditFormDictionary["RequestedDelivaryDateDateEdit"].mControl;

            requested.Date = new DateTime(2026, 6, 1);
            var refused = new ASPxDataUpdatingEventArgs();
            refused.Keys["WorkOrderId"] = id;
            page.Update(refused);
            Assert.True(refused.Cancel);
            Assert.Equal("Requested delivery date is before the send date", SessParam.EditFormErrorMessage);

            requested.Date = new DateTime(2026, 6, 20);
            var accepted = new ASPxDataUpdatingEventArgs();
            accepted.Keys["WorkOrderId"] = id;
            page.Update(accepted);
            Assert.False(accepted.Cancel);
            // A successful update clears the edit form error left by the refused one.
            Assert.Equal("", SessParam.EditFormErrorMessage);
            Assert.Equal(new DateTime(2026, 6, 20), accepted.NewValues["RequestedDelivaryDate"]);
        }

        [Fact]
        public void SendingLessThanTheQuantityMakesADistributionAndLowersTheOrderOnceTheDatesPass()
        {
            var page = InventoryPage.Open();
            // Worked case: 50 ordered and 20 sent leaves 30 on the order. A new distribution order
            // of 20 takes the actual delivery date, and the original's actual delivery date is
            // cleared.
            int id = page.Order(50);
            page.Focus(id);
            InventoryEditForm form = page.EditForm();
            ((ASPxTextBox)form.mEditFormDictionary["SentQuantityTextBox"].mControl).Text = "20";
            ((ASPxDateEdit)form.mEditFormDictionary["ActualDelivaryDateDateEdit"].mControl).Date = DateTime.Today;
            var requested = (ASPxDateEdit)form.mEditFormDictionary["RequestedDelivaryDateDateEdit"].mControl;
            requested.Date = DateTime.Today.AddDays(-1); // before the send date
            var refused = new ASPxDataUpdatingEventArgs();
            refused.Keys["WorkOrderId"] = id;
            page.Update(refused);
            Assert.True(refused.Cancel);
            // The refused update made no distribution, so the date check runs before any rows are
            // written.
            Assert.Empty(new lqCyberioDataContext().TableWorkOrders.Where(w => w.originalWoForDist == id));

            requested.Date = DateTime.Today.AddDays(5);
            var e = new ASPxDataUpdatingEventArgs();
            e.Keys["WorkOrderId"] = id;
            page.Update(e);

            Assert.Equal(30m, e.NewValues["Quantity"]);
            Assert.Null(e.NewValues["ActualDelivaryDate"]);
            var dist = new lqCyberioDataContext().TableWorkOrders.Single(w => w.originalWoForDist == id);
            Assert.Equal(20m, dist.Quantity);
            Assert.Equal(DateTime.Today, dist.ActualDelivaryDate);
        }

        [Fact]
        public void TheOpenQuantityColumnSubtractsTheDeliveredDistributions()
        {
            var page = InventoryPage.Open();
            int id = page.Order(50);
            // A delivered distribution of 15 against 50 leaves an open quantity of 50 − 15 = 35 in
            // the unbound column.
            LANVOVEX.Bll.clsWorkOrder.CreateDist(id, 15, DateTime.Today, null);
            page.Focus(id);

            Assert.Equal(35m, page.Grid.GetRowValues(page.Grid.FocusedRowIndex, "OpenQuantity"));
        }

        [Fact]
        public void SplittingTheFocusedOrderMovesTheQuantityToANewOrderAndATooLargeOneIsRefused()
        {
            var page = InventoryPage.Open();
            int id = page.Order(40);
            page.Focus(id);
            // 40 split by 15 leaves 25 on the focused order and stores a new order of 15 for the
            // same customer.
            page.Split("15");

            Assert.Equal(25m, Stored(id).Quantity);
            Assert.Equal(15m, new lqCyberioDataContext().TableWorkOrders.Single(w => w.CustomerId == page.Customer && w.WorkOrderId != id).Quantity);
            // 99 is more than the 25 now left, so the split is refused with the error label and
            // nothing changes.
            page.Split("99");
            Assert.Equal("Split amount is larger then quantity", page.Error);
        }

        [Fact]
        public void DisqualifyingPartOfAnOrderSplitsItOffAsDeletedAndTheWholeOfItDeletesItWithTheTickedReasons()
        {
            var page = InventoryPage.Open();
            int id = page.Order(30);
            using (var rename = new lqCyberioDataContext())
                rename.ExecuteCommand("UPDATE TableWorkOrder SET CustomerWorkOrderNumber = {0} WHERE WorkOrderId = {1}", "R&D <30>", id);
            page.Focus(id);
            // With no reason ticked the disqualification is refused: the translated error is shown
            // and no split-off row is stored.
            page.Disqualify("4");
            Assert.StartsWith("Work order details: R&amp;D &lt;30&gt; K30 ", page.Details.Text);
            Assert.Equal(Dictionary.Translate("Inventory.DisqualifyErrorText"), page.DisqualifyMessage.Text);
            Assert.Null(new lqCyberioDataContext().TableWorkOrders.SingleOrDefault(w => w.originalWOForDisqualify == id));

            // Disqualifying 4 of 30 with reasons 1 and 3 splits off a row of 4 marked with the
            // cancelled date. The original keeps 30 − 4 = 26, and the reasons are stored against
            // the new row.
            page.Disqualify("4", 1, 3);
            var db = new lqCyberioDataContext();
            var off = db.TableWorkOrders.Single(w => w.originalWOForDisqualify == id);
            Assert.Equal(4m, off.Quantity);
            Assert.Equal(new DateTime(2099, 1, 1), off.ActualDelivaryDate);
            Assert.Equal(26m, Stored(id).Quantity);
            Assert.Equal(new[] { 1, 3 }, db.ExecuteQuery<int>("SELECT CancelReason FROM TableWorkOrderCancelReasons WHERE WorkOrderId = {0} ORDER BY CancelReason", off.WorkOrderId).ToArray());

            page.Focus(id);
            // Disqualifying the whole remaining 26 marks the original itself as cancelled, and its
            // reason goes on the original's id rather than on a new row.
            page.Disqualify("26", 2);
            Assert.Equal(new DateTime(2099, 1, 1), Stored(id).ActualDelivaryDate);
            Assert.Equal(new[] { 2 }, db.ExecuteQuery<int>("SELECT CancelReason FROM TableWorkOrderCancelReasons WHERE WorkOrderId = {0}", id).ToArray());
        }

        [Fact]
        public void DeletingTheGatheredOrdersMarksThemDeleted()
        {
            var page = InventoryPage.Open();
            int first = page.Order(1), second = page.Order(2), kept = page.Order(3);
            // Only the two listed ids are marked. The third order keeps a null actual delivery
            // date.
            page.Delete(first + "," + second);

            Assert.Equal(new DateTime(2099, 1, 1), Stored(first).ActualDelivaryDate);
            Assert.Equal(new DateTime(2099, 1, 1), Stored(second).ActualDelivaryDate);
            Assert.Null(Stored(kept).ActualDelivaryDate);
            Assert.Equal(page.User, Stored(first).UpdateBy);
            Assert.Contains("OrderId " + second + " deleted successfully", page.Message.Text);
        }

        [Fact]
        public void ToggleDebateFlipsTheFlagOfTheGatheredOrders()
        {
            var page = InventoryPage.Open();
            int id = page.Order(5);
            page.ToggleDebate(id.ToString());
            Assert.True(Stored(id).debate);
            // A second toggle sets the flag back, so the handler inverts the stored value rather
            // than setting it.
            page.ToggleDebate(id.ToString());
            Assert.False(Stored(id).debate);
        }

        [Fact]
        public void TheDetailGridShowsTheDistributionsOfItsMasterRow()
        {
            var page = InventoryPage.Open();
            var container = new GridViewDetailRowTemplateContainer();
            // KeyValue is set through reflection so that the container carries a master key as the
            // grid would. The handler reads it from the detail grid's naming container.
            typeof(GridViewBaseRowTemplateContainer).GetProperty("KeyValue").SetValue(container, 123, null);
            var detail = new ASPxGridView();
            container.Controls.Add(detail);
            page.ShowDistributions(detail);

            // The master row's key is handed on through the session, where the detail's data
            // source can read it.
            Assert.Equal(123, HttpContext.Current.Session["MasterWorkWorderID"]);
        }

        [Fact]
        public void OnlyTheRowsTheUserMarkedAreMarked()
        {
            var page = InventoryPage.Open();
            int marked = page.Order(1), other = page.Order(2);
            using (var db = new lqCyberioDataContext())
            {
                // Markings are per user and work order. Only the pair stored here makes
                // IsRowMarked true.
                db.TableUserWorkOrderMarkings.InsertOnSubmit(new TableUserWorkOrderMarking { UserId = page.User, WorkOrderId = marked });
                db.SubmitChanges();
            }
            Assert.True(page.Marked(marked));
            Assert.False(page.Marked(other));
        }

        [Fact]
        public void TheCsvExportHoldsTheGridsRows()
        {
            var page = InventoryPage.Open();
            int id = page.Order(42);
            page.Focus(id);
            // The export writes the response and ends it, which raises ThreadAbortException.
            // ResetAbort lets the test thread go on to the assertion.
            try { page.Export(); } catch (System.Threading.ThreadAbortException) { System.Threading.Thread.ResetAbort(); }

            Assert.Equal("text/csv", HttpContext.Current.Response.ContentType);
        }

        [Fact]
        public void TheServerModeQueryRunsAfterTheSelectingHandler()
        {
            // Open sets up the request and session with the new customer. Without it the
            // server-mode page would have no signed-in organization to filter by.
            var page = InventoryPage.Open();
            int id = page.Order(8);
            var inventory1 = new Inventory1Page();
            var e = new LinqServerModeDataSourceSelectEventArgs();
            inventory1.Select(e);

            Assert.Equal("WorkOrderId", e.KeyExpression);
            // The new customer has exactly one order, so the queryable source must return just
            // that id.
            Assert.Equal(new[] { id }, e.QueryableSource.Cast<WorkOrdersView>().Select(w => w.WorkOrderId).ToArray());
        }

        class Inventory1Page : LANVOVEX.IXVALIN.Inventory1
        {
            public Inventory1Page()
            {
                // Only the grid is created, as the selecting handler is the only member called.
                WebContext.Processed(this);
                InventoryGrid = new ASPxGridView();
            }
            public void Select(LinqServerModeDataSourceSelectEventArgs e) { InventoryDataSourceServerSelecting(this, e); }
        }
    }
}
