/*
 * Binds a report grid to a data source filtered by the session's organization and a date type, and
 * lets the user export the grid. The first request builds it with date type "1", and later changes
 * come through RecreateReport using the dropdown's selected value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LANVOVEX.Reports.DataReports
{
    public partial class MaterialInQCReport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                CreateReport("1");
            }
        }

        protected void RecreateReport(object sender, EventArgs e)
        {
            CreateReport(DatesTypeDDL.SelectedValue);
        }

        private void CreateReport(string Datetype)
        {
            // The parameters are cleared first so that rebuilding on a postback does not add a
            // second OrganizationId or DateType.
            MaterialInQCDataSource.SelectParameters.Clear();
            MaterialInQCDataSource.SelectParameters.Add("OrganizationId", SessParam.OrganizationId.ToString());
            MaterialInQCDataSource.SelectParameters.Add("DateType", Datetype);
            ReportGrid.DataBind();
        }

        protected void btnXlsExport_Click(object sender, EventArgs e)
        {
            // Clearing the response discards page output already buffered, so only the exported
            // file is sent.
            Response.Clear();
            //exports the grid to Excel
            gridExport.WriteXlsToResponse();
        }

        protected void btnXlsxExport_Click(object sender, EventArgs e)
        {
            Response.Clear();
            //exports the grid to Excel (.xlsx format)
            gridExport.WriteXlsxToResponse();
        }

        protected void btnRtfExport_Click(object sender, EventArgs e)
        {
            Response.Clear();
            //exports the grid to RTF
            gridExport.WriteRtfToResponse();
        }
        protected void btnCsvExport_Click(object sender, EventArgs e)
        {            
            gridExport.WriteCsvToResponse();
        }
    }
}
