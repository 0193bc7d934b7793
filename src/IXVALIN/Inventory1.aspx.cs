/*
 * Shows the current organization's work orders in a grid and lets the user edit, add, split,
 * disqualify, delete, mark and export them. Page_Load reads from the query string whether the user
 * acts as client or contractor and stores it in SessParam. On first load it also sets columns,
 * paging and button visibility, and on every request it rebuilds the data-source filters. The
 * insert and update handlers copy values from the InventoryEditForm control dictionary into the
 * grid event's new values. An update that lowers the sent quantity stores a deferred split in
 * createDist, which runs only after the CheckDatesOnUpdate stored procedure accepts the new dates.
 * Delete, debate toggle and disqualify go through stored procedures or clsWorkOrder and then
 * rebind the grid, and the focused-row helpers read grid values with typed fallbacks.
 */
namespace LANVOVEX.IXVALIN
{
    using System;
    using System.Collections.Generic;
    using System.Web.UI;
    using DevExpress.Data.Linq;
    using DevExpress.Web.Data;
    using DevExpress.Web.ASPxGridView;
    using DevExpress.Web.ASPxGridView.Export;
    using DevExpress.Web.ASPxLoadingPanel;
    using DevExpress.Web.ASPxRoundPanel;
    using DevExpress.Web.ASPxPanel;
    using System.Web.UI.WebControls;
    using DevExpress.Web.ASPxEditors;
    using LANVOVEX.Dal;
    using System.Linq;
    using System.Web;
    using LANVOVEX.Bll;
    using System.Drawing;

    public partial class Inventory1 : LANVOVEX.Bll.BasePage
    {

        /// <summary>
        /// Kept in ViewState so the translated title from the first request can be put back on
        /// every postback without calling Dictionary.Translate again.
        /// </summary>
        private string InitTitle { get { return (string)ViewState["InitTitle"]; } set { ViewState["InitTitle"] = value; } }
        /// <summary>
        /// Set only by UpdateQuantity during the current request and read in
        /// InventoryGrid_RowUpdating. Because it is an instance field and each request gets a new
        /// page object, it is null unless a quantity decrease was seen in this same request.
        /// </summary>
        private Action createDist; // the partial delivery, made once the dates are checked

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Paired with the EndLoad entry at the end of the method, so the two log lines bracket
            // the time spent in Page_Load.
            Log.WriteInfo("Load: " + Inventory1.FormattedNow());

            // The title is translated once, on the first request. On postbacks the stored value is
            // assigned back to Title.
            if (!IsPostBack)
                InitTitle = Dictionary.Translate("Master.Title");
            else
                Title = InitTitle;

            // The return address is recorded only on a fresh visit, not when the page is reopened
            // with a doPostBack query parameter. When the browser sent no referer header, the
            // page's own URL is used instead.
            if (!IsPostBack && Request.QueryString["doPostBack"] == null)
            {
                // סימון דף האחרון לשם חזרה
                if (Request.ServerVariables["HTTP_REFERER"] != null)
                    ViewState["Referer"] = Request.ServerVariables["HTTP_REFERER"];
                else
                    ViewState["Referer"] = Request.Url.ToString();

                // A fresh visit starts with the split panel hidden and the grid enabled, and with
                // no error text.
                ShowSpliter(false);
                SetErrorMessage("");
            }

            // בדיקת לקוח
            if (!IsPostBack)
            {
                // Both ids are cleared first because SetClient fills one of them only when a query
                // parameter is present. Without this, an id from an earlier visit in the same
                // session would stay in place and narrow the data-source filter.
                SessParam.CustomerId = SessParam.ContractorID = "";
                SetClient();

                // סינון לפי ספק או לקוח
                if (SessParam.IsClient)
                {
                    // A client sees the contractor's organization name and a contractor sees the
                    // customer's, so the counterparty is always the visible column.
                    InventoryGrid.Columns["ContractorOrganizationName"].Visible = true;
                    InventoryGrid.Columns["CustomerOrganizationName"].Visible = false;
                }
                else
                {
                    InventoryGrid.Columns["ContractorOrganizationName"].Visible = false;
                    InventoryGrid.Columns["CustomerOrganizationName"].Visible = true;
                }

                // Only the culture code "he" switches the grid to right-to-left with right-aligned
                // headers; every other culture gets left-to-right.
                if (SessParam.Culture == "he")
                {
                    InventoryGrid.RightToLeft = DevExpress.Utils.DefaultBoolean.True;
                    InventoryGrid.Styles.Header.HorizontalAlign = HorizontalAlign.Right;
                }
                else
                {
                    InventoryGrid.RightToLeft = DevExpress.Utils.DefaultBoolean.False;
                    InventoryGrid.Styles.Header.HorizontalAlign = HorizontalAlign.Left;
                }

                // Get user default lines in grid to pagger

                int UserId = int.Parse(Session["UserId"].ToString());
                // The user id comes from Session["UserId"], which must hold an integer string here
                // or int.Parse throws before the grid is configured.
                clsUser cu = new clsUser(UserId);
                // DefaultLinesinGrid is nullable. When the user has no stored preference, the page
                // size falls back to 10 rows.
                if (cu.Data.DefaultLinesinGrid != null)
                {
                    InventoryGrid.SettingsPager.PageSize = (int)(cu.Data.DefaultLinesinGrid);
                }
                else
                {
                    InventoryGrid.SettingsPager.PageSize = 10;
                }

                // Deleting is allowed for role 60 and organizations 51, 52 and 53
                DeleteSelectedButton.Visible = (SessParam.RoleId == (int)clsUser.enumRoleId.Role60_Admin || SessParam.OrganizationId == 51 || SessParam.OrganizationId == 52 || SessParam.OrganizationId == 53);
                // The debate-marking button is shown only to organizations 25 and 46,
                // independently of the delete button rule above.
                MarkSelectedDebate.Visible = (SessParam.OrganizationId == 25 || SessParam.OrganizationId == 46);

                // The disqualify reason list in DeleteReasonsRepeater is filtered by the current
                // organization through this select parameter, which is added only on the first
                // request.
                DeleteReasonsDataSource.SelectParameters.Add("OrganizationId", SessParam.OrganizationId.ToString());

                // Column order for organization 51
                if (SessParam.OrganizationId == 51)
                {
                    // For organization 51 the columns are rearranged by their position in the
                    // Columns collection, not by field name. For example, the column at index 7
                    // moves to visible slot 11, so adding or reordering columns in the markup
                    // changes which columns move.
                    InventoryGrid.Columns[7].VisibleIndex = 11;
                    InventoryGrid.Columns[8].VisibleIndex = 12;
                    InventoryGrid.Columns[9].VisibleIndex = 13;
                    InventoryGrid.Columns[10].VisibleIndex = 14;
                    InventoryGrid.Columns[11].VisibleIndex = 15;
                    InventoryGrid.Columns[13].VisibleIndex = 16;
                    InventoryGrid.Columns[16].VisibleIndex = 17;
                    InventoryGrid.Columns[17].VisibleIndex = 18;
                    InventoryGrid.Columns[18].VisibleIndex = 19;
                    InventoryGrid.Columns[19].VisibleIndex = 20;
                }
            }

            // Runs on every request, postbacks included, so the LINQ Where filter and the SQL
            // select text always reflect the current SessParam values.
            InitializeDataSource();
            InventorySQLDataSource.SelectCommand = SQLDataSourceCommandText();

            // Instantiate EditForm
            InventoryGrid.Templates.EditForm = new InventoryEditForm();

            // End-of-load timestamp, in the same FormattedNow format as the start entry.
            Log.WriteInfo("EndLoad: " + Inventory1.FormattedNow());
        }

        /// <summary>
        /// The pager event only writes a timestamp to the log; paging itself is handled by the
        /// grid.
        /// </summary>
        protected void PageIndexChange(object sender, EventArgs e)
        {
            Log.WriteInfo("Pager: " + Inventory1.FormattedNow());
        }

        /// <summary>
        /// Controlling wich records to load to inventory grid from WorkOrdersView for generate data.
        /// </summary>
        /// <returns>SQL command as string</returns>
        public string SQLDataSourceCommandText()
        {
            // The filter column depends on the role: clients see rows where they are the customer,
            // contractors see rows where they are the contractor. OrganizationId is numeric, so it
            // is concatenated straight into the SQL.
            string FilterCommand;

            if (SessParam.IsClient)
                FilterCommand = "CustomerId = " + SessParam.OrganizationId.ToString();
            else
                FilterCommand = "ContractorId = " + SessParam.OrganizationId;

            // Selects only rows whose originalWoForDist is NULL, and skips rows whose
            // ActualDelivaryDate equals the literal date in the text. Each CASE sorts NULL dates
            // first, because bit 1 sorts above 0 in descending order, and then the real dates
            // newest first. So undelivered orders lead, then orders by latest delivery, then
            // DateFieldB, then PlannedDelivaryDate, with WorkOrderId descending breaking ties.
            return "SELECT * FROM WorkOrdersView \r\n" +
                    "                     WHERE (originalWoForDist IS NULL) \r\n" +
                    "                       AND " + FilterCommand +
                    "AND (ActualDelivaryDate IS NULL OR ActualDelivaryDate <> '2099-01-01')\r\n" +
                    "                       ORDER BY \r\n" +
                    "                        CASE WHEN ActualDelivaryDate IS NULL THEN CONVERT(bit, 1) ELSE Convert(bit, 0) END DESC,\r\n" +
                    "                        ActualDelivaryDate desc,\r\n" +
                    "                        CASE WHEN DateFieldB IS NULL THEN CONVERT(bit, 1) ELSE Convert(bit, 0) END DESC,\r\n" +
                    "                        DateFieldB desc,\r\n" +
                    "                        CASE WHEN PlannedDelivaryDate IS NULL THEN CONVERT(bit, 1) ELSE Convert(bit, 0) END DESC,\r\n" +
                    "                        PlannedDelivaryDate desc, WorkOrderId DESC";
        }

        /// <summary>
        /// Builds a compact timestamp for the load logs with no zero padding. For example,
        /// 9:05:03.040 becomes "9:5 3'40''".
        /// </summary>
        public static string FormattedNow()
        {
            DateTime now = DateTime.Now;
            return now.Hour.ToString() + ":" +
                    now.Minute.ToString() + " " +
                    now.Second.ToString() + "'" +
                    now.Millisecond.ToString() + "''";
        }

        /// <summary>
        /// Supplies the query for the grid's server-mode data source. The grid pages and sorts it
        /// on the database side, which is why the data context must outlive this handler.
        /// </summary>
        protected void InventoryDataSourceServerSelecting(object sender, LinqServerModeDataSourceSelectEventArgs e)
        {
            lqCyberioDataContext dataContext = new lqCyberioDataContext(g.AppConnectionString); // not disposed: the grid runs the query after this handler
            {
                // Rows are kept only when their ActualDelivaryDate is NULL or strictly earlier
                // than Utils.CanceledDate, the same cut-off InitializeDataSource uses.
                var deleted = Utils.CanceledDate;

                // The role test is part of the query itself. With IsClient true only the
                // CustomerId match counts; otherwise only the ContractorId match counts.
                var query = dataContext.WorkOrdersViews
                                .Where(wo => wo.originalWoForDist == null &&
                                              ((wo.CustomerId == SessParam.OrganizationId && SessParam.IsClient) ||
                                               (wo.ContractorId == SessParam.OrganizationId && !SessParam.IsClient)) &&
                                              (wo.ActualDelivaryDate == null || wo.ActualDelivaryDate < deleted)
                                      )
                                .OrderByDescending(wo => wo.ActualDelivaryDate == null ? true : false)
                                .ThenByDescending(wo => wo.ActualDelivaryDate)
                                .ThenByDescending(wo => wo.DateFieldB == null ? true : false)
                                .ThenByDescending(wo => wo.DateFieldB)
                                .ThenByDescending(wo => wo.PlannedDelivaryDate == null ? true : false)
                                .ThenByDescending(wo => wo.PlannedDelivaryDate)
                                .ThenByDescending(wo => wo.WorkOrderId);

                // WorkOrderId is the key the server-mode source uses to identify rows, which the
                // focused-row helpers and GetRowValues depend on.
                e.KeyExpression = "WorkOrderId";
                e.QueryableSource = query;
                InventoryGrid.DataSourceID = "InventoryDataSourceServer";
            }
        }
        
        protected void InventoryGrid_StartRowEditing(object sender, DevExpress.Web.Data.ASPxStartRowEditingEventArgs e)
        {
            // The session flag is raised while a row is open in the edit form. It is cleared on
            // cancel and after a successful update, but not after an insert.
            SessParam.WorkOrderEditing = true;
        }

        protected void InventoryGrid_CancelRowEditing(object sender, DevExpress.Web.Data.ASPxStartRowEditingEventArgs e)
        {
            SessParam.WorkOrderEditing = false;
            // Clears any validation or date-check message so it is not shown the next time the
            // edit form opens.
            SetEditFormErrorMessage("");
        }

        protected void InventoryGrid_RowUpdated(object sender, DevExpress.Web.Data.ASPxDataUpdatedEventArgs e)
        {
            SessParam.WorkOrderEditing = false;
        }

        protected void InventoryGrid_RowInserted(object sender, DevExpress.Web.Data.ASPxDataInsertedEventArgs e)
        {
            // A successful insert clears the edit-form message left by an earlier cancelled
            // attempt.
            SetEditFormErrorMessage("");
        }

        /// <summary>
        /// Template RowEdit - creation
        /// taking care of context after InsertData and display the page
        /// </summary>
        protected void InventoryGrid_RowInserting(object sender, DevExpress.Web.Data.ASPxDataInsertingEventArgs e)
        {
            // When the edit template is not an InventoryEditForm there is no control dictionary to
            // read, so the grid's own new values are used unchanged.
            if (InventoryGrid.Templates == null || !(InventoryGrid.Templates.EditForm is InventoryEditForm))
                return;

            InventoryEditForm editForm = (InventoryEditForm)InventoryGrid.Templates.EditForm;
            EditFormDictionary dict = editForm.mEditFormDictionary;

            // Each dictionary entry maps a control key to an EditFormControl holding the control
            // and its bound field name. Entries with no field name are skipped, except the two
            // combo-box keys handled below.
            foreach (var kvp in dict)
            {
                EditFormControl c = kvp.Value;
                string fieldName = c.mFieldName;

                // For text boxes, an empty value cancels the insert only for the mandatory keys.
                // The contractor order number is required for contractors, the client order number
                // for clients, and the quantity for both.
                if (c.mControl is ASPxTextBox)
                {
                    if (string.IsNullOrEmpty(fieldName))
                        continue;

                    ASPxTextBox control = (ASPxTextBox)c.mControl;
                    string value = control.Text;

                    // Check mandatory
                    if (string.IsNullOrEmpty(value))
                    {
                        // TestField matches a single key, so at most one of these checks fires for
                        // a given control. The first match sets the "Missing ..." message, sets
                        // e.Cancel and ends the handler.
                        if (!SessParam.IsClient)
                            if (TestField(kvp, "ContractorWorkOrderNumberTextBox", "ContractoreditWoForm.contractorWoNum", e))
                                return;

                        if (SessParam.IsClient)
                            if (TestField(kvp, "ClientWorkOrderNumberTextBox", "ClienteditWoForm.clientWoNum", e))
                                return;

                        if (TestField(kvp, "QuantityTextBox", "ContractoreditWoForm.Quantity", e))
                            return;

                    }

                    // An empty value from a control that is not mandatory is still written, as an
                    // empty string.
                    e.SetNewValueStr(fieldName, value);
                }
                else if (c.mControl is ASPxDateEdit)
                {
                    if (string.IsNullOrEmpty(fieldName))
                        continue;

                    ASPxDateEdit control = (ASPxDateEdit)c.mControl;
                    e.SetNewValueDateTime(fieldName, control.Date);
                }
                else if (c.mControl is ASPxSpinEdit)
                {
                    if (string.IsNullOrEmpty(fieldName))
                        continue;

                    ASPxSpinEdit control = (ASPxSpinEdit)c.mControl;

                    // Spin values within MinValue..MaxValue are truncated to int; values outside
                    // the range become null. For example, with a range of 0..100, 12.7 is stored
                    // as 12 and 150 as null.
                    decimal num = control.Number;
                    if (control.MinValue <= num && num <= control.MaxValue)
                        e.SetNewValueInt(fieldName, (int)num);
                    else
                        e.SetNewValueIntNull(fieldName);
                }
                else if (c.mControl is ASPxComboBox)
                {
                    // Combo boxes without a field name are mapped by key. ContractorIdComboBox is
                    // mandatory and fills ContractorId from its Value rather than its displayed
                    // Text.
                    if (string.IsNullOrEmpty(fieldName))
                    {
                        if (kvp.Key == "ContractorIdComboBox")
                        {
                            ASPxComboBox control = (ASPxComboBox)c.mControl;
                            if (string.IsNullOrEmpty(control.Text))
                            {
                                SetMissingErrorMessage("ContractoreditWoForm.ContractorId");
                                e.Cancel = true;
                                return;
                            }

                            e.SetNewValueInt("ContractorId", int.Parse(control.Value.ToString()));
                        }
                        else if (kvp.Key == "TextFieldBTextBox")
                        {
                            ASPxComboBox control = (ASPxComboBox)c.mControl;

                            // A combo with no selection stores an empty string in TextFieldB,
                            // never null.
                            if (control.Value == null)
                                e.SetNewValueStr("TextFieldB", "");
                            else
                                e.SetNewValueStr("TextFieldB", control.Value.ToString());
                        }
                    }
                    else if (fieldName == "TextFieldB")
                    {
                        ASPxComboBox control = (ASPxComboBox)c.mControl;

                        if (control.Value == null)
                            e.SetNewValueStr("TextFieldB", "");
                        else
                            e.SetNewValueStr("TextFieldB", control.Value.ToString());
                    }
                }
            }

            // Only one of these two branches runs, chosen by IsClient.
            if (SessParam.IsClient)
            {
                // Client has a simple interface. Quantity and ContractorId must be set. CustomerId is set to ClientId
                e.SetNewValueStr("CustomerId", SessParam.OrganizationId.ToString());
            }
            else
            {
                // For a contractor, the combo's ContractorId value is really the customer. It has
                // to be copied into CustomerId before ContractorId is overwritten with the user's
                // own organization, and it requires the loop above to have set ContractorId.
                e.SetNewValueStr("CustomerId", e.NewValues["ContractorId"].ToString());
                e.SetNewValueStr("ContractorId", SessParam.OrganizationId.ToString());
            }

            // The audit fields are set last so they override any values from the form. UpdateDate
            // and DateCreated each read DateTime.Now separately.
            e.SetNewValueInt("UpdateBy", SessParam.UserId);
            e.SetNewValueDateTime("UpdateDate", DateTime.Now);
            e.SetNewValueDateTime("DateCreated", DateTime.Now);

            return;
        }


        /// <summary>
        /// Template RowEdit - update, check NOT NULL
        /// </summary>
        protected void InventoryGrid_RowUpdating(object sender, DevExpress.Web.Data.ASPxDataUpdatingEventArgs e)
        {
            // As for inserts, a template that is not an InventoryEditForm leaves the new values
            // untouched.
            if (InventoryGrid.Templates == null || !(InventoryGrid.Templates.EditForm is InventoryEditForm))
                return;

            // Passed by ref to UpdateQuantity, which sets it when the sent quantity is lowered.
            bool isDistribution = false;

            InventoryEditForm editForm = (InventoryEditForm)InventoryGrid.Templates.EditForm;
            EditFormDictionary dict = editForm.mEditFormDictionary;

            // Disabled controls are skipped, so fields this user could not edit are not written
            // from the form.
            foreach (var kvp in dict)
            {
                EditFormControl c = kvp.Value;
                string fieldName = c.mFieldName;

                // Check if this control was active for this user
                if (!c.mControl.Enabled)
                    continue;

                if (c.mControl is ASPxTextBox)
                {

                    ASPxTextBox control = (ASPxTextBox)c.mControl;
                    // The sent-quantity box is not written to a field directly. UpdateQuantity
                    // compares it with the row's current Quantity and decides what to store, and
                    // this happens even when the box has no field name.
                    bool isSentQuantity = (kvp.Key == "SentQuantityTextBox");
                    if (isSentQuantity)
                    {
                        UpdateQuantity(control, ref isDistribution, editForm, e);
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(fieldName))
                            continue;

                        e.SetNewValueStr(fieldName, control.Text);
                    }

                }
                else if (c.mControl is ASPxDateEdit)
                {
                    if (string.IsNullOrEmpty(fieldName))
                        continue;

                    ASPxDateEdit control = (ASPxDateEdit)c.mControl;
                    // ActualDelivaryDate is written with the three-argument overload of
                    // SetNewValueDateTime; every other date uses the two-argument form.
                    if (fieldName == "ActualDelivaryDate")
                        e.SetNewValueDateTime(fieldName, control.Date, null);
                    else
                        e.SetNewValueDateTime(fieldName, control.Date);
                }
                else if (c.mControl is ASPxSpinEdit)
                {
                    if (string.IsNullOrEmpty(fieldName))
                        continue;

                    ASPxSpinEdit control = (ASPxSpinEdit)c.mControl;

                    // Casting a decimal outside the int range throws OverflowException. The catch
                    // turns that, or any other failure, into a null value.
                    try
                    {
                        e.SetNewValueInt(fieldName, (int)control.Number);
                    }
                    catch
                    {
                        e.SetNewValueIntNull(fieldName);
                    }

                }
                else if (c.mControl is ASPxComboBox)
                {
                    if (string.IsNullOrEmpty(fieldName))
                        continue;

                    ASPxComboBox control = (ASPxComboBox)c.mControl;

                    // An empty combo becomes an empty string, as on insert.
                    if (control.Value == null)
                        e.SetNewValueStr(fieldName, "");
                    else
                        e.SetNewValueStr(fieldName, control.Value.ToString());
                }
            }

            // This runs after the loop, so it overrides any ActualDelivaryDate taken from the date
            // control when a quantity decrease turns the update into a distribution.
            if (isDistribution)
            {
                // splitWO for partial delivery

                e.SetNewValueDateTime("ActualDelivaryDate", null);
            }

            // Marking update -------------
            e.SetNewValueInt("UpdateBy", SessParam.UserId);
            // The audit values are set before the date check, so the stored procedure receives the
            // complete new row.
            e.SetNewValueDateTime("UpdateDate", DateTime.Now);


            // Checking validity of the dates
            if (!CheckDates(e.Keys["WorkOrderId"].ToString(),
                            e.NewValues["SendDate"],
                            e.NewValues["RequestedDelivaryDate"],
                            e.NewValues["PlannedDelivaryDate"],
                            e.NewValues["ActualDelivaryDate"],
                            e.NewValues["DateFieldA"],
                            e.NewValues["DateFieldB"],
                            e.NewValues["OriginalPlannedDeliveryDate"],
                            e.NewValues["OriginalRequestedDeliveryDate"]))
            {
                // A rejected date check cancels the update and skips createDist, so the split is
                // created only when the update goes ahead. Because this is the Updating event,
                // createDist runs before the grid writes the row.
                e.Cancel = true;
            }
            else if (createDist != null)
                createDist();
        }

        /// <summary>
        /// This function calls stored proc to check if the new date valies are happening in sequence
        /// returns wether the update is fine or not, and getting back a message
        /// </summary>
        /// <param name="WorkOrderId">WorkOrderId</param>
        /// <param name="SendDate">SendDate</param>
        /// <param name="RequestedDelivaryDate">RequestedDelivaryDate</param>
        /// <param name="PlannedDelivaryDate">PlannedDelivaryDate</param>
        /// <param name="ActualDelivaryDate">ActualDelivaryDate</param>
        /// <param name="DateFieldA">DateFieldA</param>
        /// <param name="DateFieldB">DateFieldB</param>
        /// <param name="OriginalPlannedDeliveryDate">OriginalPlannedDeliveryDate</param>
        /// <param name="OriginalRequestedDeliveryDate">OriginalRequestedDeliveryDate</param>
        /// <returns>False if the check did not answer OK</returns>
        private bool CheckDates(string WorkOrderId, object SendDate, object RequestedDelivaryDate, object PlannedDelivaryDate, object ActualDelivaryDate, object DateFieldA, object DateFieldB, object OriginalPlannedDeliveryDate, object OriginalRequestedDeliveryDate)
        {
            // Returns true only when the stored procedure sets Answer to exactly "OK". Any other
            // answer, or any exception, returns false and puts the text into the edit-form
            // message.
            bool retVal = true;

            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                // Create a command. The connection will be provided in calling the stored procedure
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("CheckDatesOnUpdate", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // Parameters passing the new dates for check
                cmd.Parameters.Add("WorkOrderId", System.Data.SqlDbType.Int);
                // The key arrives as a string and is assigned to an Int parameter.
                cmd.Parameters["WorkOrderId"].Value = WorkOrderId;

                // Each date parameter is added only when its new value is non-null; otherwise the
                // procedure gets no value for it. Values are passed as their ToString text into
                // DateTime-typed parameters.
                if (SendDate != null)
                {
                    cmd.Parameters.Add("NewSendDate", System.Data.SqlDbType.DateTime);
                    cmd.Parameters["NewSendDate"].Value = SendDate.ToString();
                }

                if (RequestedDelivaryDate != null)
                {
                    cmd.Parameters.Add("NewRequestedDelivaryDate", System.Data.SqlDbType.DateTime);
                    cmd.Parameters["NewRequestedDelivaryDate"].Value = RequestedDelivaryDate.ToString();
                }

                if (PlannedDelivaryDate != null)
                {
                    cmd.Parameters.Add("NewPlannedDelivaryDate", System.Data.SqlDbType.DateTime);
                    cmd.Parameters["NewPlannedDelivaryDate"].Value = PlannedDelivaryDate.ToString();
                }

                if (ActualDelivaryDate != null)
                {
                    cmd.Parameters.Add("NewActualDelivaryDate", System.Data.SqlDbType.DateTime);
                    cmd.Parameters["NewActualDelivaryDate"].Value = ActualDelivaryDate.ToString();
                }

                if (DateFieldA != null)
                {
                    cmd.Parameters.Add("NewDateFieldA", System.Data.SqlDbType.DateTime);
                    cmd.Parameters["NewDateFieldA"].Value = DateFieldA.ToString();
                }

                if (DateFieldB != null)
                {
                    cmd.Parameters.Add("NewDateFieldB", System.Data.SqlDbType.DateTime);
                    cmd.Parameters["NewDateFieldB"].Value = DateFieldB.ToString();
                }

                if (OriginalPlannedDeliveryDate != null)
                {
                    cmd.Parameters.Add("NewOriginalPlannedDeliveryDate", System.Data.SqlDbType.DateTime);
                    cmd.Parameters["NewOriginalPlannedDeliveryDate"].Value = OriginalPlannedDeliveryDate.ToString();
                }

                if (OriginalRequestedDeliveryDate != null)
                {
                    cmd.Parameters.Add("NewOriginalRequestedDeliveryDate", System.Data.SqlDbType.DateTime);
                    cmd.Parameters["NewOriginalRequestedDeliveryDate"].Value = OriginalRequestedDeliveryDate.ToString();
                }

                // Another parameter for passing back the answer on the check
                cmd.Parameters.Add("Answer", System.Data.SqlDbType.NVarChar, 64);
                // Output parameter of up to 64 characters, carrying "OK" or the rejection text
                // shown to the user.
                cmd.Parameters["Answer"].Direction = System.Data.ParameterDirection.Output;

                // Execute the command
                try
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();

                    // Check the output parameter. OK means all fine
                    if (cmd.Parameters["Answer"].Value.ToString() != "OK")
                    {
                        retVal = false;
                        // The procedure's answer text becomes the edit-form error message
                        // unchanged.
                        SetEditFormErrorMessage(cmd.Parameters["Answer"].Value.ToString());
                    }
                    else
                    {
                        // A successful check clears any earlier date error.
                        SetEditFormErrorMessage("");
                    }

                }
                catch (Exception ex)
                {
                    retVal = false;
                    // Connection or execution failures are reported like a rejection, using the
                    // exception message.
                    SetEditFormErrorMessage(ex.Message);
                }
                finally
                {
                    conn.Close();
                }
            }

            return retVal;
        }


        /// <summary>
        /// Process the custom command.
        /// </summary>
        protected void InventoryGrid_CustomButtonCallback(object sender, ASPxGridViewCustomButtonCallbackEventArgs e)
        {
            // Routes the grid's custom command buttons. Unknown button ids are ignored.
            switch (e.ButtonID)
            {
                case "SpliterButton":
                    SetErrorMessage("");
                    SpliterTextBox.Text = "";
                    // Opening the split panel also disables the grid until the split is saved or
                    // cancelled.
                    ShowSpliter(true);
                    break;
                case "NewCustomButton":
                    InventoryGrid.AddNewRow();
                    break;
                case "DisqualificationButton":
                    OpenDisqualifyPanel();
                    break;
            }
        }

        /// <summary>
        /// Hides the split panel and re-enables the grid without changing any data.
        /// </summary>
        protected void SpliterCancelButton_Click(object sender, EventArgs e)
        {
            ShowSpliter(false);
        }

        protected void SpliterUpdateButton_Click(object sender, EventArgs e)
        {
            // Needs a focused row and a quantity that parses as decimal. On any failure the
            // message is shown and logged, and the panel stays open because ShowSpliter(false)
            // runs only after a successful split.
            try
            {
                SetErrorMessage("");

                int woID;
                if (!TryGetFocusedWorkOrderID(out woID))
                    throw new Exception("Invalid focus row");

                decimal quantity;
                if (!decimal.TryParse(SpliterTextBox.Text, out quantity))
                    throw new Exception("Invalid split quantity");

                clsWorkOrder.SplitWorkOrder(woID, quantity);
                ShowSpliter(false);

                // Rebinds so the grid shows the rows produced by the split.
                InventoryGrid.DataBind();
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }
        }

        /// <summary>
        /// Runs before a detail grid loads its rows. It stores the master row's key in the session
        /// for the distribution data source, and ignores keys that are not Int32, which leaves the
        /// previous session value in place.
        /// </summary>
        protected void DistributionGridView_BeforePerformDataSelect(object sender, EventArgs e)
        {
            if (!(sender is ASPxGridView))
                return;

            ASPxGridView SenderGrid = (ASPxGridView)sender;

            object o = SenderGrid.GetMasterRowKeyValue();
            if (!(o is Int32))
                return;

            SessParam.MasterWorkWorderID = (Int32)o;
        }

        /// <summary>
        /// Fills the three computed columns row by row, so each visible row makes one clsWorkOrder
        /// call per column. Any other field name is left unset.
        /// </summary>
        protected void InventoryGrid_CustomUnboundColumnData(object sender, ASPxGridViewColumnDataEventArgs e)
        {
            switch (e.Column.FieldName)
            {
                case "RequestedBalance":
                    e.Value = GetRequestedBalance(e.GetWorkOrderID());
                    break;
                case "PlannedBalance":
                    e.Value = GetPlannedBalance(e.GetWorkOrderID());
                    break;
                case "OpenQuantity":
                    e.Value = clsWorkOrder.GetOpenQuantity(e.GetWorkOrderID());
                    break;
            }
        }

        /// <summary>
        /// Check if kvp is needed
        /// </summary>
        private bool TestField(KeyValuePair<string, EditFormControl> kvp, string key, string text, ASPxDataInsertingEventArgs e)
        {
            // Returns true, after setting the "Missing ..." message and cancelling the insert,
            // only when this entry is the mandatory control named by key.
            if (kvp.Key != key)
                return false;

            SetMissingErrorMessage(text);
            e.Cancel = true;

            return true;
        }

        /// <summary>
        /// Both balance helpers call GetInventoryBalance and differ only in the BalanceType passed.
        /// </summary>
        private decimal GetPlannedBalance(int workOrderId)
        {
            return clsWorkOrder.GetInventoryBalance(workOrderId, BalanceType.ByPlannedDate);
        }

        private decimal GetRequestedBalance(int workOrderId)
        {
            return clsWorkOrder.GetInventoryBalance(workOrderId, BalanceType.ByRequestedDate);
        }

        private void SetErrorMessage(string text)
        {
            ErrorMessageLabel.Text = text;
        }

        /// <summary>
        /// Shows just the message to the user and writes the full exception to the error log.
        /// </summary>
        private void SetErrorMessage(Exception ex)
        {
            SetErrorMessage(ex.Message);
            Log.WriteError("", ex);
        }

        /// <summary>
        /// Appends an equality test joined with &amp;&amp;, and returns the filter unchanged when
        /// the value is empty. For example, filter "(originalWoForDist == null)" with CustomerId
        /// and "12" gives "(originalWoForDist == null) &amp;&amp; (CustomerId == 12)". The value is
        /// inserted as raw text.
        /// </summary>
        private string FormatCondition(string filter, string fieldName, string value)
        {
            if (string.IsNullOrEmpty(value))
                return filter;

            string condition = string.Format("({0} == {1})", fieldName, value);

            return string.IsNullOrEmpty(filter) ? condition : filter + " && " + condition;
        }

        /// <summary>
        /// Builds the Where expression for the LINQ data source from the SessParam ids set by
        /// SetClient and Page_Load.
        /// </summary>
        private void InitializeDataSource()
        {
            // ORIGINAL_WO_FOR_DIST
            string filter = "(originalWoForDist == null)";
            filter = FormatCondition(filter, "CustomerId", SessParam.CustomerId);
            filter = FormatCondition(filter, "ContractorId", SessParam.ContractorID);

            // סינון לפי NULL או ריק
            string deleted = Utils.CanceledDate.ToString();
            // Keeps rows whose ActualDelivaryDate compares as earlier than Utils.CanceledDate,
            // written into the expression as a quoted string, or rows with no actual delivery
            // date.
            filter = filter + " && (ActualDelivaryDate.Value.CompareTo(  " + "\"" + deleted + "\"" + ") == -1 || ActualDelivaryDate == null)";
            InventoryDataSource.Where = filter;
        }

        /// <summary>
        /// Any IsClient query parameter, whatever its value, makes the user a client. The user's
        /// own organization then becomes the customer, and the optional ContractorId narrows the
        /// contractor. Without it, the user is the contractor and an optional ClientID narrows the
        /// customer.
        /// </summary>
        private void SetClient()
        {
            if (Request.QueryString["IsClient"] != null)
            {
                if (Request.QueryString["ContractorId"] != null)
                    SessParam.ContractorID = Request.QueryString["ContractorId"];
                SessParam.CustomerId = SessParam.OrganizationId.ToString();
                SessParam.IsClient = true;
            }
            else
            {
                if (Request.QueryString["ClientID"] != null)
                    SessParam.CustomerId = Request.QueryString["ClientID"];
                SessParam.ContractorID = SessParam.OrganizationId.ToString();
                SessParam.IsClient = false;
            }
        }

        private void SetMissingErrorMessage(string dictKey)
        {
            // The translated field name is prefixed with "Missing ".
            SetEditFormErrorMessage("Missing " + Dictionary.Translate(dictKey));
        }

        private void SetEditFormErrorMessage(string text)
        {
            // The message is kept in SessParam rather than a page label, and is cleared on cancel,
            // on a successful insert and on a passing date check.
            SessParam.EditFormErrorMessage = text;
        }

        /// <summary>
        /// Compares the focused row's Quantity with the typed value. Equal values, a row value that
        /// is not a decimal, or text that does not parse leave Quantity untouched. A higher value
        /// is stored as-is. A lower value marks a distribution: for example, old 100 and new 30
        /// store 70 on the original row and queue CreateDist with 30.
        /// </summary>
        private void UpdateQuantity(ASPxTextBox textBox, ref bool isDistribution, InventoryEditForm editForm, ASPxDataUpdatingEventArgs e)
        {
            // old 
            decimal oldQuantity;
            if (!TryGetDecimalFocusedRowValue("Quantity", out oldQuantity))
                return;

            // new
            decimal newQuantity;
            if (!decimal.TryParse(textBox.Text, out newQuantity))
                return;

            if (decimal.Equals(oldQuantity, newQuantity))
                return;

            if (newQuantity < oldQuantity)
            {
                isDistribution = true;

                int workOrderId;
                if (!TryGetFocusedWorkOrderID(out workOrderId))
                    throw new Exception("Invalid focuse row");

                // The dates are read from the edit form now and captured in the lambda, so the
                // deferred CreateDist uses the values from this request.
                DateTime? actualDeliveryDate = editForm.GetDate("ActualDelivaryDate");
                DateTime? plannedDeliveryDate = editForm.GetDate("PlannedDelivaryDate");

                createDist = () => clsWorkOrder.CreateDist(workOrderId, newQuantity, actualDeliveryDate, plannedDeliveryDate);
                // The original order keeps the difference, which is always positive in this
                // branch.
                e.SetNewValueDecimal("Quantity", oldQuantity - newQuantity);
            }
            else if (newQuantity > oldQuantity)
            {
                e.SetNewValueDecimal("Quantity", newQuantity);
            }
        }

        /// <summary>
        /// The split panel and the grid are never usable at the same time.
        /// </summary>
        private void ShowSpliter(bool value)
        {
            SpliterPanelNew.Visible = value;
            InventoryGrid.Enabled = !value;
        }

        private bool TryGetFocusedWorkOrderID(out int woID)
        {
            return TryGetIntFocusedRowValue("WorkOrderId", out woID);
        }

        private bool TryGetFocusedRowValue(string fieldName, out object value)
        {
            // FocusedRowIndex is -1 when no row is focused, so the read fails with a null value.
            if (InventoryGrid.FocusedRowIndex == -1)
            {
                value = null;
                return false;
            }

            // Returns true whenever a row is focused, even when the stored value is null; the
            // typed helpers check the type.
            value = InventoryGrid.GetRowValues(InventoryGrid.FocusedRowIndex, fieldName);
            return true;
        }

        private bool TryGetDecimalFocusedRowValue(string fieldName, out decimal value)
        {
            object tempValue;
            if (TryGetFocusedRowValue(fieldName, out tempValue))
            {
                // Only a boxed decimal is accepted. Any other type or null returns false with -1.
                if (tempValue is decimal)
                {
                    value = (decimal)tempValue;
                    return true;
                }
            }

            value = decimal.MinusOne;
            return false;
        }

        /// <summary>
        /// Null when no row is focused or the value is not a DateTime.
        /// </summary>
        private DateTime? GetDateFocusedRowValue(string fieldName)
        {
            DateTime result;
            if (TryGetDateFocusedRowValue(fieldName, out result))
                return result;

            return null;
        }

        private bool TryGetDateFocusedRowValue(string fieldName, out DateTime value)
        {
            object tempValue;
            if (TryGetFocusedRowValue(fieldName, out tempValue))
            {
                if (tempValue is DateTime)
                {
                    value = (DateTime)tempValue;
                    return true;
                }
            }

            value = DateTime.MinValue;
            return false;
        }

        /// <summary>
        /// Only a boxed int is accepted. Otherwise the result is false with int.MinValue.
        /// </summary>
        private bool TryGetIntFocusedRowValue(string fieldName, out int value)
        {
            object tempValue;
            if (TryGetFocusedRowValue(fieldName, out tempValue))
            {
                if (tempValue is int)
                {
                    value = (int)tempValue;
                    return true;
                }
            }

            value = int.MinValue;
            return false;
        }

        /// <summary>
        /// Deletes every id in the comma-separated hidden field, rebinding after each one, then
        /// empties the field. Splitting an empty value still yields one empty entry, which is
        /// passed on too.
        /// </summary>
        protected void RemoveSelectedPaka(object sender, EventArgs e)
        {
            TMPMessageLabel.Text = "";
            string[] WOArray = ToRemoveArrayHiddenField.Value.Split(',');
            for (int i = 0; i < WOArray.Length; i++)
            {
                RemoveWorkOrder(WOArray[i]);
                InventoryGrid.DataBind();
            }
            ToRemoveArrayHiddenField.Value = "";
        }

        /// <summary>
        /// Marks one order as deleted through MarkOrderAsDeleted, recording the current user. A
        /// success or error line is appended to TMPMessageLabel, and errors are not rethrown, so a
        /// batch continues past failures.
        /// </summary>
        private void RemoveWorkOrder(string WOId)
        {
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                // Create a command. The connection will be provided in calling the stored procedure
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("MarkOrderAsDeleted", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // Parameters
                cmd.Parameters.Add("OrderId", System.Data.SqlDbType.Int);
                cmd.Parameters["OrderId"].Value = WOId;

                cmd.Parameters.Add("UpdatedBy", System.Data.SqlDbType.Int);
                cmd.Parameters["UpdatedBy"].Value = SessParam.UserId;

                // Execute the command
                try
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    TMPMessageLabel.Text += "OrderId " + WOId + " deleted successfully<br /> ";
                }
                catch (Exception ex)
                {
                    TMPMessageLabel.Text += ex.Message;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Records one cancel reason for an order. Unlike RemoveWorkOrder, it logs and rethrows, so
        /// a caller's loop stops at the first failure.
        /// </summary>
        private void AddCancelReasonToPaka(string ReasonId, string WOId)
        {
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                // Create a command. The connection will be provided in calling the stored procedure
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("GalveRo_AddWOCancelReason", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // Parameters
                cmd.Parameters.Add("WorkOrderId", System.Data.SqlDbType.Int);
                cmd.Parameters["WorkOrderId"].Value = WOId;

                cmd.Parameters.Add("CancelReason", System.Data.SqlDbType.Int);
                cmd.Parameters["CancelReason"].Value = ReasonId;

                // Execute the command
                try
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Log.WriteError(ex.Message);
                    throw;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Data rows sit at a level equal to the number of grouped columns, so any lower level is a
        /// group row. For example, with two grouped columns, levels 0 and 1 are group rows and
        /// level 2 is data.
        /// </summary>
        private bool IsGroupRow(int visibleIndex)
        {
            int rowLevel = InventoryGrid.GetRowLevel(visibleIndex);
            return rowLevel != InventoryGrid.GetGroupedColumns().Count;
        }

        protected bool IsRowMarked(object OrderId)
        {
            return false;
        }

        private int DaysAgoAllowed = 7;
        private int CurrentrowNum = 1;

        /// <summary>
        /// DURING GRID GENERATION paints the marked rows
        /// </summary>
        /// <param name="e">ארגומנטים של אירוע</param>
        protected void InventoryGrid_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e)
        {
            try
            {
                // Only data rows are coloured; group, header and footer rows are left alone.
                if (e.RowType == GridViewRowType.Data)
                {
                    // Marked request highlighting
                    if (IsRowMarked(e.GetValue("WorkOrderId")))
                    {
                        e.Row.BackColor = Color.LightBlue;
                        e.Row.ForeColor = Color.Black;
                    }

                    // temporary line
                    if ((string)Session["DemoStage"] == "Alerts")
                    {
                        if (CurrentrowNum == 2 || CurrentrowNum == 7)
                        {
                            e.Row.BackColor = Color.LightBlue;
                            e.Row.ForeColor = Color.Black;
                        }

                        CurrentrowNum++;
                    }
                }
            }
            catch
            {
            }
        }

        protected void btnPdfExport_Click(object sender, EventArgs e)
        {
            // The response is cleared before the exporter writes the file, so no page markup comes
            // before the document.
            Response.Clear();
            gridExport.WritePdfToResponse();
        }
        protected void btnXlsExport_Click(object sender, EventArgs e)
        {
            // In demo code "3", exporting through the ExportToXLS button moves the demo on to code
            // "4" before the file is written.
            if ((string)Session["DemoCode"] == "3" && (sender as Control).ID == "ExportToXLS")
            {
                Session["DemoCode"] = "4";
            }

            Response.Clear();
            gridExport.WriteXlsToResponse();
        }
        protected void btnXlsxExport_Click(object sender, EventArgs e)
        {
            Response.Clear();
            gridExport.WriteXlsxToResponse();
        }
        protected void btnRtfExport_Click(object sender, EventArgs e)
        {
            Response.Clear();
            gridExport.WriteRtfToResponse();
        }
        protected void btnCsvExport_Click(object sender, EventArgs e)
        {
            gridExport.WriteCsvToResponse();
        }

        /// <summary>
        /// Returns an empty string when the id is null, not an integer, or the lookup throws.
        /// </summary>
        protected string GetOrgNameById(object _OrgId)
        {
            string OrgName = "";
            try
            {
                OrgName = clsOrganization.GetOrgNameById(int.Parse(_OrgId.ToString()));
            }
            catch
            {
            }
            return OrgName;
        }

        /// <summary>
        /// Toggles the debate flag on each id from the hidden field, one connection per id. A
        /// result line per id, or the error text, is appended to TMPMessageLabel, and the grid is
        /// rebound after each.
        /// </summary>
        protected void MarkSelectedAsDebate(object sender, EventArgs e)
        {
            TMPMessageLabel.Text = "";
            string[] WOArray = ToggleDebateArrayHiddenField.Value.Split(',');
            for (int i = 0; i < WOArray.Length; i++)
            {

                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
                {
                    // Create a command. The connection will be provided in calling the stored procedure
                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("ToggleDebateValue", conn);
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;

                    // Parameters
                    cmd.Parameters.Add("OrderId", System.Data.SqlDbType.Int);
                    cmd.Parameters["OrderId"].Value = WOArray[i];

                    cmd.Parameters.Add("UpdatedBy", System.Data.SqlDbType.Int);
                    cmd.Parameters["UpdatedBy"].Value = SessParam.UserId;

                    // Execute the command
                    try
                    {
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        TMPMessageLabel.Text += "OrderId " + WOArray[i] + " toggled<br /> ";
                    }
                    catch (Exception ex)
                    {
                        TMPMessageLabel.Text += ex.Message + "<br />";
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
                InventoryGrid.DataBind();
            }
            ToggleDebateArrayHiddenField.Value = "";
        }

        protected void CancelDisqualify(object sender, EventArgs e)
        {
            HideDisqualifyPanel();
        }

        /// <summary>
        /// Clears the hidden order id and quantity and the panel inputs, then hides the panel, so a
        /// later open starts empty.
        /// </summary>
        private void HideDisqualifyPanel()
        {
            DisqualifyWOId.Value = "";
            QuantityHF.Value = "";
            DisqualifyMessageLabel.Text = "";
            DisqualifyQtyTextBox.Text = "";
            DisqualifyPanel.Visible = false;
        }

        /// <summary>
        /// Needs a quantity and at least one checked reason. Parse errors and failures from the
        /// stored procedures end in the catch, which shows the message in the panel.
        /// </summary>
        protected void DisqualifyWorkOrder(object sender, EventArgs e)
        {
            if (CanDisqualify())
            {
                try
                {
                    int woId = int.Parse(DisqualifyWOId.Value);
                    decimal qtyToDQ = decimal.Parse(DisqualifyQtyTextBox.Text.Trim());
                    decimal gridQty = decimal.Parse(QuantityHF.Value);

                    // For example, with a grid quantity of 10, disqualifying 12 only shows a
                    // message. Disqualifying 10 deletes the order and attaches the reasons to it.
                    // Disqualifying 4 splits the order and attaches the reasons to the id
                    // SplitWorkOrderWithDisqalify returns.
                    if (qtyToDQ > gridQty)
                        DisqualifyMessageLabel.Text = "Disqualify amount is larger then quantity";
                    else
                    {
                        if (qtyToDQ == gridQty)
                        {
                            RemoveWorkOrder(woId.ToString());
                            SetDisqualifyReasons(woId);
                            // A full disqualification closes the panel; a partial one leaves it
                            // open for further entries.
                            HideDisqualifyPanel();
                        }
                        else
                        {
                            int newSplitedWO = clsWorkOrder.SplitWorkOrderWithDisqalify(woId, qtyToDQ);
                            SetDisqualifyReasons(newSplitedWO);
                        }
                        DisqualifyQtyTextBox.Text = "";
                        foreach (RepeaterItem ri in DeleteReasonsRepeater.Items)
                        {
                            CheckBox cb = ri.FindControl("ReasonCheckBox") as CheckBox;
                            cb.Checked = false;
                        }

                        // Replaces the "Current quantity: N" part that OpenDisqualifyPanel wrote.
                        // It then stores the remainder in QuantityHF, so a second disqualification
                        // in the same panel is checked against, for example, 6 rather than 10.
                        QtyLabel.Text = QtyLabel.Text.Replace("Current quantity: " + QuantityHF.Value, "Current quantity: " + (gridQty - qtyToDQ).ToString());
                        QuantityHF.Value = (gridQty - qtyToDQ).ToString(); ;
                        PostDisqualifyMessage.Visible = true;
                        InventoryGrid.DataBind();
                    }
                }
                catch (Exception ex)
                {
                    DisqualifyMessageLabel.Text = ex.Message;
                }
            }
            else
            {
                DisqualifyMessageLabel.Text = Dictionary.Translate("Inventory.DisqualifyErrorText");
            }
        }

        /// <summary>
        /// Returns false when the quantity box is blank or no reason checkbox is checked. The
        /// quantity is not parsed here.
        /// </summary>
        private bool CanDisqualify()
        {
            bool isReasonChecked = false;
            if (DisqualifyQtyTextBox.Text.Trim().Length == 0)
                return false;
            foreach (RepeaterItem ri in DeleteReasonsRepeater.Items)
            {
                CheckBox cb = ri.FindControl("ReasonCheckBox") as CheckBox;
                if (cb.Checked)
                    isReasonChecked = true;
            }

            return isReasonChecked;
        }

        /// <summary>
        /// Sends every checked reason's id from its ReasonIdHiddenField and unchecks each box. An
        /// exception from AddCancelReasonToPaka stops the loop part-way.
        /// </summary>
        protected void SetDisqualifyReasons(int WOId)
        {
            foreach (RepeaterItem ri in DeleteReasonsRepeater.Items)
            {
                CheckBox cb = ri.FindControl("ReasonCheckBox") as CheckBox;
                if (cb.Checked)
                    AddCancelReasonToPaka((ri.FindControl("ReasonIdHiddenField") as HiddenField).Value, WOId.ToString());
                // reset the checkbox
                cb.Checked = false;
            }
        }

        /// <summary>
        /// Shows the disqualify panel for the focused row. The &amp;&amp; chain stops at the first
        /// failed read, and all six reads, including a decimal Quantity, must succeed.
        /// </summary>
        protected void OpenDisqualifyPanel()
        {
            // get the id of the work order, CustomerWorkOrderNumber, ContractorWorkOrderNumber for display. Taking values for the focused row
            object CustomerWorkOrderNumber = null;
            object ContractorWorkOrderNumber = null;
            object CustomerCatalogueCode = null;
            object ContractorCatalogueCode = null;
            int WorkOrderId = 0;
            decimal Quantity = 0;
            DisqualifyQtyTextBox.Text = "";

            if (TryGetFocusedRowValue("CustomerWorkOrderNumber", out CustomerWorkOrderNumber)
                && TryGetFocusedRowValue("ContractorWorkOrderNumber", out ContractorWorkOrderNumber)
                && TryGetFocusedRowValue("CustomerCatalougeCode", out CustomerCatalogueCode)
                && TryGetFocusedRowValue("ContractorCatalogueCode", out ContractorCatalogueCode)
                && TryGetFocusedWorkOrderID(out WorkOrderId)
                && TryGetDecimalFocusedRowValue("Quantity", out Quantity))
            {
                DisqualifyWOId.Value = WorkOrderId.ToString();
                QuantityHF.Value = Quantity.ToString();
                DisqualifyMessageLabel.Text = "";
                // The order numbers and catalogue codes are HTML-encoded before going into the
                // label. The "Current quantity: N" fragment is the exact text DisqualifyWorkOrder
                // later replaces.
                QtyLabel.Text = "Work order details: " + HttpUtility.HtmlEncode((string)CustomerWorkOrderNumber) + " " + HttpUtility.HtmlEncode((string)ContractorWorkOrderNumber) + " " + HttpUtility.HtmlEncode((string)CustomerCatalogueCode) + " " + HttpUtility.HtmlEncode((string)ContractorCatalogueCode) + "<br /> Current quantity: " + Quantity.ToString() + ". Disqualify quantity: ";
                DisqualifyPanel.Visible = true;
                PostDisqualifyMessage.Visible = false;
            }
            else
            {
                // When no row is focused or a value has the wrong type, the panel stays hidden and
                // only this message is set.
                DisqualifyMessageLabel.Text = "Failed to read work order details";
            }
        }
    }
}
