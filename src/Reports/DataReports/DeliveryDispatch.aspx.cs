/*
 * Shows one of three time-bucketed reports in a grid: delivery/dispatch, open material or future
 * inventory. The report is chosen by the ReportType query string on first load and kept in a
 * hidden field across postbacks. Page_Load fills the product list and builds the report with
 * default values on the first request, and rebuilds it from the dropdowns on every postback, so
 * the grid is bound before the refresh or export handlers run. CreateReport sizes and captions
 * grid columns 1 to 21 from the interval in days, then binds the rows returned by ReportsGenerator
 * for the stored report type.
 */
using System;
using System.Data.SqlClient;
using LANVOVEX.Dal ;
using System.Collections.Generic;
using DevExpress.Web.ASPxGridView.Export;

namespace LANVOVEX.Reports.DataReports
{
    public partial class DeliveryDispatch : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
                        
            if (!IsPostBack)
            {
                    // A missing or unrecognised ReportType falls back to the delivery dispatch
                    // title here, and to its data in CreateReport.
                    if (Request.QueryString["ReportType"] != null)
                    {
                        ReportTypeHiddenField.Value = Request.QueryString["ReportType"];
                        switch (ReportTypeHiddenField.Value)
                        {
                            case "DeliveryDispatch":
                                ReportTitleLabel.Text = Dictionary.Translate("Report.DeliveryDispatch"); 
                                break;
                            case "OpenMaterial":
                                ReportTitleLabel.Text = Dictionary.Translate("Reports.OpenMaterialReport");
                                break;
                            case "FutureInventory":
                                ReportTitleLabel.Text = Dictionary.Translate("Reports.FutureInventoryReport");
                                break;
                            default:
                                ReportTitleLabel.Text = Dictionary.Translate("Report.DeliveryDispatch"); 
                                break;
                        }
                    }
                    else
                    {
                        ReportTypeHiddenField.Value = "DeliveryDispatch";
                        ReportTitleLabel.Text = Dictionary.Translate("Report.DeliveryDispatch");
                    }
                    // "All products" serves as both text and value, and that literal string is
                    // passed to the report generators as ProductName.
                    ProductDDL.Items.Add(new System.Web.UI.WebControls.ListItem("All products", "All products"));
                    List<string> li = Bll.ReportsGenerator.GetOrganizationProducts(SessParam.OrganizationId, SessParam.IsClient);
                    foreach (string s in li)
                        ProductDDL.Items.Add(new System.Web.UI.WebControls.ListItem(s, s)); 
                    ProductDDL.SelectedValue = "All products";
                    // First load uses date type "1" and a one-day interval.
                    CreateReport("1", "1", "All products");
            }
            else
            {
                // Every postback rebuilds the grid, including the one raised by the refresh
                // button, whose handler then builds it again.
                CreateReport(DatesTypeDDL.SelectedValue, IntervalDDL.SelectedValue, ProductDDL.SelectedValue);  
            }
           
        }
        protected void RefreshReport(Object sender, EventArgs e)
        {
            CreateReport(DatesTypeDDL.SelectedValue, IntervalDDL.SelectedValue, ProductDDL.SelectedValue);  
        }
        private void CreateReport(string DivisionDate, string Interval, string ProductName)
        {
            // Interval is parsed twice: as an int for column layout and as a double for the
            // generators. A non-numeric value throws FormatException.
            Int32 intInterval = Int32.Parse(Interval);
            Int32 intDivisionDate = Int32.Parse(DivisionDate);
            double dblInterval = double.Parse(Interval);
            // Only columns 1 to 21 are adjusted; column 0 is left as the markup defines it.
            for (int ColumnNum = 1; ColumnNum <= 21; ColumnNum++)
            {
                ReportGrid.Columns[ColumnNum].Visible = ColumnVisible(ColumnNum, intInterval);
                ReportGrid.Columns[ColumnNum].Caption = Header(intInterval, ColumnNum);
                ReportGrid.Columns[ColumnNum].Width = (intInterval >= 30 ? 80 : 37);
                // Under 7 days per column: width 37 and 7pt font. From 7 to 29 days: width 90.
                // From 30 days up: width 120.
                if (intInterval < 7)
                {
                    ReportGrid.Columns[ColumnNum].Width = 37; 
                    ReportGrid.Columns[ColumnNum].CellStyle.Font.Size = 7;            
                }
                else if (intInterval < 30)
                {
                    ReportGrid.Columns[ColumnNum].Width = 90;
                    ReportGrid.Columns[ColumnNum].CellStyle.Font.Size = 10;
                }
                else
                {
                    ReportGrid.Columns[ColumnNum].Width = 120;
                    ReportGrid.Columns[ColumnNum].CellStyle.Font.Size = 10;
                }
            }
            switch (ReportTypeHiddenField.Value)
            {
                case "DeliveryDispatch":
                    ReportGrid.DataSource =
                        Bll.ReportsGenerator.DeliveryDispatchReport(SessParam.OrganizationId, SessParam.IsClient, intDivisionDate, dblInterval, ProductName);
                    break;
                case "OpenMaterial":
                    ReportGrid.DataSource =
                        Bll.ReportsGenerator.OpenMaterialReport(SessParam.OrganizationId, SessParam.IsClient, intDivisionDate, dblInterval, ProductName);
                    break;
                case "FutureInventory":
                    ReportGrid.DataSource =
                        Bll.ReportsGenerator.FutureInventory(SessParam.OrganizationId, SessParam.IsClient, intDivisionDate, dblInterval, ProductName);
                    break;
                default:
                    ReportGrid.DataSource =
                        Bll.ReportsGenerator.DeliveryDispatchReport(SessParam.OrganizationId, SessParam.IsClient, intDivisionDate, dblInterval, ProductName);
                    break;
            }
            ReportGrid.DataBind();
        }
        protected void btnXlsExport_Click(object sender, EventArgs e)
        {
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
        /// <summary>
        /// Column n covers the period starting today plus (n-1)*divtype days. For example, with
        /// divtype 7 and column 3 the period starts 14 days from today and the caption spans
        /// through day 20, as "d/m - d/m". With divtype 1 the caption is a single day.
        /// </summary>
        private string Header(int divtype, int ColumnNum)
        {
            
            string header = "";
            DateTime dt = DateTime.Now.AddDays( (ColumnNum - 1) * divtype);
            if (divtype == 1)
            {

                header = dt.Day.ToString() + "/" + dt.Month.ToString();
             }
            else
            
                header = dt.Day.ToString() + "/" + dt.Month.ToString() + " - " + dt.AddDays(divtype - 1).Day.ToString() + "/" + dt.AddDays(divtype - 1).Month.ToString();
            return header;
        }
        /// <summary>
        /// Intervals under 7 days show all 21 columns, 7 to 29 days show the first 8, and 30 or
        /// more show the first 6. For example, a weekly interval shows 8 weeks.
        /// </summary>
        private bool ColumnVisible(int ColNum, int divtype)
        {
          if (divtype<7)
             return true;
          else if (divtype < 30 && ColNum<=8)
             return true;
          else if (divtype >= 30 && ColNum <= 6)
             return true;
          else
            return false;
        }
     }
}
