/*
 * Shows the OtdYield report grid for the session organization, filterable by product, and writes
 * the grid through gridExport as XLS, XLSX, RTF or CSV. The first load sets the visible columns,
 * the product list and the data source parameters; Refresh swaps the product parameter and reruns
 * the query.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LANVOVEX.Reports.DataReports
{
    public partial class OtdYieldReport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.IsPostBack == false)
            {
                // set up the grid so that it displays the right columns
                if (SessParam.IsClient)
                    ReportGrid.Columns[0].Visible = false;
                else
                    ReportGrid.Columns[1].Visible = false;

                // set up the product drop-down list
                ProductDDL.Items.Add(new ListItem("All products", "All products"));
                // Products are listed only on the first load. 'All products' is both the default
                // selection and the initial Product parameter.
                List<string> products = Bll.ReportsGenerator.GetOrganizationProducts(SessParam.OrganizationId, SessParam.IsClient);
                foreach (string product in products)
                    ProductDDL.Items.Add(new ListItem(product, product));
                ProductDDL.SelectedValue = "All products";

                // configure the report grid's select parameters
                this.OtdYieldDataSource.SelectParameters.Add("OrganizationId", SessParam.OrganizationId.ToString());
                this.OtdYieldDataSource.SelectParameters.Add("IsClient", SessParam.IsClient ? "1" : "0");
                this.OtdYieldDataSource.SelectParameters.Add("Product", "All products");
            }
        }

        protected void Refresh(object sender, EventArgs e)
        {
            // Changing DefaultValue sets the Product value for the next select, which DataBind
            // then runs.
            this.OtdYieldDataSource.SelectParameters["Product"].DefaultValue = this.ProductDDL.SelectedValue;
            this.ReportGrid.DataBind();
        }

        protected void btnXlsExport_Click(object sender, EventArgs e)
        {
            // Clears pending output so the response carries only the exported file.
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
    }
}
