/*
 * Web page for a report filtered by a chosen date column and a date range. Page_Load sends users
 * with a negative role id to the login page and sets text direction from the session culture.
 * Submit fills the SqlDataSource parameters from the form and binds the grid. ExportToExcel writes
 * the grid out as a CSV file, and the markup uses FormatDate to show dates.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using LANVOVEX.Bll;

namespace LANVOVEX.Reports.DataReports
{
    public class ExceptionsReportNoWithoutActual : System.Web.UI.Page
    {
        protected Literal TitleLiteral;
        protected HtmlForm form1;
        protected AjaxControlToolkit.ToolkitScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel;
        protected Panel DirectionPanel;
        protected Label ReportTitleLabel;
        protected Label DateStringTitleLabel;
        protected DropDownList ddlLateOrderColumnDate;
        protected Label DateFromTitleLabel;
        protected LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtFromDate;
        protected LANVOVEX.Validators.requiredValidator RequiredValidator1;
        protected LANVOVEX.UserControls.CyberioCalendar CyberioCalendar1;
        protected Label DateTillTitleLabel;
        protected LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtToDate;
        protected LANVOVEX.Validators.requiredValidator RequiredValidator2;
        protected LANVOVEX.UserControls.CyberioCalendar Calendar1;
        protected Button CreateReportButton;
        protected UpdateProgress UpdateProgress1;
        protected ImageButton ExportToExcelButton;
        protected GridView DataGrid;
        protected SqlDataSource DataSource;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Redirect any anonymous users to the login page
            if (clsUser.CurrentUserRoleId < 0)
            {
                // The current URL is passed as ReturnTo so the login page can send the user back
                // here.
                Response.Redirect("/IXVALIN/Login.aspx?ReturnTo=" + Request.Url.ToString());
            }
            // Only the culture "he" gets right-to-left layout, and every other culture gets
            // left-to-right.
            if (SessParam.Culture == "he")
            {
                DirectionPanel.Direction = ContentDirection.RightToLeft;
            }
            else
            {
                DirectionPanel.Direction = ContentDirection.LeftToRight;
            }
        }

        protected void Submit(object sender, EventArgs e)
        {
            // DateTime.Parse throws on empty or invalid text, so both date boxes must hold a
            // parsable date.
            DateTime from = DateTime.Parse(txtFromDate.Text.Trim());
            DateTime to = DateTime.Parse(txtToDate.Text.Trim());

            // The export button shows only after a report has been requested.
            ExportToExcelButton.Visible = true;

            // The parameters are cleared first so that repeated submits do not add duplicate
            // DateType, StartDate and EndDate entries.
            DataSource.SelectParameters.Clear();
            DataSource.SelectParameters.Add("DateType", ddlLateOrderColumnDate.SelectedValue);
            DataSource.SelectParameters.Add("StartDate", Utils.SqlDate(from));
            DataSource.SelectParameters.Add("EndDate", Utils.SqlDate(to));
            DataSource.DataBind();
            // The grid is attached to the data source by its ID only here, so it stays empty until
            // the first submit.
            DataGrid.DataSourceID = "DataSource";

        }

        protected void ExportToExcel(object sender, EventArgs e)
        {
            ExcelExport.PrepareCsvFileFromGridview(DataGrid, "Open_lines_without_material");
        }

        /// <summary>
        /// Returns the value as a short date, or an empty string when it is null or cannot be
        /// parsed, because any exception is caught.
        /// </summary>
        protected string FormatDate(Object Date)
        {
            string result;
            try
            {
                result = String.Format("{0:d}", DateTime.Parse(Date.ToString()));
            }
            catch
            {
                result = "";
            }
            return result;
        }
    }
}
