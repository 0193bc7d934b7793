/*
 * Builds a last-orders report filtered by an optional date range, an open or closed choice and the
 * session organization, binds it to a grid, and can export that grid as CSV.
 */
using System;
using System.Web.UI;
using LANVOVEX.Bll;

namespace LANVOVEX.Reports.GalveRoReports
{
    public partial class LastOrderReport : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        protected void ExportToExcel(object sender, EventArgs e)
        {
            ExcelExport.PrepareCsvFileFromGridview(ReportGridview, "LastOrdersReport");
        }

        protected void GenerateReport(object sender, EventArgs e)
        {
            // Clearing first stops parameters from an earlier run from being added twice.
            ReportDataSource.SelectParameters.Clear();
            // An empty box adds no parameter; text that is not a date makes DateTime.Parse throw.
            if (txtFromDate.Text.Length > 0)
            {
                ReportDataSource.SelectParameters.Add("StartDate", Utils.SqlDate(DateTime.Parse(txtFromDate.Text.Trim())));
            }
            if (txtToDate.Text.Length > 0)
            {
                ReportDataSource.SelectParameters.Add("EndDate", Utils.SqlDate(DateTime.Parse(txtToDate.Text.Trim())));
            }
            ReportDataSource.SelectParameters.Add("Open", OpenClosedRBL.SelectedValue);
            ReportDataSource.SelectParameters.Add("OrgId", SessParam.OrganizationId.ToString());
            ReportPanel.Visible = true;
            // The grid is attached to the data source only here, so it binds once the parameters
            // exist.
            ReportGridview.DataSourceID = "ReportDataSource";
            ReportDataSource.DataBind();
            ReportGridview.DataBind();
        }

        protected void ClearDates(object sender, EventArgs e)
        {
            // Only the boxes are cleared; a shown report stays until it is generated again.
            txtFromDate.Text = "";
            txtToDate.Text = "";
        }
    }
}
