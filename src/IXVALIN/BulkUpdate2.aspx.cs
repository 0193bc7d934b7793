/*
 * Lets a client or contractor organization search its work orders and apply bulk changes to the
 * rows it ticks. Page_Load fills the counterpart dropdown once. SetPopulation turns the search
 * inputs into select parameters for RecordsDataSource and binds PopulationGrid to it.
 * BulkUpdateClick checks which updates are requested and valid, then calls SetDate, SetPriority
 * and SetRemarks for each selected row. Each of these runs one stored procedure on its own
 * connection. All validation and SQL errors are gathered in ErrorLabel, which decides the final
 * message.
 */
namespace LANVOVEX.IXVALIN
{
    using System;
    using System.Data;
    using System.Configuration;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Data.SqlClient;

    public partial class BulkUpdate2 : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The list is built only on the first request, so the user's selection survives
            // postbacks.
            if (!IsPostBack)
            {
                ddlOrgs.Items.Clear();
                ListItem li = new ListItem("All", "0");
                ddlOrgs.Items.Add(li);
                // Without AppendDataBoundItems, DataBind would replace the "All" entry (value "0")
                // instead of adding the organizations after it.
                ddlOrgs.AppendDataBoundItems = true;

                // Clients choose among their contractors and contractors among their clients. The
                // (int) cast throws if Session["OrganizationId"] is missing or not a boxed int.
                if (SessParam.IsClient == true)
                {
                    ddlOrgs.DataSource = LANVOVEX.Bll.clsOrganization.GetContractorsByClientId((int)Session["OrganizationId"]);
                    ddlOrgs.DataBind();
                }
                else
                {
                    ddlOrgs.DataSource = LANVOVEX.Bll.clsOrganization.GetClientsByContractorId((int)Session["OrganizationId"]);
                    ddlOrgs.DataBind();
                }


            }
        }

        protected void SetPopulation(object sender, EventArgs e)
        {
            string dateType = DateTypeDDL.SelectedValue;
            // DateTime.Parse throws on empty or unparsable text, so both date boxes must hold a
            // date before this handler runs.
            string minDate = Utils.SqlDate(DateTime.Parse(txtFromDate.Text));
            string maxDate = Utils.SqlDate(DateTime.Parse(txtToDate.Text));
            string project = ProjectTextBox.Text.Trim();
            string clientId = "";
            string contractorId = "";

            ResultsPanel.Visible = true;

            // The user's own organization fills one side of the filter and the dropdown fills the
            // other. Choosing "All" passes "0" as that id.
            if (SessParam.IsClient)
            {
                clientId = SessParam.OrganizationId.ToString();
                contractorId = ddlOrgs.SelectedValue;
            }
            else
            {
                clientId = ddlOrgs.SelectedValue;
                contractorId = SessParam.OrganizationId.ToString();
            }

            // Parameters are cleared first because every search adds them again.
            RecordsDataSource.SelectParameters.Clear();
            RecordsDataSource.SelectParameters.Add("DateType", dateType);
            RecordsDataSource.SelectParameters.Add("MinDate", minDate);
            RecordsDataSource.SelectParameters.Add("MaxDate", maxDate);
            // When the project box is blank, no Project parameter is sent at all.
            if (project.Length > 0) RecordsDataSource.SelectParameters.Add("Project", project);
            RecordsDataSource.SelectParameters.Add("ContractorId", contractorId);
            RecordsDataSource.SelectParameters.Add("CustomerId", clientId);
            RecordsDataSource.SelectParameters.Add("IsClient", SessParam.IsClient ? "1" : "0");

            PopulationGrid.DataSourceID = "RecordsDataSource";
            RecordsDataSource.DataBind();

            ErrorLabel.Text = "";
        }

        protected void BulkUpdateClick(object sender, EventArgs e)
        {
            bool doPlannedDate = false;
            bool doRequestedDate = false;
            bool doPriority = false;
            bool doRemarks = false;

            ErrorLabel.Text = "";

            // TryParse is used only to check the text. The trimmed text, not i, is what gets sent
            // later. For example, "7" enables the update, while "7.5" or an empty box with the
            // checkbox ticked adds an error and skips only that update.
            int i;
            if (PlannedDeliveryDateCB.Checked == true &&
                PlannedDaysText.Text.Trim().Length > 0 &&
                int.TryParse(PlannedDaysText.Text.Trim(), out i)) doPlannedDate = true;
            else if (PlannedDeliveryDateCB.Checked == true) ErrorLabel.Text += "Set Date: the planned delivery date's days are not a whole number<br /> ";

            if (RequestedDeliveryDateCB.Checked == true &&
                RequestedDaysText.Text.Trim().Length > 0 &&
                int.TryParse(RequestedDaysText.Text.Trim(), out i)) doRequestedDate = true;
            else if (RequestedDeliveryDateCB.Checked == true) ErrorLabel.Text += "Set Date: the requested delivery date's days are not a whole number<br /> ";

            if (PriorityCB.Checked == true &&
                PriorityText.Text.Trim().Length > 0 &&
                int.TryParse(PriorityText.Text.Trim(), out i)) doPriority = true;
            else if (PriorityCB.Checked == true) ErrorLabel.Text += "SetPriority: the priority is not a whole number<br /> ";

            // Remarks are not checked, so an empty trimmed text is sent when the box is ticked.
            if (RemarksCB.Checked == true) doRemarks = true;

            foreach (GridViewRow gvr in PopulationGrid.Rows)
            {
                if ((gvr.FindControl("SelectedCheckBox") as CheckBox).Checked == true)
                {
                    string woid = (gvr.FindControl("WorkOrderIdHF") as HiddenField).Value;
                    // int.Parse throws if a row's hidden id is not an integer.
                    LANVOVEX.Bll.clsWorkOrder wo = new LANVOVEX.Bll.clsWorkOrder(int.Parse(woid));
                    // A work order is updated only if it exists and its customer id (for clients)
                    // or contractor id (for contractors) equals the session organization. Any
                    // other row is skipped without a message.
                    if (!wo.IsExist || (SessParam.IsClient ? wo.Data.CustomerId : wo.Data.ContractorId) != SessParam.OrganizationId) continue;

                    if (doPlannedDate)
                    {
                        SetDate(woid, "BulkUpdate_PlannedDeliveryDate", PlannedDaysText.Text.Trim());
                    }

                    if (doRequestedDate)
                    {
                        SetDate(woid, "BulkUpdate_RequestedDeliveryDate", RequestedDaysText.Text.Trim());
                    }

                    if (doPriority)
                    {
                        SetPriority(woid);
                    }

                    if (doRemarks)
                    {
                        SetRemarks(woid);
                    }
                }
            }

            // The success text appears only when neither validation nor any stored procedure call
            // added an error.
            if (ErrorLabel.Text.Length == 0) ErrorLabel.Text = "Operation completed successfully";
            // The grid is bound again so it shows the values after the update.
            PopulationGrid.DataBind();
        }

        /// <summary>
        /// ProcName picks which date the procedure shifts. The caller passes the procedure name and
        /// the day count as text. Both values go to Int-typed parameters.
        /// </summary>
        private void SetDate(string WOId, string ProcName, string Value)
        {
            using (SqlConnection cnn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                SqlCommand cmd = new SqlCommand(ProcName, cnn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("WorkOrderId", SqlDbType.Int);
                cmd.Parameters["WorkOrderId"].Value = WOId;

                cmd.Parameters.Add("Days", SqlDbType.Int);
                cmd.Parameters["Days"].Value = Value;

                try
                {
                    cnn.Open();
                    cmd.ExecuteNonQuery();
                }
                catch (Exception err)
                {
                    // A failure is caught and recorded with the procedure name and work order id,
                    // so the loop in BulkUpdateClick goes on with the next row.
                    ErrorLabel.Text += "Set Date: " + ProcName + " Wo: " + WOId + " " + err.Message + "<br /> ";
                }
                finally
                {
                    cnn.Close();
                }
            }
        }

        /// <summary>
        /// Sets the priority from PriorityText, which BulkUpdateClick has already checked to be a
        /// whole number.
        /// </summary>
        private void SetPriority(string WOId)
        {
            using (SqlConnection cnn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                SqlCommand cmd = new SqlCommand("BulkUpdate_Priority", cnn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("WorkOrderId", SqlDbType.Int);
                cmd.Parameters["WorkOrderId"].Value = WOId;

                cmd.Parameters.Add("Priority", SqlDbType.Int);
                cmd.Parameters["Priority"].Value = PriorityText.Text.Trim();

                try
                {
                    cnn.Open();
                    cmd.ExecuteNonQuery();
                }
                catch (Exception err)
                {
                    // The error is appended rather than thrown, so other rows still get updated.
                    ErrorLabel.Text += "SetPriority. Woid: " + WOId + " " + err.Message + "<br /> ";
                }
                finally
                {
                    cnn.Close();
                }
            }
        }

        /// <summary>
        /// Sends the trimmed remarks text as an NVarChar parameter sized 4000.
        /// </summary>
        private void SetRemarks(string WOId)
        {
            using (SqlConnection cnn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                SqlCommand cmd = new SqlCommand("BulkUpdate_Remarks", cnn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("WorkOrderId", SqlDbType.Int);
                cmd.Parameters["WorkOrderId"].Value = WOId;

                cmd.Parameters.Add("Remarks", SqlDbType.NVarChar, 4000);
                cmd.Parameters["Remarks"].Value = RemarksTextBox.Text.Trim();

                try
                {
                    cnn.Open();
                    cmd.ExecuteNonQuery();
                }
                catch (Exception err)
                {
                    // Appends the failure for this work order, like the other update helpers do.
                    ErrorLabel.Text += "SetRemarks. Woid: " + WOId + " " + err.Message + "<br /> ";
                }
                finally
                {
                    cnn.Close();
                }
            }
        }
    }
}
