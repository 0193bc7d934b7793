/*
 * Lists the current user's alerts, open or closed, optionally filtered by one contractor or
 * customer, a date range and a single alert, and lets the user act on checked rows. On first load
 * it fills both organization dropdowns, offers a radio option only for a list that has entries,
 * sets dropdown visibility and builds the report. ReloadReport rebuilds every select parameter of
 * the report data source from the current controls, rebinds the grid and shows the action buttons
 * only when rows exist. CloseSelected runs a stored procedure for each checked row on one
 * connection, then reloads.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxGridView.Export;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxEditors;

namespace LANVOVEX.Reports.GalveRoReports
{
    public partial class OpenUserAlerts : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Restricts the alert dropdown's data source to the current user.
                UserAlertsDataSource.SelectParameters.Add( "UserId" , SessParam.UserId.ToString() ) ;  
                ddlOrgs_Load() ;
                ReloadOrgs() ;
                ReloadReport();
            }
        }

        protected void ReloadReport(Object sender, EventArgs e)
        {
            ReloadReport();
        }
        protected void ReloadOrgs(Object sender, EventArgs e)
        {
            ReloadOrgs();
        }
        protected void DatesChanged( Object sender, EventArgs e)
        {
            DatesPanel.Visible = (DatesLimitRBL.SelectedValue == "1") ;   
        }
        protected void alertRBLChange( Object sender, EventArgs e)
        {
            UserAlertsDDL.Visible =  (AlertIdRBL.SelectedValue == "1") ;  
        }
        private void ReloadOrgs()
        {
            // "0" hides both organization dropdowns, "1" shows contractors and "2" shows
            // customers. Any other value hides both.
            string displayOption = OrganizationsRadioButtonList.SelectedValue;
            switch (displayOption)
            {
                case "0":
                    ddlContractors.Visible = false;
                    ddlCustomers.Visible = false;

                    break;
                case "1":
                    ddlContractors.Visible = true;
                    ddlCustomers.Visible = false;
                    break;
                case "2":
                    ddlContractors.Visible = false;
                    ddlCustomers.Visible = true;
                    break;
                default:
                    ddlContractors.Visible = false;
                    ddlCustomers.Visible = false;
                    break;
            }
        }
        private void ReloadReport()
        {
            
            string orgId ;
            string contractorClientOption = OrganizationsRadioButtonList.SelectedValue;
            string sClosedOpen  = OpenClosedRDL.SelectedValue ;
            // With no date limit chosen, these wide default bounds and a limitDate of "0" are what
            // the query receives.
            string startDate = "2000-01-01" ;
            string endDate = "2030-01-01" ;
            string limitDate = "0" ;
            // With status "1" both buttons read "Close selected alerts"; with any other status
            // they read "Delete selected alerts". The same CloseSelected handler runs either way.
            string closeOrDelete = (sClosedOpen == "1") ?  "Close selected alerts" : "Delete selected alerts" ;
            CloseSelectedButton.Text = closeOrDelete ;
            CloseSelectedButton2.Text = closeOrDelete ;
    
            switch (contractorClientOption)
            {
                case "0":
                    orgId = "0" ;
                    break;
                case "1":
                    orgId = ddlContractors.SelectedValue;
                    break;
                case "2":
                    orgId = ddlCustomers.SelectedValue;
                    break;
                default:
                    orgId = "0" ;
                    break;
            } 
            if (DatesLimitRBL.SelectedValue == "1") {
                startDate = Utils.SqlDate(DateTime.Parse(txtFromDate.Text.Trim())) ;
                endDate = Utils.SqlDate(DateTime.Parse(txtToDate.Text.Trim())) ;
                limitDate = DateTypeDDL.SelectedValue ;
            }
             
            // Clearing first keeps repeated reloads from adding a second parameter with the same
            // name.
            ReportDataSource.SelectParameters.Clear() ;
            ReportDataSource.SelectParameters.Add( "UserId" , SessParam.UserId.ToString() ) ;
            ReportDataSource.SelectParameters.Add( "OrganizationId" , orgId ) ;
            ReportDataSource.SelectParameters.Add( "Status" , sClosedOpen ) ;
            ReportDataSource.SelectParameters.Add( "LimitDate" , limitDate) ;
            ReportDataSource.SelectParameters.Add( "StartDate" , startDate) ;
            ReportDataSource.SelectParameters.Add( "EndDate" , endDate) ;
            // The AlertId parameter is added only when a single alert is chosen.
            if (AlertIdRBL.SelectedValue == "1")
                ReportDataSource.SelectParameters.Add( "AlertId" , UserAlertsDDL.SelectedValue) ;
            ReportDataSource.DataBind();
            ReportGridview.DataBind();
            // The buttons are hidden when the bound grid has no rows.
            CloseSelectedButton.Visible = ReportGridview.Rows.Count > 0 ;
            CloseSelectedButton2.Visible = ReportGridview.Rows.Count > 0 ;
        }
        
        protected void CloseSelected(Object sender, EventArgs e)
        {
            using (SqlConnection gridConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                SqlCommand sprocCommand = new SqlCommand("GalveRo_CloseRowMarking", gridConnection);
                sprocCommand.CommandType = System.Data.CommandType.StoredProcedure;
                // One Int parameter is reused, and its value is replaced for each checked row.
                sprocCommand.Parameters.Add("MarkingId", System.Data.SqlDbType.Int);
                foreach (GridViewRow row in ReportGridview.Rows)
                {
                    // Any exception on a row is caught, so that row is skipped and the loop moves
                    // on to the next.
                    try
                    {
                        if (row.RowType == DataControlRowType.DataRow)
                        {
                            if ((row.FindControl("CloseCheckBox") as CheckBox).Checked)
                            {
                                // The hidden field's string is assigned to an Int parameter and
                                // converted when the command executes.
                                sprocCommand.Parameters["MarkingId"].Value =
                                    (row.FindControl("MarkingIdHiddenField") as HiddenField).Value;
                                try
                                {
                                    // The connection is opened and closed around each row's call.
                                    gridConnection.Open();
                                    sprocCommand.ExecuteNonQuery();
                                }
                                catch
                                {
                                }
                                finally
                                {
                                    gridConnection.Close();
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

            }
            // Rebinds so the grid and button visibility reflect the rows just changed.
            ReloadReport();
        }
        protected void ExportToExcel(Object sender, EventArgs e)
        {
            Bll.ExcelExport.PrepareCsvFileFromGridview(ReportGridview,"OpenUserAlerts") ;
        }

        /// <summary>
        /// The session organization id is used both as client id, to find contractors, and as
        /// contractor id, to find customers.
        /// </summary>
        private void ddlOrgs_Load()
        {
            
            ddlContractors.AppendDataBoundItems = true;
            ddlCustomers.AppendDataBoundItems = true;
            ddlContractors.DataSource = Bll.clsOrganization.GetContractorsByClientId((int)Session["OrganizationId"]);
            ddlContractors.DataBind();
            ddlCustomers.DataSource = Bll.clsOrganization.GetClientsByContractorId((int)Session["OrganizationId"]);
            ddlCustomers.DataBind();
            if (ddlContractors.Items.Count > 0)
                OrganizationsRadioButtonList.Items.Add( new ListItem( "Choose contractor" , "1")) ;
            if (ddlCustomers.Items.Count > 0)
                OrganizationsRadioButtonList.Items.Add( new ListItem( "Choose custromer" , "2")) ;
        }
    }
}
