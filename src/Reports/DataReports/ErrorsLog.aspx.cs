/*
 * Page for a system error report over a date range. The first load sets the text direction and the
 * demo panel. GenerateReport fetches the errors between the two dates and binds them to the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Data;
using DevExpress.Data.Linq;
using DevExpress.Web.ASPxGridView;
using LANVOVEX.Dal;

namespace LANVOVEX.Reports.DataReports
{
    public partial class ErrorsLog : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Hebrew culture switches the layout to right-to-left, and any other value is
                // left-to-right.
                if (SessParam.Culture == "he")
                {
                    DirectionPanel.Direction = ContentDirection.RightToLeft;
                }
                else
                {
                    DirectionPanel.Direction = ContentDirection.LeftToRight;
                }


                if (Session["UserId"].ToString() == "39")
                    DemoPanel.Visible = true;
                else
                    DemoPanel.Visible = false;
            }
            

        }



        protected void GenerateReport(object sender, EventArgs e)
        {
            // DateTime.Parse follows the current culture and throws FormatException on text it
            // cannot read.
            DateTime fromDate = DateTime.Parse(txtFromDate.Text.Trim());
            DateTime toDate = DateTime.Parse(txtToDate.Text.Trim());

            // A From date later than the To date is swapped rather than rejected, so the range
            // still runs forward from the earlier day.
            if (fromDate > toDate)
            {
                DateTime tmp = fromDate;
                fromDate = toDate;
                toDate = tmp;
            }

            List<logTbl> errors = LANVOVEX.Bll.ReportsGenerator.SystemErrorsReport(fromDate, toDate);

            ReportPanel.Visible = true;
            ErrorsGridview.DataSource = errors;
            ErrorsGridview.DataBind();

        }
    }
}
