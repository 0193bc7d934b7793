/*
 * Shows two grids of items older than a chosen number of work days. Each grid is fed by a
 * SqlDataSource whose CutOffDate parameter is a date string computed here. Only two organization
 * ids may view the page. On first load, the cut-off parameters come from the drop-down defaults;
 * each refresh handler clears the parameters, adds CutOffDate and the yes/no filter, and rebinds.
 * The protected formatting helpers take raw values and return "unknown" or empty text when parsing
 * fails.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANVOVEX.Dal;
using LANVOVEX.Bll;

namespace LANVOVEX.IXVALIN
{
    public partial class ApprovedMaterialsInProcess : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect ends the response, so the parameter setup below runs only for the
            // two permitted organizations.
            if(SessParam.OrganizationId!=25 && SessParam.OrganizationId!=46)
            Response.Redirect("~/IXVALIN/default.aspx");
            if (!IsPostBack)
            {
                // This runs only on first load; after that, the refresh handlers clear the
                // parameter list and rebuild it, also adding YesNo.
                ActualDataSource.SelectParameters.Add("CutOffDate",RetutnDateXWorkDaysAgo(ActualDropDownList.SelectedValue));
                SupplierApprovalDataSource.SelectParameters.Add("CutOffDate",RetutnDateXWorkDaysAgo(SupplierApprovalDropDownList.SelectedValue));
            }
        }

        /// <param name="Days"> work days (1-2-3-4-5)</param>
        /// <returns> normal days from the date (with Friday and Saturday </returns>
        private int TranslateWorkDaysToNormalDays(int Days)
        {
            int normaldays=0;
            DateTime Now = DateTime.Now;
            // Monday to Friday count as days 1 to 5. Saturday (6) and Sunday (0) are moved back to
            // Friday.
            int TodayNo=(int)(Now.DayOfWeek);
            if(TodayNo==6)
            {
                Now=Now.AddDays(-1);
                TodayNo=5;
            }
            if(TodayNo==0)
            {
                Now=Now.AddDays(-2);
                TodayNo=5;
            }

            // Each five work days counts as a full seven-day week. From Wednesday (3), 7 work days
            // gives 7, then 2 remaining, which is 9 calendar days.
            while(Days > 5)
            {
                // make week from all the days in the work week has more its a new week
                Days -=5;
                normaldays+=7;
            }
            normaldays +=Days;

            // If the remaining work days reach back past Monday, the weekend is crossed and 2 days
            // are added. From Tuesday (2), 3 work days gives 3 + 2 = 5.
            if(Days> TodayNo)
                normaldays+=2;

            return normaldays;
        }

        private int TranslateNormalDaysToWorkDays(int days)
        {
            int totalDays=0;
            DateTime Now= DateTime.Now;
            // On Saturday, days is reduced by 2; on Sunday, by 1.
            int todayNo=(int)(Now.DayOfWeek);
            if(todayNo==6)
            {
                todayNo=1;
                Now.AddDays(2);
                days-=2;
            }
            if(todayNo==0)
            {
                todayNo=1;
                Now.AddDays(1);
                days --;
            }
            // Each full 7 calendar days counts as 5 work days, and the remainder counts
            // one-for-one. For example, 10 days gives 5 + 3 = 8. A negative span skips the loop
            // and passes through unchanged.
            while(!(days< 7))
            {
                totalDays+=5;
                days-=7;
            }
            totalDays += days;
            return totalDays;
        }
        /// <returns>how many days passes since a certin date</returns>
        protected string CalculateTimeSince(object StartDate)
        {
            string mydate;
            try
            {
                DateTime TodayDate =DateTime.Now;
                // A null value, a DBNull value, or an unparseable value throws here and is
                // reported as "unknown".
                DateTime FormatedStartState = DateTime.Parse(StartDate.ToString());
                TimeSpan td = TodayDate - FormatedStartState;
                mydate= TranslateNormalDaysToWorkDays( td.Days ).ToString() + " days";
            }
            catch
            {
                mydate="unknown";
            }
            return mydate;
        }


        protected string FormatDate(object Date)
        {
            string theDate;
            try
            {
                // "{0:d}" is the current culture's short date pattern.
                theDate=String.Format("{0:d}", DateTime.Parse (Date.ToString()));               
            }
            catch
            {
                theDate=""; 
            }
            return theDate;

        }

        protected string CalculateOverdueTime(object StartDate,string ReportId)
        {
            string mydate;
            int Days=0;
            DateTime TodayDate =DateTime.Now;
            try
            {
                DateTime FormatedStartState = DateTime.Parse(StartDate.ToString());
                TimeSpan td = TodayDate - FormatedStartState;
                int numOfDays= TranslateNormalDaysToWorkDays( td.Days );
                // ReportId picks the threshold to subtract: 1 uses ActualDropDownList and 2 uses
                // SupplierApprovalDropDownList. Any other id leaves Days at 0, so the full age is
                // returned. For example, an age of 8 work days with a threshold of 3 gives "5
                // days".
                switch (int.Parse(ReportId))
                {
                    case 1:
                        Days=int.Parse(ActualDropDownList.SelectedValue);
                    break;
                    case 2:
                        Days = int.Parse(SupplierApprovalDropDownList.SelectedValue);
                    break;
                }
                mydate=(numOfDays - Days).ToString() +" days";
            }
            catch
            {
                mydate = "unknown";
            }
            return mydate;
        }
        /// <summary>
        /// this method is used to retun the cut off date, it takes the
        /// days from the number of workdays selected in the dropwdown
        /// and return that date
        /// </summary>
        /// <param name="Days">workdays (1-2-3-4-5)</param>
        /// <returns>cut-off date</returns>
        private string RetutnDateXWorkDaysAgo(string Days)
        {
            string retVal;
            int normalDaysNo=0;
            int WorkDaysNo;
            DateTime TodayDate= DateTime.Now;
            try
            {
                WorkDaysNo=int.Parse(Days);
                normalDaysNo=this.TranslateWorkDaysToNormalDays (WorkDaysNo);
                TodayDate=TodayDate.AddDays(-normalDaysNo);
                retVal = ReturnSQLFormattedString(TodayDate);
            }
            catch
            {
                // On any failure, the literal text "unknown " is used as the parameter value
                // instead of throwing.
                retVal = "unknown ";
            }
            return retVal;
        }

        private string ReturnSQLFormattedString(DateTime Date)
        {
            // Month and day are not zero padded, so month 3, day 7 gives "-3-7". The time is
            // always midnight.
            return Date.Year.ToString()+ "-" +Date.Month.ToString()+"-"+ Date.Day.ToString()  +  " 00:00:00";
        }

        #region Supplier Approval
        protected void SupplierApprovalRefresh(object sender, EventArgs e)
        {
            SupplierApprovalDataSource.SelectParameters.Clear();
            SupplierApprovalDataSource.SelectParameters.Add("CutOffDate", RetutnDateXWorkDaysAgo(SupplierApprovalDropDownList.SelectedValue));
            SupplierApprovalDataSource.SelectParameters.Add("YesNo", SupplierApprovalYeNoDDL.SelectedValue);
            SupplierApprovalGrid.DataBind();
        }
        #endregion

        #region Actual
        protected void ActualRefresh(object sender, EventArgs e)
        {
            ActualDataSource.SelectParameters.Clear();
            ActualDataSource.SelectParameters.Add("CutOffDate", RetutnDateXWorkDaysAgo(ActualDropDownList.SelectedValue));
            ActualDataSource.SelectParameters.Add("YesNo", ActualYesNoDDL.SelectedValue);
            ActualGridview.DataBind();
        }
        #endregion

        #region Export to Excel


        protected void ExportToExcel(object Sender, EventArgs e)
        {
            // The handler dispatches on the sender's ID, and the cast requires the sender to be an
            // ImageButton.
            if(((ImageButton)Sender).ID == "ExportToExcel1")
            {
                ExcelExport .PrepareCsvFileFromGridview (ActualGridview,"WithActual_NoSupplierApproval" );
            }
            else if(((ImageButton)Sender).ID == "ExportToExcel2")
            {
                ExcelExport .PrepareCsvFileFromGridview(SupplierApprovalGrid,"WithSupplierApproval");
            }
        }
        #endregion
    }
}
