/*
 * Shows raw rows from a SQL data source in a grid, filtered by dropdown choices, and hands the
 * grid to ExcelExport to produce a CSV file under the name TPTRawData.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANVOVEX.Bll;
using LANVOVEX.Dal;

namespace LANVOVEX.IXVALIN
{
    public partial class TPTRawDataView : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                RawDataGridview.DataBind(); // Mono binds a DataSourceID grid only after Page_Load
                // Putting the header row into a thead section needs the explicit bind above,
                // because the row exists only after binding.
                RawDataGridview.HeaderRow.TableSection = TableRowSection.TableHeader;
            }
        }

        protected void RefreshData(object sender, EventArgs e)
        {            
            //DAta for SP   
            TPTRawDataSource.SelectParameters.Clear();
            // Parameters are cleared and rebuilt on every refresh, so only the current filters are
            // sent. A date list counts only past its first item, and each other list counts unless
            // it holds its skip value ("1000" or "0").
            if (DatesFromDDL.SelectedIndex > 0)
            {
                TPTRawDataSource.SelectParameters.Add("Date", DatesFromDDL.SelectedValue);
            }
            if (DatesTillDDL.SelectedIndex > 0)
            {
                TPTRawDataSource.SelectParameters.Add("DateTill", DatesTillDDL.SelectedValue);
            }
            if (OldLifeCycleStageDDL.SelectedValue != "1000")
            {
                TPTRawDataSource.SelectParameters.Add("OldLifeCycleStage", OldLifeCycleStageDDL.SelectedValue);
            }
            if (NewLifeCycleStageDDL.SelectedValue != "0")
            {
                TPTRawDataSource.SelectParameters.Add("NewLifeCycleStage", NewLifeCycleStageDDL.SelectedValue);
            }
            if (WorkOrderIdDDL.SelectedValue != "0")
            {
                TPTRawDataSource.SelectParameters.Add("WorkOrderId", WorkOrderIdDDL.SelectedValue);
            }
            RawDataGridview.DataBind();
        }

        protected void ExportToExcel(Object Sender, EventArgs e)
        {
            ExcelExport.PrepareCsvFileFromGridview(RawDataGridview, "TPTRawData");

        }



    }
}
