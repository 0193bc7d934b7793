/*
 * Feeds three grids from data sources filtered by the current user's organization, and exports the
 * grid bound to gridExport as PDF, XLS, XLSX or RTF. The organization parameter is added only on
 * the first request, not on postbacks.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LANVOVEX.Bll;

namespace LANVOVEX.Reports.DataReports
{
    public partial class MissingPartsReport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // All three sources get the same OrganizationId value.
                MissingItemsDataSource.SelectParameters.Add("OrganizationId", clsUser.CurrentUserOrganizationId.ToString());
                ClientsOrdersDataSource.SelectParameters.Add("OrganizationId", clsUser.CurrentUserOrganizationId.ToString());
                ContractorOrdersDataSource.SelectParameters.Add("OrganizationId", clsUser.CurrentUserOrganizationId.ToString());
            }
        }
        protected void btnPdfExport_Click(object sender, EventArgs e)
        {
            // The response is cleared before each export so that buffered page markup does not end
            // up in the file.
            Response.Clear();
            //exports the grid to PDF
            gridExport.WritePdfToResponse();
        }
        protected void btnXlsExport_Click(object sender, EventArgs e)
        {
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
    }
}
