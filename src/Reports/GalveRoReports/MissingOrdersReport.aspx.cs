/*
 * Lists missing orders for the organization in the session. The report is generated at once on the
 * first load, and again on each reload. A radio list switches a date filter on and off, and export
 * writes the grid to CSV.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace LANVOVEX.Reports.GalveRoReports
{
    public partial class MissingOrdersReport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                GenerateReport();
            }
        }

        protected void DatesChanged(object sender, EventArgs e)
        {
            // The date inputs show only when the option "1" is chosen.
            DatesPanel.Visible = DatesLimitRBL.SelectedValue == "1";
        }

        protected void ReloadReport(object sender, EventArgs e)
        {
            GenerateReport();
        }

        private void GenerateReport()
        {
            // These wide default bounds, with LimitDate set to "0", stand for no date limit.
            string StartDate = "2000-01-01";
            string EndDate = "2030-01-01";
            string LimitDate = "0";
            string customerWON = CustomerWONTextBox.Text.Trim();
            string contractorWON = ContractorWONTextBox.Text.Trim();


            // Only when the limit is on are the dates parsed; an empty or invalid date box makes
            // DateTime.Parse throw.
            if (DatesLimitRBL.SelectedValue == "1")
            {
                StartDate = Utils.SqlDate(DateTime.Parse(txtFromDate.Text.Trim()));
                EndDate = Utils.SqlDate(DateTime.Parse(txtToDate.Text.Trim()));
                LimitDate = DateTypeDDL.SelectedValue;
            }

            // Cleared so that repeated reloads do not add the same parameters again.
            ReportDataSource.SelectParameters.Clear();
            ReportDataSource.SelectParameters.Add("OrganizationId", SessParam.OrganizationId.ToString());
            ReportDataSource.SelectParameters.Add("LimitDate", LimitDate);
            ReportDataSource.SelectParameters.Add("StartDate", StartDate);
            ReportDataSource.SelectParameters.Add("EndDate", EndDate);
            // Work order filters are sent only when they are not blank.
            if (contractorWON.Length > 0) ReportDataSource.SelectParameters.Add("ContractorWOId", contractorWON);
            if (customerWON.Length > 0) ReportDataSource.SelectParameters.Add("CustomerWOId", customerWON);

            ReportDataSource.DataBind();
            ReportGridview.DataBind();
        }

        protected void ExportToExcel(object sender, EventArgs e)
        {
            Bll.ExcelExport.PrepareCsvFileFromGridview(ReportGridview, "LastOrdersReport");
        }
    }
}
