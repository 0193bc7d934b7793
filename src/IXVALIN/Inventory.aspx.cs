/*
 * Runs an ASP.NET page that lists work orders in a DevExpress grid, limited to rows where the
 * session's organization is the customer or the contractor. On first load, Page_Load sets up
 * session state, column visibility, text direction and page size. On every request it rebuilds the
 * LINQ filter, the SQL select and the edit-form template. The insert and update handlers copy
 * values from the InventoryEditForm control dictionary into the grid's new values. Updates are
 * then checked by a date stored procedure before the deferred partial delivery held in createDist
 * runs. Splitting, disqualifying, mass deletion and debate toggling are separate postbacks that
 * call the business layer or stored procedures and then rebind the grid.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.Data;
using DevExpress.Data;

namespace LANVOVEX.IXVALIN
{
    public partial class Inventory : LANVOVEX.Bll.BasePage
    {       
        /// <summary>
        /// Kept in ViewState so that the title translated on the first load can be put back on
        /// every postback.
        /// </summary>
        private string InitTitle { get { return (string)ViewState["InitTitle"]; } set { ViewState["InitTitle"] = value; } }
        /// <summary>
        /// Set only by UpdateQuantity when the sent quantity goes down, and null otherwise. Because
        /// it is an instance field of the page, it lasts for the current request only.
        /// </summary>
        private Action createDist; // the partial delivery, made once the dates are checked

        #region Private methods
        /// <summary>
        /// Fields are not zero-padded, so 5 minutes, 7 seconds and 42 ms give "5:7,42".
        /// </summary>
        string CurDate()
        {
            return DateTime.Now.Minute + ":" + DateTime.Now.Second + "," + DateTime.Now.Millisecond;
        }
        #endregion

        #region Events 
        private int DaysAgoAllowed = 7;
        /// <summary>
        /// Counts data rows rendered in this request while the session's DemoStage is "Alerts". It
        /// starts at 1, and InventoryGrid_HtmlRowPrepared highlights the rows where it equals 2 or
        /// 7.
        /// </summary>
        private int CurrentrowNum = 1;

        #region Page events
        protected void Page_Load(object sender, EventArgs e)
        {
            // Title is assigned again from ViewState on postback; the translation itself is only
            // looked up on the first load.
            if (!IsPostBack)
                InitTitle = Dictionary.Translate("Master.Title");
            else
                Title = InitTitle;

            // On the first load without a doPostBack query value, the referrer is stored (or the
            // current URL when there is none), the splitter is hidden and the error label is
            // cleared.
            if (!IsPostBack && Request.QueryString["doPostBack"] == null)
            {
               
                if (Request.ServerVariables["HTTP_REFERER"] != null)
                    ViewState["Referer"] = Request.ServerVariables["HTTP_REFERER"];
                else
                    ViewState["Referer"] = Request.Url.ToString();
                
                ShowSpliter(false);
                SetErrorMessage("");
            }
            if (!IsPostBack)
            {
                // Both filter ids are reset before SetClient, so values left in session by an
                // earlier visit cannot narrow InitializeDataSource's filter unless the query
                // string supplies them again.
                SessParam.CustomerId = string.Empty;
                SessParam.ContractorID = string.Empty;
                SetClient();
                // Each role sees the name of the other party: clients see the contractor column
                // and everyone else sees the customer column.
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
                // Only the "he" culture switches the grid to right-to-left with right-aligned
                // headers.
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
                // Session["UserId"] must hold a numeric value, otherwise the parse throws. The
                // user's DefaultLinesinGrid sets the page size, and 10 is used when it is null.
                int UserId = int.Parse(Session["UserId"].ToString());
                LANVOVEX.Bll.clsUser user = new LANVOVEX.Bll.clsUser(UserId);
                if (user.Data.DefaultLinesinGrid != null)
                    InventoryGrid.SettingsPager.PageSize = (int)user.Data.DefaultLinesinGrid;
                else
                    InventoryGrid.SettingsPager.PageSize = 10;

                // By De Morgan the expression is true when the role is Role60_Admin, or the
                // organization is 51 or 52, or the organization is 53. For example, a non-admin
                // user of organization 53 sees the button, while a non-admin of organization 40
                // does not.
                DeleteSelectedButton.Visible =   !((SessParam.RoleId != (int)LANVOVEX.Bll.clsUser.enumRoleId.Role60_Admin) && (SessParam.OrganizationId != 51) &&  (SessParam.OrganizationId != 52)) ||   (SessParam.OrganizationId == 53);
                // The debate button is shown only to organizations 25 and 46.
                MarkSelectedDebate.Visible = (SessParam.OrganizationId == 25) || (SessParam.OrganizationId == 46);

                // set reasons based on org id
                DeleteReasonsDataSource.SelectParameters.Add("OrganizationId",SessParam.OrganizationId.ToString());

                //change  order of columns for organization 51
                if (SessParam.OrganizationId == 51)
                {
                    // Moves the columns at collection indices 7–11, 13 and 16–19 to visible
                    // positions 11–20. The indices refer to column order in the markup, so adding
                    // or removing a column there changes which columns get moved.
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
            
            // Runs on every request. The edit-form template is assigned in code, so it must be set
            // again on each request before the row insert and update events read
            // InventoryGrid.Templates.EditForm.
            InitializeDataSource();
            InventorySQLDataSource.SelectCommand = SQLDataSourceCommandText();
            InventoryGrid.Templates.EditForm = new InventoryEditForm();
        }

        /// <summary>
        /// Builds the select for InventorySQLDataSource. It takes only top-level rows
        /// (originalWoForDist null) and matches CustomerId or ContractorId against the
        /// organization, depending on IsClient. The ORDER BY uses a CASE on each date to put null
        /// dates before non-null ones, then sorts that date descending. For example, a row with no
        /// actual delivery date comes before one delivered last week. Ties fall through to
        /// DateFieldB, then PlannedDelivaryDate, and finally WorkOrderId descending.
        /// </summary>
        public string SQLDataSourceCommandText()
        {
            return  @"SELECT * FROM WorkOrdersView 
                     WHERE (originalWoForDist IS NULL) 
                       AND "
                        + (SessParam.IsClient ? ("CustomerId = " + SessParam.OrganizationId) : ("ContractorId = " + SessParam.OrganizationId)) + @"AND (ActualDelivaryDate IS NULL OR ActualDelivaryDate <> '2099-01-01')
                       ORDER BY 
                        CASE WHEN ActualDelivaryDate IS NULL THEN CONVERT(bit, 1) ELSE Convert(bit, 0) END DESC,
                        ActualDelivaryDate desc,
                        CASE WHEN DateFieldB IS NULL THEN CONVERT(bit, 1) ELSE Convert(bit, 0) END DESC,
                        DateFieldB desc,
                        CASE WHEN PlannedDelivaryDate IS NULL THEN CONVERT(bit, 1) ELSE Convert(bit, 0) END DESC,
                        PlannedDelivaryDate desc, WorkOrderId DESC";
        }
        #endregion

        #region InventoryGrid events
        /// <summary>
        /// The session flag is set here and cleared by the cancel and RowUpdated handlers.
        /// </summary>
        protected void InventoryGrid_StartRowEditing(object sender, ASPxStartRowEditingEventArgs e)
        {
            SessParam.WorkOrderEditing = true;
        }

        protected void InventoryGrid_CancelRowEditing(object sender, ASPxStartRowEditingEventArgs e)
        {
            SessParam.WorkOrderEditing = false;
            // Clears any edit-form error so that the next time the form opens it does not show the
            // message from this attempt.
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
        /// <summary>
        /// Copies each edit-form control into e.NewValues. Blank required text boxes cancel the
        /// insert with a "Missing" message. Spin values outside their range become null. Two combo
        /// boxes without a field name are matched by their dictionary key. After the loop, the
        /// customer and contractor ids and the audit fields are filled in from the session.
        /// </summary>
        protected void InventoryGrid_RowInserting(object sender, ASPxDataInsertingEventArgs e)
        {
            // When the template is not an InventoryEditForm, the insert goes ahead with the grid's
            // own values unchanged.
            if (InventoryGrid.Templates == null)
                return;

            if (!(InventoryGrid.Templates.EditForm is InventoryEditForm))
                return;

            InventoryEditForm editForm = (InventoryEditForm)InventoryGrid.Templates.EditForm;
            EditFormDictionary formDict = editForm.mEditFormDictionary;

            foreach (KeyValuePair<string, EditFormControl> kvp in formDict)
            {
                EditFormControl fc = kvp.Value;
                string fieldName = fc.mFieldName;

                if (fc.mControl is ASPxTextBox)
                {
                    if (String.IsNullOrEmpty(fieldName))
                        continue;

                    ASPxTextBox textBox = (ASPxTextBox)fc.mControl;
                    string text = textBox.Text;

                    // Which text box is required depends on the role: contractors must fill in the
                    // contractor work order number, clients the client number, and both must give
                    // the quantity. TestField only acts when the key matches, so any other blank
                    // text box falls through and is stored as an empty string.
                    if (String.IsNullOrEmpty(text))
                    {
                        if (!SessParam.IsClient)
                        {
                            if (TestField(kvp, "ContractorWorkOrderNumberTextBox", "ContractoreditWoForm.contractorWoNum", e))
                                return;
                        }
                        if (SessParam.IsClient)
                        {
                            if (TestField(kvp, "ClientWorkOrderNumberTextBox", "ClienteditWoForm.clientWoNum", e))
                                return;
                        }
                        if (TestField(kvp, "QuantityTextBox", "ContractoreditWoForm.Quantity", e))
                            return;
                        
                    }

                    e.SetNewValueStr(fieldName, text);
                }
                else if (fc.mControl is ASPxDateEdit)
                {
                    if (String.IsNullOrEmpty(fieldName))
                        continue;

                    ASPxDateEdit dateEdit = (ASPxDateEdit)fc.mControl;
                    e.SetNewValueDateTime(fieldName, dateEdit.Date);
                }
                else if (fc.mControl is ASPxSpinEdit)
                {
                    if (String.IsNullOrEmpty(fieldName))
                        continue;

                    ASPxSpinEdit spinEdit = (ASPxSpinEdit)fc.mControl;
                    decimal num = spinEdit.Number;
                    // Out-of-range numbers are stored as null instead of being clamped. For
                    // example, with MinValue 0 and MaxValue 100, a value of 150 is saved as null.
                    // The int cast truncates, so 2.7 becomes 2.
                    if (spinEdit.MinValue <= num && num <= spinEdit.MaxValue)
                        e.SetNewValueInt(fieldName, (int)num);
                    else
                        e.SetNewValueIntNull(fieldName);
                }
                else if (fc.mControl is ASPxComboBox)
                {
                    if (String.IsNullOrEmpty(fieldName))
                    {
                        // The contractor combo is required, and its Value must parse as an int.
                        // For a contractor user this value becomes the CustomerId further down.
                        if (kvp.Key == "ContractorIdComboBox")
                        {
                            ASPxComboBox comboBox = (ASPxComboBox)fc.mControl;
                            if (String.IsNullOrEmpty(comboBox.Text))
                            {
                                SetMissingErrorMessage("ContractoreditWoForm.ContractorId");
                                e.Cancel = true;
                                return;
                            }
                            e.SetNewValueInt("ContractorId", int.Parse(comboBox.Value.ToString()));
                        }
                        else if (kvp.Key == "TextFieldBTextBox")
                        {
                            ASPxComboBox comboBox = (ASPxComboBox)fc.mControl;
                            if (comboBox.Value == null)
                                e.SetNewValueStr("TextFieldB", "");
                            else
                                e.SetNewValueStr("TextFieldB", comboBox.Value.ToString());
                        }
                        // Key-matched combos skip the field-name branch below, so TextFieldB is
                        // never written twice.
                        continue;
                    }

                    if (fieldName == "TextFieldB")
                    {
                        ASPxComboBox comboBox = (ASPxComboBox)fc.mControl;
                        if (comboBox.Value == null)
                            e.SetNewValueStr("TextFieldB", "");
                        else
                            e.SetNewValueStr("TextFieldB", comboBox.Value.ToString());
                    }
                }
            }

            // A client is always the customer, and the combo's ContractorId stays as it is. For a
            // contractor, the combo's choice moves into CustomerId and ContractorId is replaced by
            // the organization itself. This relies on ContractorId having been set by the combo
            // step in the loop.
            if (SessParam.IsClient)
            {
                e.SetNewValueStr("CustomerId", SessParam.OrganizationId.ToString());
            }
            else
            {
                e.SetNewValueStr("CustomerId", e.NewValues["ContractorId"].ToString());
                e.SetNewValueStr("ContractorId", SessParam.OrganizationId.ToString());
            }
            e.SetNewValueInt("UpdateBy", SessParam.UserId);
            e.SetNewValueDateTime("UpdateDate", DateTime.Now);
            e.SetNewValueDateTime("DateCreated", DateTime.Now);
        }

        /// <summary>
        /// Copies enabled edit-form controls into e.NewValues. Disabled controls are skipped, so
        /// read-only fields keep their stored values. SentQuantityTextBox goes through
        /// UpdateQuantity, which may rewrite Quantity and prepare createDist. The stored-procedure
        /// date check then decides between cancelling the update and creating the partial delivery.
        /// </summary>
        protected void InventoryGrid_RowUpdating(object sender, ASPxDataUpdatingEventArgs e)
        {
            if (InventoryGrid.Templates == null)
                return;

            if (!(InventoryGrid.Templates.EditForm is InventoryEditForm))
                return;

            bool isDistribution = false;
            InventoryEditForm editForm = (InventoryEditForm)InventoryGrid.Templates.EditForm;
            EditFormDictionary formDict = editForm.mEditFormDictionary;

            foreach (KeyValuePair<string, EditFormControl> kvp in formDict)
            {
                EditFormControl fc = kvp.Value;
                string fieldName = fc.mFieldName;

                if (!fc.mControl.Enabled)
                    continue;

                if (fc.mControl is ASPxTextBox)
                {
                    ASPxTextBox textBox = (ASPxTextBox)fc.mControl;

                    // The sent-quantity box is handled by its key, whether or not it has a field
                    // name.
                    bool isSentQuantity = kvp.Key == "SentQuantityTextBox";
                    if (isSentQuantity)
                    {
                        UpdateQuantity(textBox, ref isDistribution, editForm, e);
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(fieldName))
                            continue;

                        e.SetNewValueStr(fieldName, textBox.Text);
                    }
                }
                else if (fc.mControl is ASPxDateEdit)
                {
                    if (String.IsNullOrEmpty(fieldName))
                        continue;

                    ASPxDateEdit dateEdit = (ASPxDateEdit)fc.mControl;
                    if (fieldName == "ActualDelivaryDate")
                        e.SetNewValueDateTime(fieldName, dateEdit.Date, null);
                    else
                        e.SetNewValueDateTime(fieldName, dateEdit.Date);
                }
                else if (fc.mControl is ASPxSpinEdit)
                {
                    if (String.IsNullOrEmpty(fieldName))
                        continue;

                    ASPxSpinEdit spinedit = (ASPxSpinEdit)fc.mControl;
                    // A spin value that cannot be converted to int, or any failure while setting
                    // it, stores null instead of aborting the whole update.
                    try
                    {
                        e.SetNewValueInt(fieldName, (int)spinedit.Number);
                    }
                    catch
                    {
                        e.SetNewValueIntNull(fieldName);
                    }
                }
                else if (fc.mControl is ASPxComboBox)
                {
                    // Unlike on insert, combos without a field name are ignored on update.
                    if (String.IsNullOrEmpty(fieldName))
                        continue;
                    ASPxComboBox comboBox = (ASPxComboBox)fc.mControl;
                    if (comboBox.Value == null)
                        e.SetNewValueStr(fieldName, "");
                    else
                        e.SetNewValueStr(fieldName, comboBox.Value.ToString());
                }
            }

            // In a distribution, this row keeps only the remaining quantity and its actual
            // delivery date is cleared. The date read from the form goes to the new delivery
            // through createDist instead.
            if (isDistribution)
            {
                e.SetNewValueDateTime("ActualDelivaryDate", null);
            }

            e.SetNewValueInt("UpdateBy", SessParam.UserId);
            e.SetNewValueDateTime("UpdateDate", DateTime.Now);



            // The check runs after all new values are set. If it fails, e.Cancel stops the update
            // and createDist is not called, so neither the row change nor the partial delivery is
            // saved. CheckDates has already stored the message.
            if (!CheckDates(e.Keys["WorkOrderId"].ToString()
                            , e.NewValues["SendDate"]
                            , e.NewValues["RequestedDelivaryDate"]
                            , e.NewValues["PlannedDelivaryDate"]
                            , e.NewValues["ActualDelivaryDate"]
                            , e.NewValues["DateFieldA"]
                            , e.NewValues["DateFieldB"]
                            , e.NewValues["OriginalPlannedDeliveryDate"]
                            , e.NewValues["OriginalRequestedDeliveryDate"]
                ))
                e.Cancel = true;
            else if (createDist != null)
                createDist();

        }

        /// <summary>
        /// Calls the CheckDatesOnUpdate stored procedure with the work order id plus one parameter
        /// for each date that is not null; null dates are simply not passed. An Answer of "OK"
        /// clears the edit-form error and returns true. Any other answer becomes the error text and
        /// returns false. A DBNull answer turns into an empty string, which also fails. Exceptions
        /// from connecting or executing also return false, with the exception message shown.
        /// </summary>
        private bool CheckDates(string WorkOrderId, object SendDate, object RequestedDelivaryDate, object PlannedDelivaryDate, object ActualDelivaryDate, object DateFieldA, object DateFieldB, object OriginalPlannedDeliveryDate, object OriginalRequestedDeliveryDate)
        {
            bool ret = true;
            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                SqlCommand cmd = new SqlCommand("CheckDatesOnUpdate", conn);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("WorkOrderId", SqlDbType.Int);
                cmd.Parameters["WorkOrderId"].Value = WorkOrderId;

                if (SendDate != null)
                {
                    cmd.Parameters.Add("NewSendDate", SqlDbType.DateTime);
                    cmd.Parameters["NewSendDate"].Value = SendDate.ToString();
                }
                if (RequestedDelivaryDate != null)
                {
                    cmd.Parameters.Add("NewRequestedDelivaryDate", SqlDbType.DateTime);
                    cmd.Parameters["NewRequestedDelivaryDate"].Value = RequestedDelivaryDate.ToString();
                }
                if (PlannedDelivaryDate != null)
                {
                    cmd.Parameters.Add("NewPlannedDelivaryDate", SqlDbType.DateTime);
                    cmd.Parameters["NewPlannedDelivaryDate"].Value = PlannedDelivaryDate.ToString();
                }
                if (ActualDelivaryDate != null)
                {
                    cmd.Parameters.Add("NewActualDelivaryDate", SqlDbType.DateTime);
                    cmd.Parameters["NewActualDelivaryDate"].Value = ActualDelivaryDate.ToString();
                }
                if (DateFieldA != null)
                {
                    cmd.Parameters.Add("NewDateFieldA", SqlDbType.DateTime);
                    cmd.Parameters["NewDateFieldA"].Value = DateFieldA.ToString();
                }
                if (DateFieldB != null)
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
                
                // The procedure's answer is read as nvarchar of up to 64 characters.
                cmd.Parameters.Add("Answer", SqlDbType.NVarChar, 64);
                cmd.Parameters["Answer"].Direction = ParameterDirection.Output;
                try
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    if (cmd.Parameters["Answer"].Value.ToString() != "OK")
                    {
                        ret = false;
                        SetEditFormErrorMessage(cmd.Parameters["Answer"].Value.ToString());
                    }
                    else
                    {
                        SetEditFormErrorMessage("");
                    }
                }
                catch (Exception ex)
                {
                    ret = false;
                    SetEditFormErrorMessage(ex.Message);
                }
                finally
                {
                    conn.Close();
                }
            }
            return ret;
        }

        /// <summary>
        /// SpliterButton opens the split panel and locks the grid. NewCustomButton starts a new
        /// row, which later passes through InventoryGrid_RowInserting. DisqualificationButton loads
        /// the focused row into the disqualify panel. Other button ids do nothing.
        /// </summary>
        protected void InventoryGrid_CustomButtonCallback(object sender, ASPxGridViewCustomButtonCallbackEventArgs e)
        {
            switch (e.ButtonID)
            {
                case "SpliterButton":
                    SetErrorMessage("");
                    SpliterTextBox.Text = ""; //form opened againg - not to show previous value
                    ShowSpliter(true);
                    break;

                case "NewCustomButton":
                    InventoryGrid.AddNewRow();
                    break;

                case "DisqualificationButton":
                    OpenDisqualifyPanel();
                    break;

                default:
                    break;
            }
        }
        #endregion



        /// <summary>
        /// Closes the split panel and re-enables the grid.
        /// </summary>
        protected void SpliterCancelButton_Click(object sender, EventArgs e)
        {
            ShowSpliter(false);
        }

        /// <summary>
        /// Needs a focused row and a decimal quantity. Any failure, including one from
        /// SplitWorkOrder, is shown and logged, and the panel stays open for another try. The panel
        /// is hidden and the grid rebound only after the split succeeds.
        /// </summary>
        protected void SpliterUpdateButton_Click(object sender, EventArgs e)
        {
            try
            {
                SetErrorMessage("");

                int workOrderId;
                if (!TryGetFocusedWorkOrderID(out workOrderId))
                    throw new Exception("Invalid focus row");

                decimal spliteQty;
                if (!decimal.TryParse(SpliterTextBox.Text, out spliteQty))
                    throw new Exception("Invalid split quantity");

                LANVOVEX.Bll.clsWorkOrder.SplitWorkOrder(workOrderId, spliteQty);

                ShowSpliter(false);
                InventoryGrid.DataBind();
            }
            catch (Exception ex)
            {
                SetErrorMessage(ex);
            }
        }


        #region Grid events
        /// <summary>
        /// Stores the master row key of the detail grid in session just before the detail grid
        /// selects its data. Non-grid senders and non-int keys leave the previous session value in
        /// place.
        /// </summary>
        protected void DistributionGridView_BeforePerformDataSelect(object sender, EventArgs e)
        {
            if (!(sender is ASPxGridView))
                return;
            ASPxGridView gridView = (ASPxGridView)sender;
            object masterKeyValue = gridView.GetMasterRowKeyValue();
            if (!(masterKeyValue is int))
                return;

            SessParam.MasterWorkWorderID = (int)masterKeyValue;
        }        

        #endregion

        /// <summary>
        /// The three unbound columns are computed per row by separate business-layer calls using
        /// the row's work order id. Any other field name leaves e.Value unchanged.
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
                    e.Value = LANVOVEX.Bll.clsWorkOrder.GetOpenQuantity(e.GetWorkOrderID());
                    break;
            }
        }

        /// <summary>
        /// Returns false with no side effects when the key differs. On a match it sets the
        /// "Missing" message and cancels, and the caller then returns so that no further controls
        /// are read.
        /// </summary>
        private bool TestField(KeyValuePair<string, EditFormControl> kvp, string key, string text, ASPxDataInsertingEventArgs e)
        {
            if (kvp.Key != key)
                return false;
            SetMissingErrorMessage(text);
            e.Cancel = true;
            return true;
        }
        private decimal GetPlannedBalance(int workOrderId)
        {
            // Both balances come from the same call and differ only in the BalanceType passed.
            return LANVOVEX.Bll.clsWorkOrder.GetInventoryBalance(workOrderId, LANVOVEX.Bll.BalanceType.ByPlannedDate);
        }
        private decimal GetRequestedBalance(int workOrderId)
        {
            return LANVOVEX.Bll.clsWorkOrder.GetInventoryBalance(workOrderId, LANVOVEX.Bll.BalanceType.ByRequestedDate);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Page-level errors, such as those from the splitter, go to ErrorMessageLabel. Edit-form
        /// errors use SetEditFormErrorMessage instead.
        /// </summary>
        private void SetErrorMessage(string text)
        {
            ErrorMessageLabel.Text = text;
        }

        private void SetErrorMessage(Exception ex)
        {
            SetErrorMessage(ex.Message);
            // Logs the exception as well as showing its message.
            Log.WriteError("", ex);
        }

        /// <summary>
        /// Appends "(field == value)" joined by "&amp;&amp;", and leaves the filter unchanged when
        /// the value is empty. The value is inserted without quotes. For example,
        /// "(originalWoForDist == null)" with CustomerId "12" gives "(originalWoForDist == null)
        /// &amp;&amp; (CustomerId == 12)".
        /// </summary>
        private string FormatCondition(string filter, string fieldName, string value)
        {
            if (String.IsNullOrEmpty(value))
                return filter;

            string formattedCondition = String.Format("({0} == {1})", fieldName, value);
            if (String.IsNullOrEmpty(filter))
                return formattedCondition;

            return filter + " && " + formattedCondition;
        }

        /// <summary>
        /// Builds the Where of the LINQ data source to match the SQL select. It keeps top-level
        /// rows, applies the optional customer and contractor ids from the session, and keeps rows
        /// with no actual delivery date or one that compares earlier than Utils.CanceledDate's
        /// string form. The session ids set on the first load stay in force on later postbacks.
        /// </summary>
        private void InitializeDataSource()
        {
            string where = "(originalWoForDist == null)";
            where = FormatCondition(where, "CustomerId", SessParam.CustomerId);
            where = FormatCondition(where, "ContractorId", SessParam.ContractorID);

            string date = Utils.CanceledDate.ToString();
            where += " && (ActualDelivaryDate.Value.CompareTo(  " + '"' + date + '"' + ") == -1 || ActualDelivaryDate == null)";

            InventoryDataSource.Where = where;
        }

        /// <summary>
        /// Only whether IsClient is present matters, so "?IsClient=0" still selects client mode. In
        /// client mode the organization is the customer, and an optional ContractorId narrows the
        /// list. Otherwise the organization is the contractor, and an optional ClientID narrows it
        /// by customer.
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
            // Produces "Missing " followed by the translated label of the required field.
            SetEditFormErrorMessage("Missing " + Dictionary.Translate(dictKey));
        }

        private void SetEditFormErrorMessage(string text)
        {
            // Edit-form messages live in SessParam rather than in a page label; an empty string
            // clears them.
            SessParam.EditFormErrorMessage = text;
        }

        /// <summary>
        /// Compares the entered sent quantity with the focused row's Quantity. Nothing is written
        /// if the row value is not a decimal, the text does not parse, or the two are equal. A
        /// larger value just replaces Quantity, for example 100 becoming 120. A smaller value
        /// starts a distribution: with 100 entered as 30, the row keeps 70 and createDist will
        /// later create a delivery of 30.
        /// </summary>
        private void UpdateQuantity(ASPxTextBox textBox, ref bool isDistribution, InventoryEditForm editForm, ASPxDataUpdatingEventArgs e)
        {
            decimal currentQuantity;
            if (!TryGetDecimalFocusedRowValue("Quantity", out currentQuantity))
                return;

            decimal newQuantity;
            if (!decimal.TryParse(textBox.Text, out newQuantity))
                return;

            if (Decimal.Equals(currentQuantity, newQuantity))
                return;

            if (newQuantity < currentQuantity)
            {// perform distribution
                isDistribution = true;

                int workOrderId;
                // Throws out of RowUpdating when no row is focused, so the update is not saved.
                if (!TryGetFocusedWorkOrderID(out workOrderId))
                    throw new Exception("Invalid focuse row");

                DateTime? actualDeliveryDate = editForm.GetDate("ActualDelivaryDate");
                DateTime? planedDeliveryDate = editForm.GetDate("PlannedDelivaryDate");
                // The lambda captures the id, quantity and form dates now, and runs only after
                // CheckDates passes.
                createDist = () => LANVOVEX.Bll.clsWorkOrder.CreateDist(workOrderId, newQuantity, actualDeliveryDate, planedDeliveryDate);

                e.SetNewValueDecimal("Quantity", currentQuantity - newQuantity);
            }
            else if (newQuantity > currentQuantity)
            {// regular change
                e.SetNewValueDecimal("Quantity", newQuantity);
            }
        }

        private void ShowSpliter(bool value)
        {
            // The panel and the grid are always set to opposite states, so the grid cannot be used
            // while the splitter is open.
            SpliterPanelNew.Visible = value;
            InventoryGrid.Enabled = !value;
        }

        private bool TryGetFocusedWorkOrderID(out int woID)
        {
            return TryGetIntFocusedRowValue("WorkOrderId", out woID);
        }

        /// <summary>
        /// A FocusedRowIndex of -1 means no row is focused. Otherwise this returns true even when
        /// the value is null; the typed helpers below reject values of the wrong type.
        /// </summary>
        private bool TryGetFocusedRowValue(string fieldName, out object value)
        {
            if (InventoryGrid.FocusedRowIndex == -1)
            {
                value = null;
                return false;
            }
            value = InventoryGrid.GetRowValues(InventoryGrid.FocusedRowIndex, fieldName);
            return true;
        }

        /// <summary>
        /// Accepts only a boxed decimal, so an int-typed column would fail here. On failure the
        /// value is set to -1.
        /// </summary>
        private bool TryGetDecimalFocusedRowValue(string fieldName, out decimal value)
        {
            object rawValue;
            if (TryGetFocusedRowValue(fieldName, out rawValue))
            {
                if (rawValue is decimal)
                {
                    value = (decimal)rawValue;
                    return true;
                }
            }

            value = -1;
            return false;
        }

        /// <summary>
        /// Returns null when no row is focused or the value is not a DateTime.
        /// </summary>
        private DateTime? GetDateFocusedRowValue(string fieldName)
        {
            DateTime value;
            if (TryGetDateFocusedRowValue(fieldName, out value))
                return value;
            return null;
        }

        private bool TryGetDateFocusedRowValue(string fieldName, out DateTime value)
        {
            object rawValue;
            if (TryGetFocusedRowValue(fieldName, out rawValue))
            {
                if (rawValue is DateTime)
                {
                    value = (DateTime)rawValue;
                    return true;
                }
            }

            // DateTime.MinValue is only a placeholder for the failure case.
            value = DateTime.MinValue;
            return false;
        }

        private bool TryGetIntFocusedRowValue(string fieldName, out int value)
        {
            object rawValue;
            if (TryGetFocusedRowValue(fieldName, out rawValue))
            {
                if (rawValue is int)
                {
                    value = (int)rawValue;
                    return true;
                }
            }

            // int.MinValue is only a placeholder for the failure case.
            value = int.MinValue;
            return false;
        }
        #endregion

        #region mass deletion 
        /// <summary>
        /// Splits the comma-separated ids in ToRemoveArrayHiddenField and marks each one deleted,
        /// rebinding after each id, then clears the field. An empty field still gives one empty
        /// entry from Split, which is passed on like any other. The per-id results collect in
        /// TMPMessageLabel.
        /// </summary>
        protected void RemoveSelectedPaka(object sender, EventArgs e)
        {
            TMPMessageLabel.Text = "";
            string[] workorders = ToRemoveArrayHiddenField.Value.Split(',');
            for (int i = 0; i < workorders.Length; i++)
            {
                RemoveWorkOrder(workorders[i]);
                InventoryGrid.DataBind();
            }
            ToRemoveArrayHiddenField.Value = "";
        }

        /// <summary>
        /// Runs MarkOrderAsDeleted with the current user. Success or the exception message is
        /// appended to TMPMessageLabel, so one failure does not stop the other ids.
        /// DisqualifyWorkOrder also uses this for a full disqualification.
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
                    TMPMessageLabel.Text += "OrderId "+WOId+" deleted successfully<br /> ";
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
        /// Attaches one cancel reason through the stored procedure. Unlike RemoveWorkOrder, it logs
        /// and rethrows, so a failure stops SetDisqualifyReasons and reaches DisqualifyWorkOrder's
        /// catch.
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
        /// A data row's level equals the number of grouped columns. With two grouped columns, group
        /// rows are at levels 0 and 1 and data rows at level 2.
        /// </summary>
        private bool IsGroupRow(int visibleIndex)
        {
            int rowLevel = InventoryGrid.GetRowLevel(visibleIndex);
            return rowLevel != InventoryGrid.GetGroupedColumns().Count;
        }
        #endregion

        /// <summary>
        /// Asks the IsRowMarked procedure whether the order is marked for the session user, through
        /// an output bit. Any error, including a DBNull output failing the bool cast, records the
        /// message and returns false. It is called once for each rendered data row, with a new
        /// connection each time.
        /// </summary>
        protected bool IsRowMarked(object OrderId)
        {
            bool IsMarked = false;
            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                SqlCommand cmd = new SqlCommand("IsRowMarked", conn);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("OrderId",OrderId.ToString());
                cmd.Parameters.AddWithValue("UserId", Session["UserId"].ToString());
                cmd.Parameters.Add("IsMarked", SqlDbType.Bit);
                cmd.Parameters["IsMarked"].Direction = ParameterDirection.Output;
                try
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    IsMarked = (bool)cmd.Parameters["IsMarked"].Value;
                }
                catch (Exception ex)
                {
                    SetEditFormErrorMessage(ex.Message);
                }
                finally
                {
                    conn.Close();
                }  
            }
            return IsMarked;
        }

        /// <summary>
        /// Only data rows are styled. Marked rows turn light blue. In the "Alerts" demo stage, the
        /// 2nd and 7th data rows rendered in this request are highlighted too. All exceptions are
        /// swallowed, so a failing check leaves the row with its default look.
        /// </summary>
        protected void InventoryGrid_HtmlRowPrepared(object sender, ASPxGridViewTableRowEventArgs e)
        {
            try
            {
                if (e.RowType != GridViewRowType.Data)
                    return;
                if (IsRowMarked(e.GetValue("WorkOrderId")))
                {
                    e.Row.BackColor = System.Drawing.Color.LightBlue;
                    e.Row.ForeColor = System.Drawing.Color.Black;
                }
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
            { }
        }

        protected void btnPdfExport_Click(object sender, EventArgs e)
        {
            // Clears the buffered page output so that only the exported file is written to the
            // response.
            Response.Clear();
            gridExport.WritePdfToResponse();
        }

        protected void btnXlsExport_Click(object sender, EventArgs e)
        {
            // When the session DemoCode is "3" and the sender is the ExportToXLS button, the code
            // advances to "4".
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
        /// Returns an empty string on any failure, including a null or non-numeric id.
        /// </summary>
        protected string GetOrgNameById(object _OrgId)
        {
            string _OrganizationName = "";
            try
            {
                _OrganizationName = LANVOVEX.Bll.clsOrganization.GetOrgNameById(int.Parse(_OrgId.ToString()));
            }
            catch
            {
            }
            return _OrganizationName;
        }

        /// <summary>
        /// Follows the same pattern as mass deletion, but calls ToggleDebateValue for each
        /// comma-separated id in ToggleDebateArrayHiddenField. Errors are appended to
        /// TMPMessageLabel and the loop moves on to the next id.
        /// </summary>
        protected void MarkSelectedAsDebate(object sender, EventArgs e) 
        { 
            TMPMessageLabel.Text = "";
            string[] workorders = ToggleDebateArrayHiddenField.Value.Split(',');
            for (int i = 0; i < workorders.Length; i++)
            {
                using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
                {
                    SqlCommand cmd = new SqlCommand("ToggleDebateValue", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("OrderId", SqlDbType.Int);
                    cmd.Parameters["OrderId"].Value = workorders[i];
                    cmd.Parameters.Add("UpdatedBy", SqlDbType.Int);
                    cmd.Parameters["UpdatedBy"].Value = SessParam.UserId;
                    try
                    {
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        TMPMessageLabel.Text += "OrderId " + workorders[i] + " toggled<br /> ";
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



        #region Disqualify work order
        protected void CancelDisqualify(object sender, EventArgs e)
        {
            HideDisqualifyPanel();
        }

        /// <summary>
        /// Clears the stored id and quantity along with the inputs, so a later submit does not act
        /// on the row shown before.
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
        /// Runs only when CanDisqualify passes. An amount larger than the quantity only shows a
        /// message. An equal amount marks the whole order deleted, attaches the reasons and closes
        /// the panel. A smaller amount splits off a new order that receives the reasons, and the
        /// panel stays open with the reduced quantity. Parse and business-layer errors appear in
        /// DisqualifyMessageLabel.
        /// </summary>
        protected void DisqualifyWorkOrder(object sender, EventArgs e)
        {
            if (CanDisqualify())
            {
                try
                {
                    int WOId = int.Parse(DisqualifyWOId.Value);
                    decimal Qty = decimal.Parse(DisqualifyQtyTextBox.Text.Trim());
                    decimal CurQty = decimal.Parse(QuantityHF.Value);
                    if (Qty > CurQty)
                        DisqualifyMessageLabel.Text = "Disqualify amount is larger then quantity";
                    else
                    {
           
                        if (Qty == CurQty)
                        {
                            RemoveWorkOrder(WOId.ToString());
                            SetDisqualifyReasons(WOId);
                            HideDisqualifyPanel();
                        }
                        else
                        {
                            int NewWOId = LANVOVEX.Bll.clsWorkOrder.SplitWorkOrderWithDisqalify(WOId, Qty);
                            SetDisqualifyReasons(NewWOId);
                        }
                        DisqualifyQtyTextBox.Text = "";

                        foreach (RepeaterItem RI in DeleteReasonsRepeater.Items)
                        {
                            ((CheckBox)RI.FindControl("ReasonCheckBox")).Checked = false;
                        }
                        // The replace only works while the label text matches the "Current
                        // quantity: " text built by OpenDisqualifyPanel. With 10 before and 4
                        // disqualified, it becomes "Current quantity: 6" and QuantityHF becomes
                        // "6".
                        QtyLabel.Text = QtyLabel.Text.Replace("Current quantity: " + QuantityHF.Value, "Current quantity: " + (CurQty - Qty).ToString());
                        QuantityHF.Value = (CurQty - Qty).ToString();
                        PostDisqualifyMessage.Visible = true;
                        InventoryGrid.DataBind();
                    }
                }
                catch(Exception ex)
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
        /// Requires a non-blank quantity and at least one checked reason.
        /// </summary>
        private bool CanDisqualify()
        {
            bool Res = false;
            if (DisqualifyQtyTextBox.Text.Trim().Length == 0)
                return false;
            foreach (RepeaterItem RI in DeleteReasonsRepeater.Items)
            {
                if (((CheckBox)RI.FindControl("ReasonCheckBox")).Checked)
                    Res = true;
            }
            return Res;
        }

        /// <summary>
        /// Each checked reason is attached to the given order and then unchecked. If an attach
        /// throws, the remaining reasons are not processed.
        /// </summary>
        protected void SetDisqualifyReasons(int WOId)
        {
            foreach (RepeaterItem RI in DeleteReasonsRepeater.Items)
            {
                if (((CheckBox)RI.FindControl("ReasonCheckBox")).Checked)
                {
                    AddCancelReasonToPaka(((HiddenField)RI.FindControl("ReasonIdHiddenField")).Value, WOId.ToString());
                    //uncheck checkbox
                    ((CheckBox)RI.FindControl("ReasonCheckBox")).Checked = false;
                }
            }
        }

        /// <summary>
        /// Loads the focused row into the disqualify panel. All six reads must succeed, otherwise a
        /// failure message is shown and the panel stays as it was. The four text values are cast to
        /// string and HTML-encoded, because QtyLabel's text also carries a &lt;br /&gt; tag. The id
        /// and quantity go into hidden fields for DisqualifyWorkOrder.
        /// </summary>
        protected void OpenDisqualifyPanel()
        {
            object _CustomerWorkOrderNumber;
            object _ContractorWorkOrderNumber;
            object _CustomerCatalogueCode;
            object _ContractorCatalogueCode;
            int _WOId;
            decimal _Qty;
            DisqualifyQtyTextBox.Text = "";
            if (TryGetFocusedRowValue("CustomerWorkOrderNumber", out _CustomerWorkOrderNumber) &&
                TryGetFocusedRowValue("ContractorWorkOrderNumber", out _ContractorWorkOrderNumber) &&
                TryGetFocusedRowValue("CustomerCatalougeCode", out _CustomerCatalogueCode) &&
                TryGetFocusedRowValue("ContractorCatalogueCode", out _ContractorCatalogueCode) &&
                TryGetFocusedWorkOrderID(out _WOId) &&
                TryGetDecimalFocusedRowValue("Quantity", out _Qty))
            {
                DisqualifyWOId.Value = _WOId.ToString();
                QuantityHF.Value = _Qty.ToString();
                DisqualifyMessageLabel.Text = "";
                QtyLabel.Text = "Work order details: " + HttpUtility.HtmlEncode((string)_CustomerWorkOrderNumber) + " " +
                                                              HttpUtility.HtmlEncode((string)_ContractorWorkOrderNumber) + " " +
                                                              HttpUtility.HtmlEncode((string)_CustomerCatalogueCode) + " " +
                                                              HttpUtility.HtmlEncode((string)_ContractorCatalogueCode) +
                                "<br /> Current quantity: " +
                                _Qty.ToString() +
                                ". Disqualify quantity: ";
                DisqualifyPanel.Visible =  true;
                PostDisqualifyMessage.Visible = false;
            }
            else
            {
                DisqualifyMessageLabel.Text = "Failed to read work order details";
            }
        }
        #endregion
    }
}
