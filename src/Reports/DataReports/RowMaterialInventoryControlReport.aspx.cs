/*
 * Web page showing raw material inventory rows for the session's organization in a DevExpress
 * grid, with export handlers. Page_Load adds the OrganizationId select parameter on the first
 * request only. Each export handler clears the response and lets the grid exporter write the file.
 */
namespace LANVOVEX.Reports.DataReports
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    using DevExpress.Web.ASPxGridView;
    using DevExpress.Web.ASPxGridView.Export;
    using DevExpress.Web.ASPxEditors;

    using LANVOVEX.Bll;
    using LANVOVEX.Dal;

    public class RowMaterialInventoryControlReport : System.Web.UI.Page
    {
        protected Literal TitleLiteral;
        protected HtmlForm form1;
        protected Label titleLabel;
        protected ASPxGridView RowMaterialInventoryControlReportGrid;
        protected ASPxGridViewExporter gridExport;
        protected ASPxButton ExportToXLS;
        protected ASPxButton ExportToXLSx;
        protected ASPxButton ExportToPDF;
        protected SqlDataSource RowMaterialInventoryControlDataSource;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                // The parameter is added only on the first request, so postbacks do not add it a
                // second time.
                this.RowMaterialInventoryControlDataSource.SelectParameters.Add("OrganizationId", SessParam.OrganizationId.ToString());
            }
        }

        /// <summary>
        /// Takes the open quantity of the work order from clsWorkOrder and returns it as text for
        /// binding in the grid markup.
        /// </summary>
        protected string GetQtyDelivered(object WorkOrderId)
        {
            return clsWorkOrder.GetOpenQuantity(WorkOrderId).ToString();
        }

        #region data export
        protected void btnPdfExport_Click(object sender, EventArgs e)
        {
            // Response.Clear removes page output buffered so far, so that it does not appear ahead
            // of the exported file.
            Response.Clear();
            this.gridExport.WritePdfToResponse();
        }

        protected void btnXlsExport_Click(object sender, EventArgs e)
        {
            Response.Clear();
            this.gridExport.WriteXlsToResponse();
        }

        protected void btnXlsxExport_Click(object sender, EventArgs e)
        {
            Response.Clear();
            this.gridExport.WriteXlsxToResponse();
        }

        protected void btnRtfExport_Click(object sender, EventArgs e)
        {
            Response.Clear();
            this.gridExport.WriteRtfToResponse();
        }
        #endregion
    }
}
