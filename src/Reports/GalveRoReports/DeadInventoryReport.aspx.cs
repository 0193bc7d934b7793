/*
 * Builds a dead-inventory report for the organization in the session. On the first request it
 * reads the userRole query string, keeps the client flag in a hidden field and fills the
 * organization dropdown with contractors for a client or with clients otherwise. When the user
 * clicks Generate, the page rebuilds the SqlDataSource parameters from the form and binds the
 * grid. Export writes the bound grid to a CSV file.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANVOVEX.Bll;

namespace LANVOVEX.Reports.GalveRoReports
{
    public partial class DeadInventoryReport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Only the exact value "Client" counts as a client; a missing value or any other
                // value is treated as a contractor.
                bool isClient = ((Request.QueryString["userRole"] != null) && (Request.QueryString["userRole"] == "Client")) ? true : false;
                // Stored as "1" or "0" because GenerateReport passes this value straight to the
                // query as IsClient.
                IsClientHiddenField.Value = (isClient ? "1" : "0");
                ddlOrgs_Load(isClient);                
            }
        }

        protected void GenerateReportClick(object sender, EventArgs e)
        {
            GenerateReport();
        }


        private void GenerateReport()
        {
            // DateTime.Parse throws when the date box is empty or cannot be parsed.
            string inventoryDate = Utils.SqlDate(DateTime.Parse(txtFromDate.Text.Trim()));
            string customerWON = CustomerWONTextBox.Text.Trim();
            string contractorWON = ContractorWONTextBox.Text.Trim();

            // Clearing first stops the parameters from an earlier click from building up as
            // duplicates.
            ReportDataSource.SelectParameters.Clear();
            ReportDataSource.SelectParameters.Add("SendDate", inventoryDate);
            ReportDataSource.SelectParameters.Add("UserOrgId", SessParam.OrganizationId.ToString());
            ReportDataSource.SelectParameters.Add("IsClient", IsClientHiddenField.Value);
            // A work order filter is added only when text was typed, so a blank box sends no
            // parameter of that name.
            if(contractorWON.Length>0)ReportDataSource.SelectParameters.Add("ContractorWorkOrderNumber", contractorWON);
            if(customerWON.Length>0)ReportDataSource.SelectParameters.Add("CustomerWorkOrderNumber", customerWON);
            // The value is "0" when the All item is selected.
            ReportDataSource.SelectParameters.Add("OrganizationId", ddlOrgs.SelectedValue);


            ReportGridview.DataSourceID = "ReportDataSource";
            ReportDataSource.DataBind();
            ReportGridview.DataBind();

        }


        private void ddlOrgs_Load(bool IsClient)
        {

            ddlOrgs.Items.Clear();
            ListItem li = new ListItem("All", "0");
            this.ddlOrgs.Items.Add(li);
            // Keeps the "All" item when DataBind adds the organizations after it.
            this.ddlOrgs.AppendDataBoundItems = true;

            if (IsClient)
            {
                OrganizationsTitleLabel.Text = "Please choose contractor:";
                // The cast needs the session to hold an int under OrganizationId.
                ddlOrgs.DataSource = clsOrganization.GetContractorsByClientId((int)Session["OrganizationId"]);
                ddlOrgs.DataBind();
            }
            else
            { //contractor
                OrganizationsTitleLabel.Text = "Please choose client:";
                ddlOrgs.DataSource = clsOrganization.GetClientsByContractorId((int)Session["OrganizationId"]);
                ddlOrgs.DataBind();

            }
        }

        protected void ExportToExcel(object sender, EventArgs e)
        {
            LANVOVEX.Bll.ExcelExport.PrepareCsvFileFromGridview(ReportGridview, "DeadInventoryReport");
        }
    }
}
