/*
 * Lists the signed-in organization's work orders in a DevExpress grid and lets users add, edit,
 * split, disqualify, delete, mark as debated and export them. Page_Load sets the client or
 * contractor side in session state from the query string. That side then shapes the query filters,
 * the visible columns and which organization id is written on insert. Row updates collect values
 * from the InventoryEditForm controls, may reduce the quantity and stage a partial delivery in
 * createDist, and go through only when the CheckDatesOnUpdate procedure answers OK. Splitting,
 * disqualifying, deleting and debate toggling call stored procedures or clsWorkOrder directly and
 * then rebind the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Web.ASPxGridView;
using System.Data.SqlClient;
using System.Configuration;
using System.Web.Configuration;
using LANVOVEX.Dal;
using LANVOVEX.Bll;
using DevExpress.Web.Data;
using System.Data;
using DevExpress.Web.ASPxEditors;
using DevExpress.Data.Linq;
using System.Web.UI.WebControls;
using CrystalDecisions.Web;
using DevExpress.Web.ASPxGridView.Export;
using DevExpress.Data;


namespace LANVOVEX.IXVALIN
{
    public partial class Inventory2 : Bll.BasePage
    {
        /// <summary>
        /// Kept in ViewState. The first request stores the translated title here, and every
        /// postback copies it back into Title.
        /// </summary>
        string InitTitle { get { return (string)ViewState["InitTitle"]; } set { ViewState["InitTitle"] = value; } }
        Action createDist; // the partial delivery, made once the dates are checked

        /// <summary>
        /// activate debate/not debate button only for chief of protf (46)
        /// and for trying app(25)
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Log.WriteInfo("Load: " + FormattedNow());
            if (!IsPostBack)
                InitTitle = Dictionary.Translate("Master.Title");
            else
                Title = InitTitle;

            
            // Runs only on a plain first visit. A request carrying doPostBack skips it, so the
            // stored referer, the hidden splitter and the cleared error label are set only once.
            if (!IsPostBack && Request.QueryString["doPostBack"] == null)
            {
                // Falls back to this page's own URL when the browser sent no referer, so
                // ViewState["Referer"] is set either way.
                if (Request.ServerVariables["HTTP_REFERER"] != null)
                    ViewState["Referer"] = Request.ServerVariables["HTTP_REFERER"];
                else
                    ViewState["Referer"] = Request.Url.ToString();
                ShowSpliter(false);
                SetErrorMessage("");
            }
                

            if (!IsPostBack)
            {
                // Cleared before SetClient so that ids left in the session by an earlier page
                // cannot narrow this page's filter. SetClient then fills one id from the user's
                // organization and may fill the other from the query string.
                SessParam.CustomerId = "";
                SessParam.ContractorID = "";

                SetClient();

                // Each side sees the other party's name: a client sees the contractor column and a
                // contractor sees the customer column.
                if (SessParam.IsClient)
                {
                    InventoryGrid.Columns["ContractorOrganizationName"].Visible = true;
                    InventoryGrid.Columns["CustomerOrganizationName"].Visible = false;
                }
                else
                {
                    InventoryGrid.Columns["ContractorOrganizationName"].Visible = false;
                    InventoryGrid.Columns["CustomerOrganizationName"].Visible = true;
                }

                // The Hebrew culture switches the grid to right-to-left and right-aligns the
                // headers. Every other culture gets left-to-right with left-aligned headers.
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

                //Grids Page Size
                int UserId = int.Parse(Session["UserId"].ToString());
                // Session["UserId"] must hold a number here, or int.Parse throws on the first
                // load. The user's DefaultLinesinGrid sets the page size, and 10 is used when it
                // is null.
                clsUser user = new clsUser(UserId);
                if (user.Data.DefaultLinesinGrid != null)
                    InventoryGrid.SettingsPager.PageSize = (int)user.Data.DefaultLinesinGrid;
                else
                    InventoryGrid.SettingsPager.PageSize = 10;


               
                // Deleting is offered to the admin role and to three listed organization ids. The
                // debate toggle is offered to two other ids.
                DeleteSelectedButton.Visible =
                    (SessParam.RoleId == (int)clsUser.enumRoleId.Role60_Admin
                    || SessParam.OrganizationId == 51
                    || SessParam.OrganizationId == 52
                    || SessParam.OrganizationId == 53);

                MarkSelectedDebate.Visible = (SessParam.OrganizationId == 25 || SessParam.OrganizationId == 46);

                // The delete reasons offered in the disqualify panel are filtered by the user's
                // organization.
                DeleteReasonsDataSource.SelectParameters.Add("OrganizationId", SessParam.OrganizationId.ToString());

                // For this one organization, ten columns are moved by their position in the grid's
                // Columns collection to visible slots 11 to 20. Changing the column order in the
                // markup therefore changes which columns move.
                if (SessParam.OrganizationId == 51)
                {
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

            // Runs on every request, postbacks included. The LINQ filter and the SQL select text
            // are rebuilt from the session values each time.
            InitializeDataSource();

            InventorySQLDataSource.SelectCommand = SQLDataSourceCommandText();

            // The edit template is assigned on each request. RowInserting and RowUpdating read the
            // form's controls through it and return early when it is absent.
            InventoryGrid.Templates.EditForm = new InventoryEditForm();


            Log.WriteInfo("EndLoad: " + FormattedNow());

        }
        int DaysAgoAllowed = 7;
        /// <summary>
        /// One-based count of data rows prepared in this request, used only by the demo
        /// highlighting in InventoryGrid_HtmlRowPrepared. Each new page instance starts again at 1.
        /// </summary>
        int CurrentrowNum = 1;


        protected void PageIndexChange(object sender, EventArgs e)
        {
            // Only logs when the pager is used; paging itself is left to the grid.
            Log.WriteInfo("Pager: " + FormattedNow());    
        }


        /// <summary>
        /// Builds the select text for InventorySQLDataSource. It keeps top-level orders
        /// (originalWoForDist null) of the user's organization, taken as customer or contractor
        /// according to IsClient. Each CASE yields 1 for a null date and sorts descending, so
        /// undated rows come ahead of dated ones. The dates themselves then sort newest first, and
        /// WorkOrderId breaks ties.
        /// </summary>
        public string SQLDataSourceCommandText()
        {
            return @"SELECT * FROM WorkOrdersView 
                     WHERE (originalWoForDist IS NULL) 
                       AND " + 
                       ((SessParam.IsClient) ? "CustomerId = " + SessParam.OrganizationId.ToString() : "ContractorId = " + SessParam.OrganizationId) + @"AND (ActualDelivaryDate IS NULL OR ActualDelivaryDate <> '2099-01-01')
                       ORDER BY 
                        CASE WHEN ActualDelivaryDate IS NULL THEN CONVERT(bit, 1) ELSE Convert(bit, 0) END DESC,
                        ActualDelivaryDate desc,
                        CASE WHEN DateFieldB IS NULL THEN CONVERT(bit, 1) ELSE Convert(bit, 0) END DESC,
                        DateFieldB desc,
                        CASE WHEN PlannedDelivaryDate IS NULL THEN CONVERT(bit, 1) ELSE Convert(bit, 0) END DESC,
                        PlannedDelivaryDate desc, WorkOrderId DESC";
        }

        public static string FormattedNow()
        {
            DateTime dt = DateTime.Now;
            // Builds text without zero padding. For example, 9:05:03.042 becomes "9:5 3'42''". It
            // feeds the load and pager log lines.
            return dt.Hour + ":" + dt.Minute + " " + dt.Second + "'" + dt.Millisecond + "''";
        }



        // Adding parameters to the query [PAKA]
        protected void InventoryDataSourceServerSelecting(object sender, LinqServerModeDataSourceSelectEventArgs e)
        {
            {

                lqCyberioDataContext Context = new lqCyberioDataContext(g.AppConnectionString); // not disposed: the grid runs the query after this handler
                {
                    System.DateTime deleted = Utils.CanceledDate;
                    
                    // Keeps top-level orders of the user's organization on the side chosen by
                    // IsClient. Rows whose actual delivery date is on or after Utils.CanceledDate
                    // are dropped. In the ordering, the key (date == null ? 1 : 0) sorted
                    // descending places undelivered rows first. The same pattern then applies to
                    // DateFieldB and the planned date, each sorted newest first, with WorkOrderId
                    // last.
                    var data = Context.WorkOrdersViews.Where(wo => !wo.originalWoForDist.HasValue &&
                               ((SessParam.IsClient && wo.CustomerId == SessParam.OrganizationId) ||
                                  (!SessParam.IsClient && wo.ContractorId == SessParam.OrganizationId))
                                  && (wo.ActualDelivaryDate == null || wo.ActualDelivaryDate < deleted)

                               )
                               .OrderByDescending(wo => ((wo.ActualDelivaryDate == null) ? 1 : 0))
                               .ThenByDescending(wo => wo.ActualDelivaryDate)
                               .ThenByDescending(wo => ((wo.DateFieldB == null) ? 1 : 0))
                               .ThenByDescending(wo => wo.DateFieldB)
                               .ThenByDescending(wo => ((wo.PlannedDelivaryDate == null) ? 1 : 0))
                               .ThenByDescending(wo => wo.PlannedDelivaryDate)
                               .ThenByDescending(wo => wo.WorkOrderId);

                    // Names WorkOrderId as the row key for server mode and binds the grid to this
                    // server-mode source.
                    e.KeyExpression = "WorkOrderId";
                    e.QueryableSource = data;
                    InventoryGrid.DataSourceID = "InventoryDataSourceServer";


                }

            }
        }




        protected void InventoryGrid_StartRowEditing(object sender, ASPxStartRowEditingEventArgs e)
        {
            // The flag stays true while an edit form is open. Cancelling or a completed update
            // clears it.
            SessParam.WorkOrderEditing = true;
        }

        protected void InventoryGrid_CancelRowEditing(object sender, ASPxStartRowEditingEventArgs e)
        {
            SessParam.WorkOrderEditing = false;
            // Clears any message left by a rejected save, so a reopened form starts without the
            // old error.
            SetEditFormErrorMessage("");
        }

        protected void InventoryGrid_RowUpdated(object sender, ASPxDataUpdatedEventArgs e)
        {
            SessParam.WorkOrderEditing = false;
        }

        protected void InventoryGrid_RowInserted(object sender, ASPxDataInsertedEventArgs e)
        {
            SetEditFormErrorMessage("");
        }


        protected void InventoryGrid_RowInserting(object sender, ASPxDataInsertingEventArgs e)
        {
            // Does nothing unless the template is the InventoryEditForm assigned in Page_Load,
            // because its control dictionary is the only source of the new values.
            if (InventoryGrid.Templates == null || !(InventoryGrid.Templates.EditForm is InventoryEditForm))
                return;
            InventoryEditForm editForm = (InventoryEditForm)InventoryGrid.Templates.EditForm;
            EditFormDictionary formDict = editForm.mEditFormDictionary;

            // Each dictionary entry pairs a key with a control and, for most controls, the field
            // name that receives its value. Entries without a field name are skipped or handled by
            // key below.
            foreach (KeyValuePair<string, EditFormControl> kvp in formDict)
            {

                EditFormControl editFormCtrlData = kvp.Value;
                string FieldName = editFormCtrlData.mFieldName;
                if (editFormCtrlData.mControl is ASPxTextBox)
                {
                    if (string.IsNullOrEmpty(FieldName))
                        continue;
                    ASPxTextBox textBox = (ASPxTextBox)editFormCtrlData.mControl;
                    // An empty text box cancels the insert only when it is a required box. A
                    // contractor must fill the contractor order number, a client the client order
                    // number, and both the quantity. Other empty boxes are saved as empty text.
                    if (string.IsNullOrEmpty(textBox.Text))
                    {
                        if (!SessParam.IsClient)
                            if (TestField(kvp, "ContractorWorkOrderNumberTextBox", "ContractoreditWoForm.contractorWoNum", e))
                                return;
                        if(SessParam.IsClient)
                            if (TestField(kvp, "ClientWorkOrderNumberTextBox", "ClienteditWoForm.clientWoNum", e))
                                return;
                        if (TestField(kvp, "QuantityTextBox", "ContractoreditWoForm.Quantity", e))
                            return;
                    }
                    e.SetNewValueStr(FieldName, textBox.Text);
                }
                else if (editFormCtrlData.mControl is ASPxDateEdit)
                {
                    if (string.IsNullOrEmpty(FieldName))
                        continue;
                    ASPxDateEdit dateEdit = (ASPxDateEdit)editFormCtrlData.mControl;
                    e.SetNewValueDateTime(FieldName, dateEdit.Date);
                }

                else if (editFormCtrlData.mControl is ASPxSpinEdit)
                {
                    if (string.IsNullOrEmpty(FieldName))
                        continue;
                    ASPxSpinEdit spinEdit = (ASPxSpinEdit)editFormCtrlData.mControl;
                    // Values outside the control's MinValue..MaxValue range are stored as null.
                    // With a range of 0 to 100, 150 becomes null, while 42.7 becomes 42 because
                    // the int cast drops the fraction.
                    decimal value = spinEdit.Number;
                    if (value >= spinEdit.MinValue && value <= spinEdit.MaxValue)
                        e.SetNewValueInt(FieldName, (int)value);
                    else
                        e.SetNewValueIntNull(FieldName);
                }
                else if (editFormCtrlData.mControl is ASPxComboBox)
                {
                    // Combo boxes without a field name are matched by dictionary key.
                    // ContractorIdComboBox is required and its value must parse as an int.
                    // TextFieldBTextBox feeds TextFieldB, using empty text when nothing is chosen.
                    if (string.IsNullOrEmpty(FieldName))
                    {
                        if (kvp.Key == "ContractorIdComboBox")
                        {
                            ASPxComboBox combo = (ASPxComboBox)editFormCtrlData.mControl;
                            if (string.IsNullOrEmpty(combo.Text))
                            {
                                SetMissingErrorMessage("ContractoreditWoForm.ContractorId");
                                e.Cancel = true;
                                return;
                            }
                            // Stored under ContractorId for now. For a contractor user, the block
                            // after the loop moves this value to CustomerId.
                            e.SetNewValueInt("ContractorId", int.Parse(combo.Value.ToString()));
                        }
                        else if (kvp.Key == "TextFieldBTextBox")
                        {
                            ASPxComboBox combo = (ASPxComboBox)editFormCtrlData.mControl;
                            if (combo.Value == null) e.SetNewValueStr("TextFieldB", "");
                            else e.SetNewValueStr("TextFieldB", combo.Value.ToString());
                        }
                        continue;
                    }

                    if (FieldName == "TextFieldB")
                    {
                        ASPxComboBox combo = (ASPxComboBox)editFormCtrlData.mControl;
                        if (combo.Value == null) e.SetNewValueStr("TextFieldB", "");
                        else e.SetNewValueStr("TextFieldB", combo.Value.ToString());
                        continue;
                    }

                }
            }

            // For a client, the customer is the user's own organization and ContractorId keeps the
            // combo's choice. For a contractor, the combo held the customer, so its value is
            // copied to CustomerId and ContractorId becomes the user's organization. The combo
            // must therefore have written ContractorId during the loop.
            if (SessParam.IsClient)
            {
                e.SetNewValueStr("CustomerId", SessParam.OrganizationId.ToString());
            }
            else
            {
                e.SetNewValueStr("CustomerId", e.NewValues["ContractorId"].ToString());
                e.SetNewValueStr("ContractorId", SessParam.OrganizationId.ToString());
            }
            // Audit fields are stamped on insert. UpdateDate and DateCreated come from two
            // separate reads of DateTime.Now.
            e.SetNewValueInt("UpdateBy", SessParam.UserId);
            e.SetNewValueDateTime("UpdateDate", DateTime.Now);
            e.SetNewValueDateTime("DateCreated", DateTime.Now);
        }


        protected void InventoryGrid_RowUpdating(object sender, ASPxDataUpdatingEventArgs e)
        {
            if (InventoryGrid.Templates == null || !(InventoryGrid.Templates.EditForm is InventoryEditForm))
                return;
            // Set by UpdateQuantity when the sent quantity is lower than the current one, which
            // means part of the order is split off into a distribution.
            bool isDistribution = false;
            InventoryEditForm editForm = (InventoryEditForm)InventoryGrid.Templates.EditForm;
            EditFormDictionary formDict = editForm.mEditFormDictionary;
            foreach (KeyValuePair<string, EditFormControl> kvp in formDict)
            {
                EditFormControl editFormCtrlData = kvp.Value;
                string FieldName = editFormCtrlData.mFieldName;

                // Disabled controls are skipped, so the fields behind them are not written from
                // the form.
                if (!editFormCtrlData.mControl.Enabled)
                    continue;

                if (editFormCtrlData.mControl is ASPxTextBox)
                {
                    ASPxTextBox textBox = (ASPxTextBox)editFormCtrlData.mControl;
                    // The sent-quantity box has no field of its own. UpdateQuantity decides how it
                    // changes Quantity and whether createDist is staged.
                    bool isSentQuantity = kvp.Key == "SentQuantityTextBox";
                    if (isSentQuantity)
                    {
                        UpdateQuantity(textBox, ref isDistribution, editForm, e);
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(FieldName))
                            continue;
                        e.SetNewValueStr(FieldName, textBox.Text);
                    }
                }
                else if (editFormCtrlData.mControl is ASPxDateEdit)
                {
                    if (string.IsNullOrEmpty(FieldName))
                        continue;
                    ASPxDateEdit dateEdit = (ASPxDateEdit)editFormCtrlData.mControl;
                    if (FieldName == "ActualDelivaryDate")
                        e.SetNewValueDateTime(FieldName, dateEdit.Date, null);
                    else
                        e.SetNewValueDateTime(FieldName, dateEdit.Date);
                }
                else if (editFormCtrlData.mControl is ASPxSpinEdit)
                {
                    if (string.IsNullOrEmpty(FieldName))
                        continue;
                    ASPxSpinEdit spinEdit = (ASPxSpinEdit)editFormCtrlData.mControl;
                    // A spin value too large for an int makes the cast throw OverflowException.
                    // The catch stores null instead of failing the whole update.
                    try
                    {
                        e.SetNewValueInt(FieldName, (int)spinEdit.Number);
                    }
                    catch
                    {
                        e.SetNewValueIntNull(FieldName);
                    }
                }
                else if (editFormCtrlData.mControl is ASPxComboBox)
                {
                    if (string.IsNullOrEmpty(FieldName))
                        continue;
                    ASPxComboBox comboBox = (ASPxComboBox)editFormCtrlData.mControl;
                    if (comboBox.Value == null) e.SetNewValueStr(FieldName, "");
                    else e.SetNewValueStr(FieldName, comboBox.Value.ToString());
                }
            }



            // When part of the order is split off, the row that stays is saved with no actual
            // delivery date.
            if (isDistribution)
            {
                e.SetNewValueDateTime("ActualDelivaryDate", null);
            }
            e.SetNewValueInt("UpdateBy", SessParam.UserId);
            e.SetNewValueDateTime("UpdateDate", DateTime.Now);
            
            // A rejected date check cancels the update, and createDist then never runs, so no
            // partial delivery is created for a failed save. A new page object serves each
            // request, so createDist is null here unless UpdateQuantity set it during this same
            // update.
            if (!CheckDates(e.Keys["WorkOrderId"].ToString(),
                e.NewValues["SendDate"],
                e.NewValues["RequestedDelivaryDate"],
                e.NewValues["PlannedDelivaryDate"],
                e.NewValues["ActualDelivaryDate"],
                e.NewValues["DateFieldA"],
                e.NewValues["DateFieldB"],
                e.NewValues["OriginalPlannedDeliveryDate"],
                e.NewValues["OriginalRequestedDeliveryDate"])
                )
                e.Cancel = true;
            else if (createDist != null)
                createDist();
            
        }


        private bool CheckDates(string WorkOrderId,object SendDate,object RequestedDelivaryDate,object PlannedDelivaryDate,object ActualDelivaryDate,object DateFieldA,object DateFieldB,object OriginalPlannedDeliveryDate, object OriginalRequestedDeliveryDate)
        {
            // Returns true only when the procedure's Answer output is exactly OK. Any other
            // answer, or an exception message, becomes the edit form error, and a passing check
            // clears that error.
            bool ans = true;

            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                SqlCommand cmd = new SqlCommand("CheckDatesOnUpdate", conn);

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("WorkOrderId", SqlDbType.Int);
                // The id is passed as text and each date as its ToString() text. ADO.NET converts
                // them to the declared Int and DateTime types when the command executes, so text
                // it cannot convert fails inside the try below. Dates that are null are simply not
                // sent.
                cmd.Parameters["WorkOrderId"].Value = WorkOrderId;

                if (SendDate!=null)
                {
                    cmd.Parameters.Add("NewSendDate", SqlDbType.DateTime);
                    cmd.Parameters["NewSendDate"].Value = SendDate.ToString();
                }
                if (RequestedDelivaryDate!=null)
                {
                    cmd.Parameters.Add("NewRequestedDelivaryDate", SqlDbType.DateTime);
                    cmd.Parameters["NewRequestedDelivaryDate"].Value = RequestedDelivaryDate.ToString();
                }
                if (PlannedDelivaryDate!=null)
                {
                    cmd.Parameters.Add("NewPlannedDelivaryDate", SqlDbType.DateTime);
                    cmd.Parameters["NewPlannedDelivaryDate"].Value = PlannedDelivaryDate.ToString();
                }
                if (ActualDelivaryDate!=null)
                {
                    cmd.Parameters.Add("NewActualDelivaryDate", SqlDbType.DateTime);
                    cmd.Parameters["NewActualDelivaryDate"].Value = ActualDelivaryDate.ToString();
                }
                if (DateFieldA!=null)
                {
                    cmd.Parameters.Add("NewDateFieldA", SqlDbType.DateTime);
                    cmd.Parameters["NewDateFieldA"].Value = DateFieldA.ToString();
                }
                if (DateFieldB!=null)
                {
                    cmd.Parameters.Add("NewDateFieldB", SqlDbType.DateTime);
                    cmd.Parameters["NewDateFieldB"].Value = DateFieldB.ToString();
                }
                if (OriginalPlannedDeliveryDate != null)
                {
                    cmd.Parameters.Add("NewOriginalPlannedDeliveryDate", SqlDbType.DateTime);
                    cmd.Parameters["NewOriginalPlannedDeliveryDate"].Value = OriginalPlannedDeliveryDate.ToString();
                }
                if (OriginalRequestedDeliveryDate != null)
                {
                    cmd.Parameters.Add("NewOriginalRequestedDeliveryDate", SqlDbType.DateTime);
                    cmd.Parameters["NewOriginalRequestedDeliveryDate"].Value = OriginalRequestedDeliveryDate.ToString();
                }

                // Output parameter of up to 64 characters that carries either OK or the message
                // shown to the user.
                cmd.Parameters.Add("Answer", SqlDbType.NVarChar, 64);
                cmd.Parameters["Answer"].Direction = ParameterDirection.Output;

                try
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    // A DBNull answer turns into empty text. That also fails the check, with an
                    // empty message.
                    if(cmd.Parameters["Answer"].Value.ToString() != "OK")
                    {
                        ans = false;
                        SetEditFormErrorMessage(cmd.Parameters["Answer"].Value.ToString());
                    }else
                        SetEditFormErrorMessage("");
                }
                catch (Exception ex)
                {
                    ans = false;
                    SetEditFormErrorMessage(ex.Message);
                }
                finally
                {
                    conn.Close();
                }
            }
            return ans;
        }


        protected void InventoryGrid_CustomButtonCallback(object sender, ASPxGridViewCustomButtonCallbackEventArgs e)
        {
            switch (e.ButtonID)
            {
                // Opens the split panel with an empty quantity. ShowSpliter also disables the grid
                // until the split is saved or cancelled.
                case "SpliterButton":
                    SetErrorMessage("");
                    SpliterTextBox.Text = "";
                    ShowSpliter(true);
                    break;
                case "NewCustomButton":
                    // NewCustomButton starts an insert, which saves through
                    // InventoryGrid_RowInserting. DisqualificationButton fills the disqualify
                    // panel from the focused row.
                    InventoryGrid.AddNewRow();
                    break;
                case "DisqualificationButton":
                    OpenDisqualifyPanel();
                    break;

            }


        }




        protected void SpliterCancelButton_Click(object sender, EventArgs e)
        {
            ShowSpliter(false);
        }


        /// <summary>
        /// Splits the focused order by the typed quantity through clsWorkOrder.SplitWorkOrder. A
        /// missing focused row or non-numeric text throws into the catch, which shows and logs the
        /// message and leaves the panel open.
        /// </summary>
        protected void SpliterUpdateButton_Click(object sender, EventArgs e)
        {
            try
            {
                SetErrorMessage("");
                int workorderID;
                if (!TryGetFocusedWorkOrderID(out workorderID))
                    throw new Exception("Invalid focus row");
                decimal value;
                if (!decimal.TryParse(SpliterTextBox.Text, out value))
                    throw new Exception("Invalid split quantity");
                clsWorkOrder.SplitWorkOrder(workorderID, value);
                ShowSpliter(false);
                InventoryGrid.DataBind();
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }
        }



        protected void DistributionGridView_BeforePerformDataSelect(object sender, EventArgs e)
        {
            if (!(sender is ASPxGridView))
                return;
            ASPxGridView gridView = (ASPxGridView)sender;
            // The detail grid asks for its master row's key. Only an int key is stored in the
            // session; any other key leaves the previous MasterWorkWorderID in place.
            object key = gridView.GetMasterRowKeyValue();
            if (!(key is int))
                return;
            SessParam.MasterWorkWorderID = (int)key;
        }

        protected void InventoryGrid_CustomUnboundColumnData(object sender, ASPxGridViewColumnDataEventArgs e)
        {
            // The grid raises this for each row and unbound column. Each balance or open-quantity
            // cell therefore makes its own clsWorkOrder call for that row's WorkOrderId.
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




        #region Private Methods
        /// <returns>Cancels if key is found</returns>
        private bool TestField(KeyValuePair<string, EditFormControl> kvp, string key, string text, ASPxDataInsertingEventArgs e)
        {
            // Returns false for any other key so the caller moves on. For the matching key it
            // reports the translated field name as missing and cancels the insert.
            if (kvp.Key != key)
                return false;
            SetMissingErrorMessage(text);
            e.Cancel = true;
            return true;
        }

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
        private void SetErrorMessage(Exception ex)
        {
            SetErrorMessage(ex.Message);
            Log.WriteError("", ex);
        }
        private string FormatCondition(string filter, string fieldName, string value)
        {
            // Empty or non-integer values leave the filter unchanged. For example, a filter of
            // "(originalWoForDist == null)" with CustomerId "17" becomes "(originalWoForDist ==
            // null) && (CustomerId == 17)", and "abc" adds nothing.
            if (string.IsNullOrEmpty(value))
                return filter;
            int id;
            if (!int.TryParse(value, out id))
                return filter;
            string condition = string.Format("({0} == {1})", fieldName, id);
            if (string.IsNullOrEmpty(filter))
                return condition;
            else
                return filter + " && " + condition;
        }
        private void InitializeDataSource()
        {
            // Builds the LinqDataSource Where string: top-level orders, optional customer and
            // contractor ids from the session, and an actual delivery date before
            // Utils.CanceledDate or null. The cut-off date is inserted as its ToString() text
            // inside quotes.
            string filter = "(originalWoForDist == null)";
            filter = FormatCondition(filter, "CustomerId", SessParam.CustomerId);
            filter = FormatCondition(filter, "ContractorId", SessParam.ContractorID);

            string date = Utils.CanceledDate.ToString();
            filter += " && (ActualDelivaryDate.Value.CompareTo(  \"" + date + "\") == -1 || ActualDelivaryDate == null)";
            InventoryDataSource.Where = filter; 
        }
        private void SetClient()
        {
            // The IsClient query key makes the user a client: CustomerId becomes the user's
            // organization and ContractorId may come from the query. Without that key the user is
            // a contractor: ContractorID becomes the user's organization and ClientID may come
            // from the query.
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
            // The dictionary key is translated, so the message reads as "Missing" followed by the
            // localized field label.
            SetEditFormErrorMessage("Missing " + Dictionary.Translate(dictKey));
        }
        private void SetEditFormErrorMessage(string text)
        {
            SessParam.EditFormErrorMessage = text;
        }
        private void UpdateQuantity(ASPxTextBox textBox, ref bool isDistribution,
            InventoryEditForm editForm, ASPxDataUpdatingEventArgs e)
        {
            decimal currentQuantity;
            // Does nothing if there is no focused row, the stored Quantity is not a decimal, the
            // text does not parse, or the value is unchanged.
            if (!TryGetDecimalFocusedRowValue("Quantity", out currentQuantity))
                return;
            decimal newQuantity;
            if (!decimal.TryParse(textBox.Text, out newQuantity))
                return;
            if (decimal.Equals(currentQuantity, newQuantity))
                return;
            // With a current quantity of 100 and 30 entered, the order keeps 70 and createDist is
            // staged to deliver 30. If 120 is entered, the quantity simply becomes 120.
            if (newQuantity < currentQuantity)
            {
                isDistribution = true;
                int workOrderId;
                if (!TryGetFocusedWorkOrderID(out workOrderId))
                    throw new Exception("Invalid focuse row");
                // The dates are read now and captured in the closure, so createDist uses these
                // form values even though it runs only after CheckDates.
                DateTime? actualDeliveryDate = editForm.GetDate("ActualDelivaryDate");
                DateTime? plannedDeliveryDate = editForm.GetDate("PlannedDelivaryDate");
                createDist = () => clsWorkOrder.CreateDist(workOrderId, newQuantity, actualDeliveryDate, plannedDeliveryDate);
                e.SetNewValueDecimal("Quantity", currentQuantity - newQuantity);
            }
            else if (newQuantity > currentQuantity)
            {
                e.SetNewValueDecimal("Quantity", newQuantity);
                return;
            }

        }
        private void ShowSpliter(bool value)
        {
            // The split panel and the grid are never enabled together.
            SpliterPanelNew.Visible = value;
            InventoryGrid.Enabled = !value;
        }
        private bool TryGetFocusedWorkOrderID(out int woID)
        {
            return TryGetIntFocusedRowValue(@"WorkOrderId", out woID);
        }

        private bool TryGetFocusedRowValue(string fieldName, out object value)
        {
            // A FocusedRowIndex of -1 means no row is focused. When a row is focused the method
            // returns true, even if the field's value is null.
            if (InventoryGrid.FocusedRowIndex == -1)
            {
                value = null;
                return false;
            }
            else
            {
                value = InventoryGrid.GetRowValues(InventoryGrid.FocusedRowIndex, fieldName);
                return true;
            }
        }

        private bool TryGetDecimalFocusedRowValue(string fieldName, out decimal value)
        {
            object temp;
            if (TryGetFocusedRowValue(fieldName, out temp))
            {
                if (temp is decimal)
                {
                    value = (decimal)temp;
                    return true;
                }
            }
            // No focused row, or a value of another type such as a database null, returns false
            // with decimal.MinValue. The int and date helpers below follow the same pattern.
            value = decimal.MinValue;
            return false;
        }
        private DateTime? GetDateFocusedRowValue(string fieldName)
        {
            DateTime temp;
            if (TryGetDateFocusedRowValue(fieldName, out temp))
                return temp;
            else
                return null;
        }
        private bool TryGetDateFocusedRowValue(string fieldName, out DateTime value)
        {
            object temp;
            if (TryGetFocusedRowValue(fieldName, out temp))
            {
                if (temp is DateTime)
                {
                    value = (DateTime)temp;
                    return true;
                }
            }
            value = DateTime.MinValue;
            return false;
        }
        private bool TryGetIntFocusedRowValue(string fieldName, out int value)
        {
            object temp;
            if (TryGetFocusedRowValue(fieldName, out temp))
            {
                if (temp is int)
                {
                    value = (int)temp;
                    return true;
                }
            }
            value = int.MinValue;
            return false;
        }
        #endregion

        protected void RemoveSelectedPaka(object sender, EventArgs e)
        {
            TMPMessageLabel.Text = "";
            // The hidden field holds comma-separated ids. An empty field splits into one empty id,
            // which is passed on like any other.
            string[] WOIds = ToRemoveArrayHiddenField.Value.Split(',');
            for (int i = 0; i < WOIds.Length; i++)
            {
                // The grid rebinds after each id, not once at the end.
                RemoveWorkOrder(WOIds[i]);
                InventoryGrid.DataBind();
            }
            ToRemoveArrayHiddenField.Value = "";
        }

        /// <summary>
        /// Marks one order as deleted through MarkOrderAsDeleted, recording the current user.
        /// Failures are appended to the message label instead of thrown, so a batch in
        /// RemoveSelectedPaka carries on after a bad id.
        /// </summary>
        private void RemoveWorkOrder(string WOId)
        {
            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                SqlCommand cmd = new SqlCommand("MarkOrderAsDeleted", conn);

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("OrderId", SqlDbType.Int);
                cmd.Parameters["OrderId"].Value = WOId;

                cmd.Parameters.Add("UpdatedBy", SqlDbType.Int);
                cmd.Parameters["UpdatedBy"].Value = SessParam.UserId;

                try
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    TMPMessageLabel.Text += "OrderId " + WOId + " deleted successfully<br /> ";
                }
                catch (Exception E)
                {
                    TMPMessageLabel.Text += E.Message;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Attaches one cancel reason to an order. Unlike RemoveWorkOrder, it logs and rethrows, so
        /// DisqualifyWorkOrder shows the failure in its own catch.
        /// </summary>
        private void AddCancelReasonToPaka(string ReasonId, string WOId)
        {
            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                SqlCommand cmd = new SqlCommand("GalveRo_AddWOCancelReason", conn);

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("WorkOrderId", SqlDbType.Int);
                cmd.Parameters["WorkOrderId"].Value = WOId;

                cmd.Parameters.Add("CancelReason", SqlDbType.Int);
                cmd.Parameters["CancelReason"].Value = ReasonId;

                try
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
                catch (Exception E)
                {
                    Log.WriteError(E.Message);
                    throw;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        private bool IsGroupRow(int visibleIndex)
        {
            // Data rows sit at a level equal to the number of grouped columns. With two grouped
            // columns, group rows are at levels 0 and 1 and data rows at level 2.
            int rowLevel = InventoryGrid.GetRowLevel(visibleIndex);
            return rowLevel != InventoryGrid.GetGroupedColumns().Count;
        }

        /// <summary>
        /// false = No Debate :: true = Debate
        /// </summary>
        protected bool IsRowMarked(object OrderId)
        {
            return false;
        }

        protected void InventoryGrid_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e)
        {
            // Any exception is swallowed so that one row's failure does not stop the grid from
            // rendering the others.
            try
            {
                if (e.RowType != GridViewRowType.Data) return;
                if (IsRowMarked(e.GetValue("WorkOrderId")))
                {
                    e.Row.BackColor = System.Drawing.Color.LightBlue;
                    e.Row.ForeColor = System.Drawing.Color.Black;
                }

                // In the Alerts demo stage, the second and seventh data rows prepared in this
                // request are highlighted.
                if ((string)Session["DemoStage"] == "Alerts")
                {
                    if (CurrentrowNum == 2 || CurrentrowNum == 7)
                    {
                        e.Row.BackColor = System.Drawing.Color.LightBlue;
                        e.Row.ForeColor = System.Drawing.Color.Black;
                    }
                    CurrentrowNum++;
                }
            }
            catch
            {
                //Nothing
            }

           
        }

        protected void btnPdfExport_Click(object sender, EventArgs e)
        {
            // Clearing the response first keeps page output from coming before the exported file.
            // The XLS, XLSX and RTF handlers below do the same.
            Response.Clear();
            gridExport.WritePdfToResponse();
        }

        protected void btnXlsExport_Click(object sender, EventArgs e)
        {
            // Advances the demo code from 3 to 4 only when the click came from the ExportToXLS
            // button.
            if ((string)Session["DemoCode"] == "3" && (sender as System.Web.UI.Control).ID == "ExportToXLS")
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
            // http://documentation.devexpress.com/#AspNet/DevExpressWebASPxGridViewASPxGridViewExporter_WriteCsvToResponsetopic
            gridExport.WriteCsvToResponse();
        }

        protected string GetOrgNameById(object _OrgId)
        {
            string OrgName = "";
            // A null id, non-numeric text or a failed lookup all produce an empty name.
            try { OrgName = clsOrganization.GetOrgNameById(int.Parse(_OrgId.ToString())); }
            catch { }
            return OrgName;
        }

        protected void MarkSelectedAsDebate(object sender, EventArgs e)
        {
            TMPMessageLabel.Text = "";
            // Each comma-separated id gets its own connection and ToggleDebateValue call. Errors
            // are appended to the label per id, so the remaining ids are still toggled.
            string[] WOIds = ToggleDebateArrayHiddenField.Value.Split(',');
                for (int i = 0; i < WOIds.Length; i++)
                {
                    using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
                    {
                        SqlCommand sqlCmd = new SqlCommand("ToggleDebateValue", conn);

                        sqlCmd.CommandType = CommandType.StoredProcedure;

                        sqlCmd.Parameters.Add("OrderId", SqlDbType.Int);
                        sqlCmd.Parameters["OrderId"].Value = WOIds[i];
                        sqlCmd.Parameters.Add("UpdatedBy", SqlDbType.Int);
                        sqlCmd.Parameters["UpdatedBy"].Value = SessParam.UserId;

                        try
                        {
                            conn.Open();
                            sqlCmd.ExecuteNonQuery();
                            TMPMessageLabel.Text += "OrderId " + WOIds[i] + " toggled<br /> ";
                        }
                       catch (Exception Ex)
                       {
                           TMPMessageLabel.Text += (Ex.Message + "<br />");
                        }
                      finally
                      {
                        conn.Close();
                      }
                }
                
           // Rebinds after each id, inside the loop.
           InventoryGrid.DataBind();
            }
        // Cleared so that the next postback does not toggle the same ids again.
        ToggleDebateArrayHiddenField.Value = "";
    }


        #region Disqualify functions
        protected void CancelDisqualify(object sender, EventArgs e)
        {
            HideDisqualifyPanel();
        }

        private void HideDisqualifyPanel()
        {
            // Clears the stored order id and quantity, so a later disqualify cannot act on the
            // order that was shown before.
            DisqualifyWOId.Value = "";
            QuantityHF.Value = "";
            DisqualifyMessageLabel.Text = "";
            DisqualifyQtyTextBox.Text = "";
            DisqualifyPanel.Visible = false;
        }

        protected void DisqualifyWorkOrder(object sender, EventArgs e)
        {
            // Needs a quantity and at least one ticked reason before any parsing. Parse failures
            // on the hidden fields or the typed quantity land in the catch and are shown in the
            // panel.
            if (CanDisqualify())
            {
                try
                {
                    int dWOId = int.Parse(DisqualifyWOId.Value);
                    decimal dQty = decimal.Parse(DisqualifyQtyTextBox.Text.Trim());
                    decimal currQty = decimal.Parse(QuantityHF.Value);
                    if (dQty > currQty)
                        DisqualifyMessageLabel.Text = "Disqualify amount is larger then quantity";
                    else
                    {
                        // Disqualifying the full quantity deletes the whole order, attaches the
                        // reasons to it and closes the panel.
                        if (dQty == currQty)
                        {
                            RemoveWorkOrder(dWOId.ToString());
                            SetDisqualifyReasons(dWOId);
                            HideDisqualifyPanel();
                        }else
                        {
                            // A partial amount splits the order. The reasons go to the new order
                            // that clsWorkOrder.SplitWorkOrderWithDisqalify returns for the
                            // disqualified part.
                            int newWOId = clsWorkOrder.SplitWorkOrderWithDisqalify(dWOId, dQty);
                            SetDisqualifyReasons(newWOId);
                        }

                        DisqualifyQtyTextBox.Text = "";
                        foreach (RepeaterItem itemRepeater in DeleteReasonsRepeater.Items) 
                        {
                            (itemRepeater.FindControl("ReasonCheckBox") as CheckBox).Checked = false;
                        }
                        // Updates the shown and stored quantity so that further disqualifications
                        // check against the remainder. With 10 units and 4 disqualified, "Current
                        // quantity: 10" becomes "Current quantity: 6" and QuantityHF becomes 6.
                        QtyLabel.Text = QtyLabel.Text.Replace("Current quantity: " + QuantityHF.Value, "Current quantity: " + (currQty - dQty));
                        QuantityHF.Value = (currQty - dQty).ToString();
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
        
        private bool CanDisqualify()
        {
            bool CheckBoxSelected = false;
            // Blank or whitespace-only quantity text fails at once. Otherwise at least one reason
            // check box must be ticked.
            if (DisqualifyQtyTextBox.Text.Trim().Length == 0)
                return false;
            else
            {
                for (int i = 0; i < DeleteReasonsRepeater.Items.Count; i++)
                {
                    if ((DeleteReasonsRepeater.Items[i].FindControl("ReasonCheckBox") as CheckBox).Checked)
                        CheckBoxSelected = true;
                }
                return CheckBoxSelected;
            }
        }
        protected void SetDisqualifyReasons(int WOId)
        {
            // Each ticked reason is saved through AddCancelReasonToPaka using its
            // ReasonIdHiddenField value, then unticked. A failure rethrown there stops the
            // remaining reasons.
            for (int i = 0; i < DeleteReasonsRepeater.Items.Count; i++)
            {
                if ((DeleteReasonsRepeater.Items[i].FindControl("ReasonCheckBox") as CheckBox).Checked)
                {
                    AddCancelReasonToPaka((DeleteReasonsRepeater.Items[i].FindControl("ReasonIdHiddenField") as HiddenField).Value, WOId.ToString());
                    (DeleteReasonsRepeater.Items[i].FindControl("ReasonCheckBox") as CheckBox).Checked = false;
                }
            }
        }
       
        protected void OpenDisqualifyPanel()
        {
            object CustomerWONum = null;
            object ContractorWONum = null;
            object CustomerCatNum = null;
            object ContractorCatNum = null;
            int WOId=0;
            decimal Qty = 0;

            DisqualifyQtyTextBox.Text = "";

            // All six reads must succeed; the last two also require an int id and a decimal
            // quantity. The id and quantity are kept in hidden fields so that DisqualifyWorkOrder
            // can act on a later postback without relying on the focused row.
            if (TryGetFocusedRowValue("CustomerWorkOrderNumber", out CustomerWONum)
                && TryGetFocusedRowValue("ContractorWorkOrderNumber", out ContractorWONum)
                && TryGetFocusedRowValue("CustomerCatalougeCode", out CustomerCatNum)
                && TryGetFocusedRowValue("ContractorCatalogueCode", out ContractorCatNum)
                && TryGetFocusedWorkOrderID(out WOId)
                && TryGetDecimalFocusedRowValue("Quantity", out Qty))
            {
                DisqualifyWOId.Value = WOId.ToString();
                QuantityHF.Value = Qty.ToString();
                DisqualifyMessageLabel.Text = "";
                // QtyLabel renders markup such as the <br />, so the order and catalogue values
                // are HTML-encoded before being joined in. The "Current quantity: " text is later
                // replaced by DisqualifyWorkOrder.
                QtyLabel.Text = "Work order details: " + System.Web.HttpUtility.HtmlEncode((string)CustomerWONum) + " " + System.Web.HttpUtility.HtmlEncode((string)ContractorWONum) + " " + System.Web.HttpUtility.HtmlEncode((string)CustomerCatNum) + " " + System.Web.HttpUtility.HtmlEncode((string)ContractorCatNum) + "<br /> Current quantity: " + Qty.ToString() + ". Disqualify quantity: ";
                DisqualifyPanel.Visible = true;
                PostDisqualifyMessage.Visible = false;
            }else
            {
                DisqualifyMessageLabel.Text = "Failed to read work order details";
            }


        }
        #endregion
    }
}
