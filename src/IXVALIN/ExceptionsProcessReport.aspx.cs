/*
 * Shows five work-order exception grids for one fixed customer and contractor pair, open only to
 * sessions of those two organizations. On first load, each of four reports gets a cutoff date a
 * set number of working days back. RetutnDateXWorkDaysAgo converts days with
 * TranslateWorkDaysToNormalDays and formats the result with ReturnSQLFormattedString. Each
 * ConstructReportN method splices that cutoff into SQL text assigned to its SqlDataSource; the
 * UpdateReportN handlers rebuild one report from its dropdown. The protected helpers pick the
 * latest valid of up to three dates and express the time since it in working days, optionally
 * minus a report's threshold. A fifth grid lists rows flagged debate = 1, and the export buttons
 * pass a grid to ExcelExport.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using LANVOVEX.Bll;

namespace LANVOVEX.IXVALIN
{
    public partial class ExceptionsProcessReport : System.Web.UI.Page
    {
        /// <summary>
        /// Both ids are concatenated as text into every report query, and Page_Load admits only
        /// OrganizationId 25 or 46, the same two values.
        /// </summary>
        private string CustomerId = "25";
        private string ContractorId = "46";

        /// <summary>
        /// The organization check runs on every request. Reports are built only on the first GET;
        /// on a postback, only the report whose dropdown changed is rebuilt, through its
        /// UpdateReportN handler.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (SessParam.OrganizationId != 25 && SessParam.OrganizationId != 46)
                Response.Redirect("~/IXVALIN/default.aspx");

            if (!IsPostBack)
            {
                // The initial cutoffs are fixed literals here, while CalculateOverdueTime
                // subtracts whatever value each report's dropdown currently holds.
                ConstructReport1(RetutnDateXWorkDaysAgo("3"));
                ConstructReport2(RetutnDateXWorkDaysAgo("10"));
                ConstructReport3(RetutnDateXWorkDaysAgo("5"));
                ConstructReport4(RetutnDateXWorkDaysAgo("3"));
                ConstructdebateReport();
            }
       }
        
        /// <summary>
        /// Converts a count of working days back from today into calendar days, counting Monday to
        /// Friday as working days. Each full block of five working days adds seven calendar days.
        /// The remainder adds itself, plus two more for a weekend when it exceeds today's weekday
        /// number. Example: on Tuesday (2) with 3, the remainder 3 &gt; 2 gives 3 + 2 = 5, which
        /// lands on the previous Thursday. On Wednesday (3) with 10, one block gives 7, and the
        /// remainder 5 &gt; 3 gives 7 + 5 + 2 = 14.
        /// </summary>
        private int TranslateWorkDaysToNormalDays(int Days){
            int normalDaysToReturn = 0;
            DateTime DateToCheck = DateTime.Now;
            // DayOfWeek runs from Sunday 0 to Saturday 6; Saturday and Sunday are both turned into
            // 5, so a weekend start counts back as if from Friday.
            int dayAsAnInt = Convert.ToInt32(DateToCheck.DayOfWeek);
            
            if (dayAsAnInt == 6)
            {
                DateToCheck = DateToCheck.AddDays(-1);
                dayAsAnInt = 5;
            }

            if (dayAsAnInt == 0)
            {
                DateToCheck = DateToCheck.AddDays(-2);
                dayAsAnInt = 5;
            }

            // Only values above 5 are stripped here, so exactly 5 stays as the remainder and goes
            // through the weekend test.
            while (Days > 5)
            {
                Days = Days - 5;
                normalDaysToReturn = normalDaysToReturn + 7;
            }

            normalDaysToReturn = normalDaysToReturn + Days;

            if (Days > dayAsAnInt)
                normalDaysToReturn = normalDaysToReturn + 2;
            
            return normalDaysToReturn;
        }

        /// <summary>
        /// Converts a calendar-day span ending today into working days. On Saturday two days are
        /// removed from the span and on Sunday one. Then each full seven days counts as five, and
        /// any remainder under seven is added one for one. Example: a span of 9 on a Wednesday
        /// gives 5 for one week plus a remainder of 2, result 7. On a Saturday the same span
        /// becomes 7, which is one week, result 5.
        /// </summary>
        private int TranslateNormalDaysToWorkDays(int days)
        {
            int workdaysToReturn = 0;
            DateTime DateToCheck = DateTime.Now;
            int dayAsAnInt = Convert.ToInt32(DateToCheck.DayOfWeek);

            if (dayAsAnInt == 6)
            {
                dayAsAnInt = 1;// Monday
                DateToCheck.AddDays(2);
                days = days - 2;
            }

            if (dayAsAnInt == 0)
            {
                dayAsAnInt = 1;// Monday
                DateToCheck.AddDays(1);
                days = days -1;
            }

            while (days > 6)
            {
                workdaysToReturn = workdaysToReturn + 5;
                days = days - 7;
            }

            workdaysToReturn = workdaysToReturn + days;
            
            return workdaysToReturn;
        }

        /// <summary>
        /// Returns the midnight cutoff for a working-day count given as a string: "3" on a Tuesday
        /// gives the date five calendar days earlier. A value that int.Parse rejects makes the
        /// result the literal "unknown ".
        /// </summary>
        private string RetutnDateXWorkDaysAgo(string Days)
        {
            string sqlDayAgoDate;
            int NormalDaysTosubstitute = 0;
            int nWorkDaystoSubstitute;
            DateTime DateToSubstitute = DateTime.Now;
             
            try
            {              
                nWorkDaystoSubstitute = int.Parse(Days);
                NormalDaysTosubstitute = TranslateWorkDaysToNormalDays(nWorkDaystoSubstitute);
                DateToSubstitute = DateToSubstitute.AddDays(-NormalDaysTosubstitute);
                sqlDayAgoDate = ReturnSQLFormattedString(DateToSubstitute);
            }
            catch
            {
                sqlDayAgoDate = "unknown ";
            }

            return sqlDayAgoDate;
        }

        /// <summary>
        /// Year, month and day joined with hyphens and no zero padding, followed by a midnight
        /// time.
        /// </summary>
        private string ReturnSQLFormattedString(DateTime Date)
        {
            return Date.Year.ToString() + "-" + Date.Month.ToString() + "-" + Date.Day.ToString() + " 00:00:00";
        }

        /// <summary>
        /// Picks the latest of the three values that parse as dates and returns CalculateTimeSince
        /// for it. Ties go to the earlier argument, so date1 wins when it equals date2. ToString is
        /// called on each argument, so a null argument throws.
        /// </summary>
        protected string CalculateTimeSince(object StartDate1, object StartDate2, object StartDate3)
        {
            DateTime date1, date2, date3;
            bool b1 = DateTime.TryParse(StartDate1.ToString(), out date1);
            bool b2 = DateTime.TryParse(StartDate2.ToString(), out date2);
            bool b3 = DateTime.TryParse(StartDate3.ToString(), out date3);

            if (b1 && b2 && b3)
            {//Date1 and Date2 and Date3 are valid dates
                if (date1 >= date2 && date1 >= date3)
                    return CalculateTimeSince(date1);
                else if (date2 >= date1 && date2 >= date3)
                    return CalculateTimeSince(date2);
                else
                    return CalculateTimeSince(date3);

            }
            else if (b1 && b2)
            {//Date1 and Date2 are valid dates, select latest one
                if (date1 >= date2)
                    return CalculateTimeSince(date1);
                else
                    return CalculateTimeSince(date2);
            }
            else if (b1 && b3)
            {//Date1 and Date3 are valid dates, select latest one

                if (date1 >= date3)
                    return CalculateTimeSince(date1);
                else
                    return CalculateTimeSince(date3);
            }
            else if (b2 && b3)
            {//Date2 and Date3 are valid dates, select latest one
                if (date2 >= date3)
                    return CalculateTimeSince(date2);
                else
                    return CalculateTimeSince(date3);
            }
            else //only 1 date is valid, select it
                if (b1)
                    return CalculateTimeSince(date1);
                else if (b2)
                    return CalculateTimeSince(date2);
                else
                    return CalculateTimeSince(date3);
              
        }

        /// <summary>
        /// Counts whole calendar days between the parsed date and now, since TimeSpan.Days drops
        /// partial days. The count is converted to working days and suffixed with " days". A future
        /// date gives a negative count, and an unparseable value gives "unknown".
        /// </summary>
        protected string CalculateTimeSince(object StartDate)
        {            
            string sTimeToReturn;

            try
            {
                DateTime yesterday = DateTime.Now;
                DateTime parsedDate = DateTime.Parse(StartDate.ToString());
                TimeSpan timeSince = yesterday - parsedDate;
                sTimeToReturn = TranslateNormalDaysToWorkDays(timeSince.Days).ToString() + " days";
            }
            catch
            {
                sTimeToReturn = "unknown";
            }

            return sTimeToReturn;
        }

        /// <summary>
        /// Same latest-valid-date selection as the three-argument CalculateTimeSince, passing
        /// ReportId through so it can choose which dropdown supplies the threshold.
        /// </summary>
        protected string CalculateOverdueTime(object StartDate1, object StartDate2, object StartDate3, string ReportId)
        {
            DateTime date1, date2, date3;
            bool b1 = DateTime.TryParse(StartDate1.ToString(), out date1);
            bool b2 = DateTime.TryParse(StartDate2.ToString(), out date2);
            bool b3 = DateTime.TryParse(StartDate3.ToString(), out date3);

            if (b1 && b2 && b3)
            {//Date1 and Date2 and Date3 are valid dates
                if (date1 >= date2 && date1 >= date3)
                    return CalculateOverdueTime(date1, ReportId);
                else if (date2 >= date1 && date2 >= date3)
                    return CalculateOverdueTime(date2, ReportId);
                else
                    return CalculateOverdueTime(date3, ReportId);
            }
            else if (b1 && b2)
            {//Date1 and Date2 are valid dates, select latest one
                if (date1 >= date2)
                    return CalculateOverdueTime(date1, ReportId);
                else
                    return CalculateOverdueTime(date2, ReportId);
            }
            else if (b1 && b3)
            {//Date1 and Date3 are valid dates, select latest one

                if (date1 >= date3)
                    return CalculateOverdueTime(date1, ReportId);
                else
                    return CalculateOverdueTime(date3, ReportId);
            }
            else if (b2 && b3)
            {//Date2 and Date3 are valid dates, select latest one
                if (date2 >= date3)
                    return CalculateOverdueTime(date2, ReportId);
                else
                    return CalculateOverdueTime(date3, ReportId);
            }
            else //only 1 date is valid, select it
                if (b1)
                    return CalculateOverdueTime(date1, ReportId);
                else if (b2)
                    return CalculateOverdueTime(date2, ReportId);
                else
                    return CalculateOverdueTime(date3, ReportId);
        }

        /// <summary>
        /// Working days elapsed since the date, minus the selected report's day threshold. Example:
        /// 8 working days elapsed with Report3paramDDL at 5 gives "3 days".
        /// </summary>
        protected string CalculateOverdueTime(object StartDate, string ReportId)
        {
            string sTimeToReturn;
            int overDue = 0;
            int nWorkDaystoSubstitute;
            DateTime today = DateTime.Now;

            try
            {
                DateTime parsedDate = DateTime.Parse(StartDate.ToString());
                TimeSpan timeSince = today - parsedDate;
                nWorkDaystoSubstitute = TranslateNormalDaysToWorkDays(timeSince.Days);

              // A ReportId outside 1 to 4 leaves the threshold at 0; a non-numeric ReportId or
              // dropdown value throws and yields "unknown".
              switch(int.Parse(ReportId))
              {
                  case 1 :overDue = int.Parse(Report1paramDDL.SelectedValue);
                      break;
                  case 2 :overDue = int.Parse(Report2paramDDL.SelectedValue);
                      break;
                  case 3 :overDue = int.Parse(Report3paramDDL.SelectedValue);
                      break;
                  case 4 :overDue = int.Parse(Report4paramDDL.SelectedValue);
                      break;
              }


                sTimeToReturn =   (nWorkDaystoSubstitute - overDue).ToString() + " days";
            }
            catch
            {
                sTimeToReturn = "unknown";
            }

            return sTimeToReturn;
        }

        /// <summary>
        /// Formats with the current culture's short date pattern; a value that does not parse gives
        /// an empty string.
        /// </summary>
        protected string FormatDate(object Date)
        {
            string sTime;

            try
            {
                sTime = String.Format("{0:d}", DateTime.Parse(Date.ToString()));
            }
            catch
            {
                sTime = "";
            }

            return sTime;
        }

        /// <summary>
        /// Rebuilds report 1 from the newly selected working-day count; the three handlers below do
        /// the same for their own reports.
        /// </summary>
        protected void UpdateReport1(object Sender, EventArgs e)
        {
            string Days = Report1paramDDL.SelectedValue;
            ConstructReport1(RetutnDateXWorkDaysAgo(Days));
        }

        protected void UpdateReport2(object Sender, EventArgs e)
        {
            string Days = Report2paramDDL.SelectedValue;
            ConstructReport2(RetutnDateXWorkDaysAgo(Days));
        }

        protected void UpdateReport3(object Sender, EventArgs e)
        {
            string Days = Report3paramDDL.SelectedValue;
            ConstructReport3(RetutnDateXWorkDaysAgo(Days));
        }

        protected void UpdateReport4(object Sender, EventArgs e)
        {
            string Days = Report4paramDDL.SelectedValue;
            ConstructReport4(RetutnDateXWorkDaysAgo(Days));
        }

        /// <summary>
        /// Report 1 lists rows whose PlannedDelivaryDate is before the cutoff and that have no
        /// SendDate, DateFieldB or ActualDelivaryDate (NULL or empty), oldest planned date first.
        /// </summary>
        private void ConstructReport1(string StartDate)
        {
           // When Report1YNDDL's value is "1", rows whose CustomerCatalougeCode contains "NO" are
           // also excluded; the fragment starts with AND and is spliced in after the "Replace"
           // exclusion.
           string Query = Report1YNDDL.SelectedValue == "1" ? "AND CustomerCatalougeCode NOT LIKE '%NO%'" : "";
           // Shared by all four reports: the fixed customer and contractor pair, catalogue codes
           // containing "Replace" left out, TPT_isRM required to return 1, and debate = 0.
           // TextFieldA falls back to ContractorCatalogueCode when it is empty or NULL. Setting
           // SelectCommand and then binding the source and the grid makes the grid query again
           // with the new text.
           string sql = "SELECT CustomerWorkOrderNumber, ContractorWorkOrderNumber, SendDate, RequestedDelivaryDate, PlannedDelivaryDate, ActualDelivaryDate, OrderNumber, TextFieldA = CASE WHEN LEN(TextFieldA) > 0 THEN TextFieldA ELSE ContractorCatalogueCode END, TextFieldB, TextFieldC, DateFieldA, DateFieldB, CustomerCatalougeCode FROM TableWorkOrder WHERE CustomerId = " + CustomerId + " AND ContractorId = " + ContractorId + " AND CustomerCatalougeCode NOT LIKE '%Replace%' " + Query + " AND PlannedDelivaryDate < '" + StartDate + "' AND (DateFieldB IS NULL OR DateFieldB = '') AND (SendDate IS NULL OR SendDate = '') AND (ActualDelivaryDate IS NULL OR ActualDelivaryDate = '') AND [dbo].TPT_isRM(TextFieldA, ContractorCatalogueCode) = 1 AND debate = 0 ORDER BY PlannedDelivaryDate ASC";
           Report1DataSource.SelectCommand = sql;
           Report1DataSource.DataBind();
           Report1GridView.DataBind();
        }

        /// <summary>
        /// Report 2 lists rows whose SendDate is before the cutoff while PlannedDelivaryDate,
        /// DateFieldB and ActualDelivaryDate are all unset, oldest send date first.
        /// </summary>
        private void ConstructReport2(string StartDate)
        {
            string Query = Report2YNDDL.SelectedValue == "1" ? "AND CustomerCatalougeCode NOT LIKE '%NO%'" : "";
            string sql = "SELECT CustomerWorkOrderNumber, ContractorWorkOrderNumber, SendDate, RequestedDelivaryDate, PlannedDelivaryDate, ActualDelivaryDate, OrderNumber, TextFieldA = CASE WHEN LEN(TextFieldA) > 0 THEN TextFieldA ELSE ContractorCatalogueCode END, TextFieldB, TextFieldC, DateFieldA, DateFieldB, CustomerCatalougeCode FROM TableWorkOrder WHERE CustomerId = " + CustomerId + " AND ContractorId = " + ContractorId + " AND CustomerCatalougeCode NOT LIKE '%Replace%' " + Query + " AND SendDate < '" + StartDate + "' AND (DateFieldB IS NULL OR DateFieldB = '') AND (PlannedDelivaryDate IS NULL OR PlannedDelivaryDate = '') AND (ActualDelivaryDate IS NULL OR ActualDelivaryDate = '') AND [dbo].TPT_isRM(TextFieldA, ContractorCatalogueCode) = 1 AND debate = 0 ORDER BY SendDate ASC";
            Report2DataSource.SelectCommand = sql;
            Report2DataSource.DataBind();
            Report2GridView.DataBind();
        }

        /// <summary>
        /// Report 3 requires both PlannedDelivaryDate and SendDate to be before the same cutoff,
        /// with no actual delivery. Only a NULL DateFieldB qualifies here; an empty string does
        /// not.
        /// </summary>
        private void ConstructReport3(string StartDate)
        {
            string Query = Report3YNDDL.SelectedValue == "1" ? "AND CustomerCatalougeCode NOT LIKE '%NO%'" : "";
            string sql = "SELECT CustomerWorkOrderNumber, ContractorWorkOrderNumber,SendDate, RequestedDelivaryDate, PlannedDelivaryDate, ActualDelivaryDate, OrderNumber, TextFieldA = CASE WHEN LEN(TextFieldA) > 0 THEN TextFieldA ELSE ContractorCatalogueCode END, TextFieldB, TextFieldC, DateFieldA, DateFieldB, CustomerCatalougeCode FROM TableWorkOrder WHERE CustomerId = " + CustomerId + " AND ContractorId = " + ContractorId + " AND CustomerCatalougeCode NOT LIKE '%Replace%' " + Query + " AND PlannedDelivaryDate < '" + StartDate + "' AND SendDate < '" + StartDate + "' AND DateFieldB IS NULL AND (ActualDelivaryDate IS NULL OR ActualDelivaryDate = '') AND [dbo].TPT_isRM(TextFieldA, ContractorCatalogueCode) = 1 AND debate = 0 ORDER BY PlannedDelivaryDate ASC";
            Report3DataSource.SelectCommand = sql;
            Report3DataSource.DataBind();
            Report3GridView.DataBind();
        }

        /// <summary>
        /// Report 4 lists rows whose DateFieldB is before the cutoff and that have no actual
        /// delivery, ordered by DateFieldB.
        /// </summary>
        private void ConstructReport4(string StartDate)
        {
            string Query = Report4YNDDL.SelectedValue == "1" ? "AND CustomerCatalougeCode NOT LIKE '%NO%'" : "";
            string sql = "SELECT CustomerWorkOrderNumber, ContractorWorkOrderNumber, SendDate, RequestedDelivaryDate, PlannedDelivaryDate, ActualDelivaryDate, OrderNumber, TextFieldA = CASE WHEN LEN(TextFieldA) > 0 THEN TextFieldA ELSE ContractorCatalogueCode END, TextFieldB, TextFieldC, DateFieldA, DateFieldB, CustomerCatalougeCode FROM TableWorkOrder WHERE CustomerId = " + CustomerId + " AND ContractorId = " + ContractorId + " AND CustomerCatalougeCode NOT LIKE '%Replace%' " + Query + " AND DateFieldB < '" + StartDate + "' AND (ActualDelivaryDate IS NULL OR ActualDelivaryDate = '') AND [dbo].TPT_isRM(TextFieldA, ContractorCatalogueCode) = 1 AND debate = 0 ORDER BY DateFieldB ASC";
            Report4DataSource.SelectCommand = sql;
            Report4DataSource.DataBind();
            Report4GridView.DataBind();
        }

        /// <summary>
        /// Lists every row of the pair flagged debate = 1, with no date or catalogue filters. These
        /// are the rows the four reports leave out by requiring debate = 0.
        /// </summary>
        private void ConstructdebateReport()
        {
            string sql = "SELECT CustomerWorkOrderNumber, ContractorWorkOrderNumber, SendDate, RequestedDelivaryDate, PlannedDelivaryDate, ActualDelivaryDate, OrderNumber, TextFieldA = CASE WHEN LEN(TextFieldA) > 0 THEN TextFieldA ELSE ContractorCatalogueCode END, TextFieldB, TextFieldC, DateFieldA, DateFieldB, CustomerCatalougeCode FROM TableWorkOrder WHERE CustomerId = " + CustomerId + " AND ContractorId = " + ContractorId + " AND debate = 1 ORDER BY DateFieldB ASC";
            DebateReportDataSource.SelectCommand = sql;
            DebateReportDataSource.DataBind();
            DebateGridview.DataBind();
        }

        /// <summary>
        /// Shared by the export buttons. The sender is cast to ImageButton, so any other sender
        /// type throws. Its ID picks the grid and file label passed to
        /// ExcelExport.PrepareCsvFileFromGridview, and an unmatched ID exports nothing.
        /// </summary>
        protected void ExportToExcel(object Sender, EventArgs e)
        { 
            if (((System.Web.UI.WebControls.ImageButton)Sender).ID == "ExportToExcel1")
                ExcelExport.PrepareCsvFileFromGridview(Report1GridView, "Before_0_order");

            if (((System.Web.UI.WebControls.ImageButton)Sender).ID == "ExportToExcel2")
                ExcelExport.PrepareCsvFileFromGridview(Report2GridView, "Wait_for_quote");

            if (((System.Web.UI.WebControls.ImageButton)Sender).ID == "ExportToExcel3")
                 ExcelExport.PrepareCsvFileFromGridview(Report3GridView, "Wait_for_cust_Approval");

            if (((System.Web.UI.WebControls.ImageButton)Sender).ID == "ExportToExcel4")
                ExcelExport.PrepareCsvFileFromGridview(Report4GridView,"Wait_for_order");

            if (((System.Web.UI.WebControls.ImageButton)Sender).ID == "ExportToExcelDebate")
                ExcelExport.PrepareCsvFileFromGridview(DebateGridview, "Debate");

        }
    }
}
