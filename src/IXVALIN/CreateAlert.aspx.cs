/*
 * Lets a signed-in user create or edit an alert, setting which row events trigger it, which fields
 * count as a change, which fields go into the email, whether it is critical, and which
 * organisation relations it covers. On the first GET with an AlertId query value,
 * LoadExistingAlert fills the form from a stored procedure and writes the id into the
 * ExistingAlertId hidden field. RelationCheck and SubmitButton_Click both read that field.
 * SubmitButton_Click sends every checkbox as a "1"/"0" string to one save procedure; if a nonzero
 * alert id comes back, it calls InsertAlertOrgRelations once per checked contractor or customer
 * row and then redirects to the alert list. Each database call opens its own connection from the
 * same connection string.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Net.Mail;
using LANVOVEX.Bll;

namespace LANVOVEX.IXVALIN
{
    public partial class CreateAlert : System.Web.UI.Page
    {
        /// <summary>
        /// The role check runs before any loading. A negative role id sends the user to the login
        /// page, with the full current URL passed as ReturnTo.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (clsUser.CurrentUserRoleId < 0)
            {
                Response.RedirectTo("/IXVALIN/Login.aspx?ReturnTo=" + Request.Url.ToString());
            }

            // Edit mode depends only on AlertId being present in the query string. Without it the
            // page stays in create mode and the form is left as rendered.
            if (Request.QueryString["AlertId"] != null)
            {
                // The alert is loaded only on the first request. On postbacks the checkbox states
                // come back from the posted form, and reloading here would overwrite the user's
                // edits before SubmitButton_Click reads them.
                if (!IsPostBack)
                {
                    LoadExistingAlert(Request.QueryString["AlertId"]);
                    // The heading is set whatever the load found, so it changes even when
                    // LoadExistingAlert finds no row belonging to this user.
                    NewalertTitle.Text = "Edit alert";
                }
            }

           
        }
        /// <summary>
        /// Once the page is finished, advances a demo walkthrough when the session's UserId equals
        /// the fixed demo value and DemoStage is "Alerts".
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            // Every exception is swallowed so unload never fails the request. This includes a
            // missing UserId in session (ToString on null throws) and a non-string DemoStage (the
            // cast throws).
            try
            {
                if (Session["UserId"].ToString() == "39" && (string) Session["DemoStage"] == "Alerts"){
                        Demo.MoveToNextDemoSubStage();  
                }
            }
            catch 
            {
               
            }
        }

        /// <summary>
        /// Tells whether a given organisation relation is already attached to the alert being
        /// edited. The argument is turned into text with ToString, so any object whose text is the
        /// relation id works. Returns false for a new alert and on any database error.
        /// </summary>
        protected bool RelationCheck(object OrgRelation)
{
   // A "0" in the hidden field means no existing alert was loaded, so no database call is made.
   // For example, a create-mode page answers false for every relation.
   if (ExistingAlertId.Value == "0") return false;
   
else { 
   
   // Stays false unless the procedure runs and sets its output, so every failure reads as "not
   // attached".
   bool blChecked = false;
   using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
    {
    {
        // The alert id comes from the hidden field and the relation id from the argument; both are
        // passed as strings through AddWithValue.
        SqlCommand cmd = new SqlCommand("AlertIsRelationChecked", con);
         cmd.CommandType = CommandType.StoredProcedure;
         cmd.Parameters.AddWithValue("AlertId", ExistingAlertId.Value);
         cmd.Parameters.AddWithValue("RelationId", OrgRelation.ToString());
         // The procedure must assign this bit output. A DBNull value makes the bool cast below
         // throw, and the catch then logs it and the method returns false.
         cmd.Parameters.Add("Answer", SqlDbType.Bit);
         cmd.Parameters["Answer"].Direction = ParameterDirection.Output;
         try{
        con.Open();
            cmd.ExecuteNonQuery();
            // Read only after ExecuteNonQuery, because output parameter values are filled in only
            // once the command has run.
            blChecked = (bool)cmd.Parameters["Answer"].Value;       
        }
        catch (Exception ex)
         {
            // Only the message is logged; the method then returns the false it started with.
            Log.WriteError(ex.Message);
         }
        finally
        {
            // Closes the connection on both the success and failure paths before the value is
            // returned.
            con.Close();
        }
    }
}

return blChecked;
   }
}
        /// <summary>
        /// Saves the alert in two phases. First one call to CreateUserAlert stores the settings and
        /// name; then one call per checked organisation row links that relation to the returned
        /// alert id. Errors from either phase land in the catch below and are shown on the page.
        /// </summary>
        protected void SubmitButton_Click(object sender, EventArgs e)
        {
            // Placeholder that is replaced by the procedure's Answer text once the call has run.
            string submissionResult = "uninitialized";
          
            using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                SqlCommand cmd = new SqlCommand("CreateUserAlert", con);
                cmd.CommandType = CommandType.StoredProcedure;

                // Session["UserId"] must be set. If it is missing, ToString throws here, before
                // the try block, so this method does not catch it.
                cmd.Parameters.AddWithValue("UserId", Session["UserId"].ToString() );
                // On an edit this is the id set by LoadExistingAlert, otherwise the field's
                // initial value. The procedure therefore gets the same value RelationCheck uses to
                // tell edit from create.
                cmd.Parameters.AddWithValue("ExistingAlertId", ExistingAlertId.Value);

                // Each flag is sent as the string "1" or "0". AddWithValue infers a text type for
                // it, and the server converts it to the column type.
                cmd.Parameters.AddWithValue("ActionEmail", EmailCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("ActionMarkRow", MarkRowCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventNewRow", NewEntryCheckBox.Checked ? "1" : "0");
                // EditedCheckBox is sent as its own flag here. LoadExistingAlert never reads it
                // back and instead derives it from the per-field Event boxes.
                cmd.Parameters.AddWithValue("EventChangedRow", EditedCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventSplitId", EventSplitIdCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("IsCritical", CriticalCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventCustomerWorkOrderNumber", EventCustomerWorkOrderNumberCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventContractorWorkOrderNumber", EventContractorWorkOrderNumberCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventContractorLotNumber", EventContractorLotNumberCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventSendDate", EventSendDateCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventRequestedDelivaryDate", EventRequestedDelivaryDateCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventPlannedDelivaryDate", EventPlannedDelivaryDateCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventActualDelivaryDate", EventActualDelivaryDateCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventCustomerPriority", EventCustomerPriorityCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventQuantity", EventQuantityCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventCustomerCatalougeCode", EventCustomerCatalougeCodeCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventProductDescription", EventProductDescriptionCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventTextFieldA", EventTextFieldACheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventTextFieldB", EventTextFieldBCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventRemarks", EventRemarksCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventOrderNumber", EventOrderNumberCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventUpdateDate", EventUpdateDateCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventDateCreated", EventDateCreatedCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventUpdateBy", EventUpdateByCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventTotalSum", EventTotalSumCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventContractorCatalogueCode", EventContractorCatalogueCodeCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventDateFieldA", EventDateFieldACheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventDateFieldB", EventDateFieldBCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventoriginalWoForDist", EventoriginalWoForDistCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventoriginalQuantity", EventoriginalQuantityCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventOriginalPlannedDeliveryDate", EventOriginalPlannedDeliveryDateCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventOriginalRequestedDeliveryDate", EventOriginalRequestedDeliveryDateCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventCustomerOrderNumber", EventCustomerOrderNumberCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventTextFieldC", EventTextFieldCCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventCurrentLifeCycleStage", EventCurrentLifeCycleStageCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EventPreviousLifeCycleStage", EventPreviousLifeCycleStageCheckBox.Checked ? "1" : "0");
                // The Email* flags mirror the Event* list one to one, except that there are no
                // life-cycle-stage entries. A few checkbox IDs differ from their parameter names,
                // e.g. EmailUpdateBy is fed from EmailUpdatedByCheckBox, so match them by the
                // parameter name.
                cmd.Parameters.AddWithValue("EmailSplitId", EmailsplitIdCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailCustomerWorkOrderNumber", EmailCustomerWorkOrderNumberCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailContractorWorkOrderNumber", EmailContractorWorkOrderNumberCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailContractorLotNumber", EmailContractorLotNumberCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailSendDate", EmailSendDateCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailRequestedDelivaryDate", EmailRequestedDelivaryDateCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailPlannedDelivaryDate", EmailPlannedDelivaryDateCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailActualDelivaryDate", EmailActualDelivaryDateCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailCustomerPriority", EmailCustomerPriorityCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailQuantity", EmailQuantityCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailCustomerCatalougeCode", EmailCustomerCatalougeCodeCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailProductDescription", EmailProductDescriptionCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailTextFieldA", EmailTextFieldACheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailTextFieldB", EmailTextFieldBCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailRemarks", EmailRemarksCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailOrderNumber", EmailOrderNumberCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailUpdateDate", EmailUpdateDateCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailDateCreated", EmailDateCreatedCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailUpdateBy", EmailUpdatedByCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailTotalSum", EmailtotalSumCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailContractorCatalogueCode", EmailContractorCatalougeCodeCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailDateFieldA", EmailDateFieldACheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailDateFieldB", EmailDateFieldBCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailoriginalWoForDist", EmailOriginalWoFordistCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailoriginalQuantity", EmailOriginalQuantityCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailOriginalPlannedDeliveryDate", EmailOriginalPlannedDeliveryDateCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailOriginalRequestedDeliveryDate", EmailOriginalRequestedDeliveryDateCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailCustomerOrderNumber", EmailCustomerOrderNumberCheckBox.Checked ? "1" : "0");
                cmd.Parameters.AddWithValue("EmailTextFieldC", EmailTextFieldCCheckBox.Checked ? "1" : "0");
       
                // Only surrounding whitespace is removed. An empty name is passed on as an empty
                // string, and any rule about names is left to the procedure.
                cmd.Parameters.AddWithValue("AlertName",AlertNameTextBox.Text.Trim());
                // Output set by the procedure. A nonzero value counts as success and is used as
                // the alert id for the relation inserts below.
                cmd.Parameters.Add("AlertId", SqlDbType.Int);
                cmd.Parameters["AlertId"].Direction = ParameterDirection.Output;

                // Output message of up to 255 characters. It is shown on the page on failure and
                // passed to Alerts.aspx on success.
                cmd.Parameters.Add("Answer", SqlDbType.NVarChar, 255);
                cmd.Parameters["Answer"].Direction = ParameterDirection.Output;
             
                try
             {
                con.Open();
                    cmd.ExecuteNonQuery();
                    // Both outputs are read after ExecuteNonQuery returns. A DBNull Answer becomes
                    // an empty string through ToString.
                    submissionResult = cmd.Parameters["Answer"].Value.ToString();
                    string  SqlAlertId =  cmd.Parameters["AlertId"].Value.ToString();

                    {
                        
                    // "0" is the failure signal. The procedure's message is shown and nothing else
                    // is written; for example, AlertId 0 with Answer text X shows X and skips both
                    // relation loops.
                    if ( SqlAlertId == null || SqlAlertId == "0" )
                    {
                     MessagePanel.Visible = true;
                    MessageLabel.Text = submissionResult;
                    }
                    else
                    {
                    // Relations are inserted only after the alert row exists, with one connection
                    // per checked row. If one insert throws, the earlier inserts stay in place and
                    // the rest are skipped, because the exception leaves the loop for the catch
                    // below.
                    foreach (RepeaterItem itemRow in ContractorsCheckboxRepeater.Items)
                    { 
                        // Each repeater item must contain controls with these IDs. Otherwise the
                        // as-cast gives null, the property access throws, and the error is shown
                        // through the catch below.
                        if (  (itemRow.FindControl("ContractorsCheckBox") as CheckBox).Checked)
                        {
                             // The relation id comes from a hidden field in the same item, so the
                             // checkbox only decides whether that row's stored id is sent.
                             InsertAlertOrgRelations(SqlAlertId, (itemRow.FindControl("OrgRelationIdHiddenField") as HiddenField).Value);
                        }
                    }

                    // Customer rows are handled the same way as contractor rows and read a hidden
                    // field with the same ID, so both lists go to the same insert procedure.
                    foreach (RepeaterItem itemRow in CustomersCheckBoxesRepeater.Items)
                    { 
                        if (  (itemRow.FindControl("CustomerCheckBox") as CheckBox).Checked)
                        {
                             InsertAlertOrgRelations(SqlAlertId, (itemRow.FindControl("OrgRelationIdHiddenField") as HiddenField).Value);
                        }
                    }
                        // On success the user leaves the page, and the procedure's Answer text
                        // goes to the alert list as the Message query value.
                        Response.Redirect("/IXVALIN/Alerts.aspx?Message=" + submissionResult);
                    } 
                    }

            }
            catch (Exception msg)
            {
                // Any failure is shown to the user as the exception's message and is not logged.
                // This covers the save call, a relation insert and a missing repeater control.
                MessagePanel.Visible = true;
                MessageLabel.Text = msg.Message;
            }
            finally
            {
                con.Close();
            }
            }
        }

        /// <summary>
        /// Links one organisation relation to an alert. Both arguments arrive as strings and are
        /// assigned to Int parameters, so SqlClient converts them when the command runs, and a
        /// non-numeric value throws at that point.
        /// </summary>
        private void InsertAlertOrgRelations(string AlertId, string UserOrgRelId)
    {
         using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                SqlCommand cmd = new SqlCommand("AlertAddUserOrgConnectionForAlert", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("AlertId", SqlDbType.Int);
                cmd.Parameters["AlertId"].Value = AlertId;
                cmd.Parameters.Add("UserOrgId", SqlDbType.Int);
                cmd.Parameters["UserOrgId"].Value = UserOrgRelId;
          
            try
            {
                    con.Open();
                    cmd.ExecuteNonQuery();

                    
            }
            catch
            {
                    // The exception is rethrown unchanged so SubmitButton_Click's catch can report
                    // it; the finally block still closes this connection first.
                    throw;
              }
            finally
            {
                con.Close();
            }
    }
    }

        /// <summary>
        /// Fills the form from the stored definition of one alert, reading columns by fixed
        /// ordinal, so the procedure's column order is part of the contract. The ordinals are: 1
        /// owner user id, 2-35 action and event flags, 36 name, 37-65 email flags, 66 critical.
        /// </summary>
        private void LoadExistingAlert(string AlertId)
        {
            // Unlike the save path, this method never shows an error on the page.
            using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                SqlCommand cmd = new SqlCommand("AlertGetExistingAlertDefinition", con);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("AlertId", SqlDbType.Int);
                // The query-string text is assigned to an Int parameter. A non-numeric AlertId
                // fails when the reader is opened, and the failure is only logged.
                cmd.Parameters["AlertId"].Value = AlertId;
             try
             {
                con.Open();
                SqlDataReader reader = cmd.ExecuteReader();
                // An empty result leaves every control and ExistingAlertId as they were.
                if (reader.HasRows)
                while (reader.Read())
                {
                    // Rows whose owner column differs from the session user are skipped, so
                    // another user's alert id loads nothing. ExistingAlertId is set only inside
                    // this branch, and that is what lets RelationCheck and the save call treat the
                    // page as an edit.
                    if ( reader.GetInt32(1)== SessParam.UserId)
                    {
                        ExistingAlertId.Value =AlertId;
                        // GetBoolean throws on a NULL column. That ends the loop in the catch
                        // below, leaving the controls already set filled and the rest untouched.
                        EmailCheckBox.Checked = reader.GetBoolean(2);
                        MarkRowCheckBox.Checked = reader.GetBoolean(3);
                        NewEntryCheckBox.Checked = reader.GetBoolean(4);
                        EventSplitIdCheckBox.Checked =reader.GetBoolean(5);
                        EventCustomerWorkOrderNumberCheckBox.Checked = reader.GetBoolean(6);
                        EventContractorWorkOrderNumberCheckBox.Checked =reader.GetBoolean(7);
                        EventContractorLotNumberCheckBox.Checked =reader.GetBoolean(8);
                        EventSendDateCheckBox.Checked =reader.GetBoolean(9);
                        EventRequestedDelivaryDateCheckBox.Checked =reader.GetBoolean(10);
                        EventPlannedDelivaryDateCheckBox.Checked =reader.GetBoolean(11);
                        EventActualDelivaryDateCheckBox.Checked =reader.GetBoolean(12);
                        EventCustomerPriorityCheckBox.Checked =reader.GetBoolean(13);
                        EventQuantityCheckBox.Checked =reader.GetBoolean(14);
                        EventCustomerCatalougeCodeCheckBox.Checked =reader.GetBoolean(15);
                        EventProductDescriptionCheckBox.Checked =reader.GetBoolean(16);
                        EventTextFieldACheckBox.Checked =reader.GetBoolean(17);
                        EventTextFieldBCheckBox.Checked =reader.GetBoolean(18);
                        EventRemarksCheckBox.Checked =reader.GetBoolean(19);
                        EventOrderNumberCheckBox.Checked =reader.GetBoolean(20);
                        EventUpdateDateCheckBox.Checked =reader.GetBoolean(21);
                        EventDateCreatedCheckBox.Checked =reader.GetBoolean(22);
                        EventUpdateByCheckBox.Checked =reader.GetBoolean(23);
                        EventTotalSumCheckBox.Checked =reader.GetBoolean(24);
                        EventContractorCatalogueCodeCheckBox.Checked =reader.GetBoolean(25);
                        EventDateFieldACheckBox.Checked =reader.GetBoolean(26);
                        EventDateFieldBCheckBox.Checked =reader.GetBoolean(27);
                        EventoriginalWoForDistCheckBox.Checked =reader.GetBoolean(28);
                        EventoriginalQuantityCheckBox.Checked =reader.GetBoolean(29);
                        EventOriginalPlannedDeliveryDateCheckBox.Checked =reader.GetBoolean(30);
                        EventOriginalRequestedDeliveryDateCheckBox.Checked =reader.GetBoolean(31);
                        EventCustomerOrderNumberCheckBox.Checked =reader.GetBoolean(32);
                        EventTextFieldCCheckBox.Checked =reader.GetBoolean(33);
                        EventCurrentLifeCycleStageCheckBox.Checked =reader.GetBoolean(34);
                        EventPreviousLifeCycleStageCheckBox.Checked =reader.GetBoolean(35);
                        // Edited is derived rather than read from the row: it is checked when any
                        // of the 31 per-field Event boxes is checked. Because && binds tighter
                        // than ||, the last box joins by ||, which gives the same result. For
                        // example, only EventQuantity checked makes the negated conjunction true,
                        // only EventPreviousLifeCycleStage checked makes the || operand true, and
                        // all unchecked gives false.
                        EditedCheckBox.Checked = !(EventSplitIdCheckBox.Checked == false &&
                            EventCustomerWorkOrderNumberCheckBox.Checked == false &&
                            EventContractorWorkOrderNumberCheckBox.Checked == false &&
                            EventContractorLotNumberCheckBox.Checked == false &&
                            EventSendDateCheckBox.Checked == false &&
                            EventRequestedDelivaryDateCheckBox.Checked == false &&
                            EventPlannedDelivaryDateCheckBox.Checked == false &&
                            EventActualDelivaryDateCheckBox.Checked == false &&
                            EventCustomerPriorityCheckBox.Checked == false &&
                            EventQuantityCheckBox.Checked == false &&
                            EventCustomerCatalougeCodeCheckBox.Checked == false &&
                            EventProductDescriptionCheckBox.Checked == false &&
                            EventTextFieldACheckBox.Checked == false &&
                            EventTextFieldBCheckBox.Checked == false &&
                            EventRemarksCheckBox.Checked == false &&
                            EventOrderNumberCheckBox.Checked == false &&
                            EventUpdateDateCheckBox.Checked == false &&
                            EventDateCreatedCheckBox.Checked == false &&
                            EventUpdateByCheckBox.Checked == false &&
                            EventTotalSumCheckBox.Checked == false &&
                            EventContractorCatalogueCodeCheckBox.Checked == false &&
                            EventDateFieldACheckBox.Checked == false &&
                            EventDateFieldBCheckBox.Checked == false &&
                            EventoriginalWoForDistCheckBox.Checked == false &&
                            EventoriginalQuantityCheckBox.Checked == false &&
                            EventOriginalPlannedDeliveryDateCheckBox.Checked == false &&
                            EventOriginalRequestedDeliveryDateCheckBox.Checked == false &&
                            EventCustomerOrderNumberCheckBox.Checked == false &&
                            EventTextFieldCCheckBox.Checked == false  &&
                            EventCurrentLifeCycleStageCheckBox.Checked == false) ||
                            EventPreviousLifeCycleStageCheckBox.Checked;
                        // GetString throws on a NULL name, which stops the rest of the load the
                        // same way a NULL flag does.
                        AlertNameTextBox.Text = reader.GetString(36);
                        
                        EmailsplitIdCheckBox.Checked = reader.GetBoolean(37);
                        EmailCustomerWorkOrderNumberCheckBox.Checked = reader.GetBoolean(38);
                        EmailContractorWorkOrderNumberCheckBox.Checked = reader.GetBoolean(39);
                        EmailContractorLotNumberCheckBox.Checked = reader.GetBoolean(40);
                        EmailSendDateCheckBox.Checked = reader.GetBoolean(41);
                        EmailRequestedDelivaryDateCheckBox.Checked = reader.GetBoolean(42);
                        EmailPlannedDelivaryDateCheckBox.Checked = reader.GetBoolean(43);
                        EmailActualDelivaryDateCheckBox.Checked = reader.GetBoolean(44);
                        EmailCustomerPriorityCheckBox.Checked = reader.GetBoolean(45);
                        EmailQuantityCheckBox.Checked = reader.GetBoolean(46);
                        // Ordinals 47 and 48 are read out of order here, but each still goes to
                        // its own checkbox: 48 to the product description box and 47 to the
                        // customer catalogue code box.
                        EmailProductDescriptionCheckBox.Checked = reader.GetBoolean(48);
                        EmailCustomerCatalougeCodeCheckBox.Checked = reader.GetBoolean(47);
                        EmailTextFieldACheckBox.Checked = reader.GetBoolean(49);
                        EmailTextFieldBCheckBox.Checked = reader.GetBoolean(50);
                        EmailRemarksCheckBox.Checked = reader.GetBoolean(51);
                        EmailOrderNumberCheckBox.Checked = reader.GetBoolean(52);
                        EmailUpdateDateCheckBox.Checked = reader.GetBoolean(53);
                        EmailDateCreatedCheckBox.Checked = reader.GetBoolean(54);
                        EmailUpdatedByCheckBox.Checked = reader.GetBoolean(55);
                        EmailtotalSumCheckBox.Checked = reader.GetBoolean(56);
                        EmailContractorCatalougeCodeCheckBox.Checked = reader.GetBoolean(57);
                        EmailDateFieldACheckBox.Checked = reader.GetBoolean(58);
                        EmailDateFieldBCheckBox.Checked = reader.GetBoolean(59);
                        EmailOriginalWoFordistCheckBox.Checked = reader.GetBoolean(60);
                        EmailOriginalQuantityCheckBox.Checked = reader.GetBoolean(61);
                        EmailOriginalPlannedDeliveryDateCheckBox.Checked = reader.GetBoolean(62);
                        EmailOriginalRequestedDeliveryDateCheckBox.Checked = reader.GetBoolean(63);
                        EmailCustomerOrderNumberCheckBox.Checked = reader.GetBoolean(64);
                        EmailTextFieldCCheckBox.Checked = reader.GetBoolean(65);

                        // Every change is checked only when all 31 per-field Event boxes are
                        // checked; a single unchecked box makes it false.
                        EveryChangeCheckBox.Checked = EventSplitIdCheckBox.Checked &&
                            EventCustomerWorkOrderNumberCheckBox.Checked &&
                            EventContractorWorkOrderNumberCheckBox.Checked &&
                            EventContractorLotNumberCheckBox.Checked &&
                            EventSendDateCheckBox.Checked &&
                            EventRequestedDelivaryDateCheckBox.Checked &&
                            EventPlannedDelivaryDateCheckBox.Checked &&
                            EventActualDelivaryDateCheckBox.Checked &&
                            EventCustomerPriorityCheckBox.Checked &&
                            EventQuantityCheckBox.Checked &&
                            EventCustomerCatalougeCodeCheckBox.Checked &&
                            EventProductDescriptionCheckBox.Checked &&
                            EventTextFieldACheckBox.Checked &&
                            EventTextFieldBCheckBox.Checked &&
                            EventRemarksCheckBox.Checked &&
                            EventOrderNumberCheckBox.Checked &&
                            EventUpdateDateCheckBox.Checked &&
                            EventDateCreatedCheckBox.Checked &&
                            EventUpdateByCheckBox.Checked &&
                            EventTotalSumCheckBox.Checked &&
                            EventContractorCatalogueCodeCheckBox.Checked &&
                            EventDateFieldACheckBox.Checked &&
                            EventDateFieldBCheckBox.Checked &&
                            EventoriginalWoForDistCheckBox.Checked &&
                            EventoriginalQuantityCheckBox.Checked &&
                            EventOriginalPlannedDeliveryDateCheckBox.Checked &&
                            EventOriginalRequestedDeliveryDateCheckBox.Checked &&
                            EventCustomerOrderNumberCheckBox.Checked &&
                            EventTextFieldCCheckBox.Checked &&
                            EventCurrentLifeCycleStageCheckBox.Checked  &&
                            EventPreviousLifeCycleStageCheckBox.Checked;
                        // The two boxes are always set as opposites, so exactly one of them is
                        // checked after a load.
                        SpecificChangeCheckBox.Checked = !EveryChangeCheckBox.Checked;
                        // Critical is the last ordinal read, so a failure earlier in the row
                        // leaves it in its previous state.
                        CriticalCheckBox.Checked = reader.GetBoolean(66);    
                      
       
                    }
                }
         }
            catch (Exception ex)
            {
                // Any error, including a bad AlertId or a NULL column, is only logged. The user
                // sees a partly filled or unchanged form with no message.
                Log.WriteError(ex.Message);
            }
            finally
            {
                con.Close();
            }
            }
        }
    }
}
