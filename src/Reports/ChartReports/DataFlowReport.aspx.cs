/*
 * Builds a bar chart of how many work orders fall into each band of work days between two chosen
 * dates of each order, for the signed-in organization and an optional counterpart. On the first
 * request, Page_Load stores the role from the query string in a hidden field, and the dropdown's
 * Load handler, which ASP.NET runs after the page's own Load, reads that field to list either
 * contractors or clients. When the report is requested, GenerateReport reads the filters and loads
 * the matching rows once from WorkOrdersViews into a list. It then walks five fixed day bands,
 * asking CountWorkOrders for each band's count and adding one bar and one axis label per band. The
 * codes "1" to "4" mean the send, requested, planned and actual delivery dates, both in the query
 * and in the from/till dropdowns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.DataVisualization.Charting;
using LANVOVEX.Bll;
using LANVOVEX.Dal;
using System.Data;

namespace LANVOVEX.Reports.ChartReports
{
    public partial class DataFlowReport : System.Web.UI.Page
    {
        /// <summary>
        /// Sets up the form only on the first request; on later postbacks the direction, role field
        /// and panel visibility are left as they were.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Only the culture value "he" switches the panel to right-to-left; any other
                // value, including an unset one, gives left-to-right.
                if (SessParam.Culture == "he")
                {
                    DirectionPanel.Direction = ContentDirection.RightToLeft;
                }
                else
                {
                    DirectionPanel.Direction = ContentDirection.LeftToRight;
                }

                // With no userRole in the query string the page acts as a client, so the session
                // organization is treated as the customer side in both ddlOrgs_Load and
                // GenerateReport.
                if (Request.QueryString["userRole"] != null)
                {
                    UserRoleHiddenField.Value = Request.QueryString["userRole"].ToString();
                }
                else
                {
                    UserRoleHiddenField.Value = "Client";
                }

                // For the demo user the filter panels are shown and the date boxes are prefilled,
                // so a report can be generated without typing dates.
                if (IsDemo())
                {
                    DemoPanel1.Visible = true;
                    DemoPanel2.Visible = true;
                    DemoPanel3.Visible = true;
                    DemoPanel4.Visible = true;

                    txtFromDate.Text = "01/01/2010";
                    txtToDate.Text = "01/01/2013";
                }
                else
                {
                    DemoPanel1.Visible = false;
                    DemoPanel2.Visible = false;
                    DemoPanel3.Visible = false;
                    DemoPanel4.Visible = false;
                }
            }
        }

        /// <summary>
        /// Decides demo mode purely by comparing the session user id as a string; GenerateReport
        /// checks it again to switch from the filter panels to the demo chart panel.
        /// </summary>
        private bool IsDemo()
        {
            if (Session["UserId"].ToString() == "39") //UserId for Demo
                return true;
            else
                return false;
        }

        /// <summary>
        /// Fills the counterpart list once, on the first request; GenerateReport later parses the
        /// selected value as an organization id.
        /// </summary>
        protected void ddlOrgs_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                ddlOrgs.Items.Clear();
                // The "All" entry carries value "0", which GenerateReport passes on as an id and
                // the query treats as "no filter on this side".
                ListItem item = new ListItem("All", "0");
                ddlOrgs.Items.Add(item);
                // Without AppendDataBoundItems, DataBind would replace the "All" entry instead of
                // adding the organizations after it.
                ddlOrgs.AppendDataBoundItems = true;

                // Relies on Page_Load having already set the hidden field, which holds because the
                // page's Load event fires before its child controls' Load events.
                if (UserRoleHiddenField.Value == "Client")
                {
                    ddlOrgs.DataSource = clsOrganization
                        .GetContractorsByClientId((int)Session["OrganizationId"]);
                    ddlOrgs.DataBind();
                }
                else
                {
                    ddlOrgs.DataSource = clsOrganization
                        .GetClientsByContractorId((int)Session["OrganizationId"]);
                    ddlOrgs.DataBind();
                }
            }
        }

        /// <summary>
        /// Parses the two date boxes with DateTime.Parse, so unparsable text throws here before any
        /// query runs.
        /// </summary>
        protected void GenerateReport(object sender, EventArgs e)
        {
            // Bands are 5 days wide from 0 up to 20: the loop below yields the labels "0 - 5", "5
            // - 10", "10 - 15", "15 - 20" and "20+", five bars in all.
            int lenght = 5, originalMin = 0, originalMax = 20;
            DateTime PopulationFrom = DateTime.Parse(txtFromDate.Text.Trim());
            DateTime PopulationTill = DateTime.Parse(txtToDate.Text.Trim());
            // DateType picks which of the four order dates must fall inside the from/till range.
            string DateType = DateTypeDDL.SelectedValue;
            int CustomerId, ContractorId;

            // The session organization fills the side matching the user's role, and the dropdown
            // choice fills the other side; with "All" selected that side becomes 0.
            if (UserRoleHiddenField.Value == "Client")
            {
                CustomerId = (int)Session["OrganizationId"];
                ContractorId = int.Parse(ddlOrgs.SelectedValue);
            }
            else
            {
                ContractorId = (int)Session["OrganizationId"];
                CustomerId = int.Parse(ddlOrgs.SelectedValue);
            }

            using (lqCyberioDataContext db = new lqCyberioDataContext())
            {
                // Keeps orders matching both organization ids (0 matches any), whose chosen date
                // lies in the inclusive range, and whose actual delivery date is either empty or
                // already past. An order with no value in the chosen date field cannot satisfy the
                // range test, so it is left out. ToList runs the query once, and all five band
                // counts then run in memory on the same list.
                var lst = db.WorkOrdersViews.Where(v =>
                    (CustomerId == 0 || CustomerId == v.CustomerId) &&
                    (ContractorId == 0 || ContractorId == v.ContractorId) &&
                    ((DateType == "1" &&
                        v.SendDate >= PopulationFrom &&
                        v.SendDate <= PopulationTill) ||
                    (DateType == "2" &&
                        v.RequestedDelivaryDate >= PopulationFrom &&
                        v.RequestedDelivaryDate <= PopulationTill) ||
                    (DateType == "3" &&
                        v.PlannedDelivaryDate >= PopulationFrom &&
                        v.PlannedDelivaryDate <= PopulationTill) ||
                    (DateType == "4" &&
                        v.ActualDelivaryDate >= PopulationFrom &&
                        v.ActualDelivaryDate <= PopulationTill)) &&
                    (v.ActualDelivaryDate == null || v.ActualDelivaryDate < DateTime.Now)).ToList<WorkOrdersView>();

                // min and max advance together by the band width, and the loop stops once min
                // passes 20. For example, the fifth pass has min 20 and max 25, and the next min
                // of 25 ends it.
                for (int min = originalMin, max = originalMin + lenght, i = 1; min <= originalMax; min = max, max += lenght, i++)
                {
                    // Only the last band, where max exceeds 20, is shown as open-ended, for
                    // example "20+".
                    string currentInterval = (max > originalMax) ? min.ToString() + "+" :
                                            min.ToString() + " - " + max.ToString();
                    // Passing max - 1 makes each band count whole days min through max - 1: the
                    // first band counts 0 to 4 although its label reads "0 - 5". For the last
                    // band, max - 1 is 24, which exceeds 20, so CountWorkOrders applies no upper
                    // bound.
                    int currentResult = CountWorkOrders(min, max - 1, originalMax, lst);
                    DataFlowChart.Series[0].Points.AddXY(i, currentResult);
                    // A label spanning i - 0.5 to i + 0.5 covers exactly the bar at x = i, so the
                    // band text appears under that bar.
                    CustomLabel currentLabel = new CustomLabel()
                    {
                        Text = currentInterval,
                        FromPosition = i - 0.5,
                        ToPosition = i + 0.5
                    };
                    DataFlowChart.ChartAreas["ChartArea1"].AxisX.CustomLabels.Add(currentLabel);
                }
            }

            // In demo mode the filter panels are hidden after the report is built and the demo
            // chart panel is shown instead.
            if (IsDemo())
            {
                DemoPanel1.Visible = false;
                DemoPanel2.Visible = false;
                DemoPanel3.Visible = false;
                DemoPanel4.Visible = false;
                DemoChartPanel.Visible = true;
            }

            DataFlowChart.Visible = true;
        }

        /// <summary>
        /// Counts the orders whose span from the "from" date to the "till" date, after
        /// Utils.TranslateNormalDaysToWorkDays, lies between currentMin and currentMax inclusive.
        /// Each branch subtracts the from-date field from the till-date field, using the same date
        /// codes as the query. For example, from "1" and till "3" computes planned minus send. When
        /// currentMax exceeds maxInterval, only the lower bound applies. The translation is
        /// computed twice per order in each branch, once for each bound.
        /// </summary>
        private int CountWorkOrders(int currentMin, int currentMax, int maxInterval, List<WorkOrdersView> lst)
        {
            int result = 0;
            // A date that is missing on an order is replaced by the current time, so an
            // undelivered order is measured up to now. If both of its dates are missing, the span
            // is 0 days.
            DateTime CurDate = DateTime.Now;
            string FromDateDDLValue = FromDateDDL.SelectedValue;
            string TillDateDDLValue = TillDateDDL.SelectedValue;
            // Choosing the same date twice always yields 0 for every band, whatever the orders
            // hold.
            if (FromDateDDLValue == TillDateDDLValue)
                result = 0;
            else if (FromDateDDLValue == "1" && TillDateDDLValue == "2")
                result = lst.Where(l =>
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.RequestedDelivaryDate.HasValue ?
                        l.RequestedDelivaryDate.Value : CurDate) -
                        (l.SendDate.HasValue ? l.SendDate.Value : CurDate)).Days) >= currentMin &&
                    (currentMax > maxInterval ||
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.RequestedDelivaryDate.HasValue ?
                        l.RequestedDelivaryDate.Value : CurDate) -
                        (l.SendDate.HasValue ? l.SendDate.Value : CurDate)).Days) <= currentMax)).Count();
            else if (FromDateDDLValue == "1" && TillDateDDLValue == "3")
                result = lst.Where(l =>
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.PlannedDelivaryDate.HasValue ?
                        l.PlannedDelivaryDate.Value : CurDate) -
                        (l.SendDate.HasValue ? l.SendDate.Value : CurDate)).Days) >= currentMin &&
                    (currentMax > maxInterval ||
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.PlannedDelivaryDate.HasValue ?
                        l.PlannedDelivaryDate.Value : CurDate) -
                        (l.SendDate.HasValue ? l.SendDate.Value : CurDate)).Days) <= currentMax
                )).Count();
            else if (FromDateDDLValue == "1" && TillDateDDLValue == "4")
                result = lst.Where(l =>
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.ActualDelivaryDate.HasValue ?
                        l.ActualDelivaryDate.Value : CurDate) -
                        (l.SendDate.HasValue ? l.SendDate.Value : CurDate)).Days) >= currentMin &&
                    (currentMax > maxInterval ||
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.ActualDelivaryDate.HasValue ?
                        l.ActualDelivaryDate.Value : CurDate) -
                        (l.SendDate.HasValue ? l.SendDate.Value : CurDate)).Days) <= currentMax
                )).Count();
            else if (FromDateDDLValue == "2" && TillDateDDLValue == "1")
                result = lst.Where(l =>
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.SendDate.HasValue ? l.SendDate.Value : CurDate) -
                        (l.RequestedDelivaryDate.HasValue ?
                        l.RequestedDelivaryDate.Value : CurDate)).Days) >= currentMin &&
                    (currentMax > maxInterval ||
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.SendDate.HasValue ? l.SendDate.Value : CurDate) -
                        (l.RequestedDelivaryDate.HasValue ?
                        l.RequestedDelivaryDate.Value : CurDate)).Days) <= currentMax
                )).Count();
            else if (FromDateDDLValue == "2" && TillDateDDLValue == "3")
                result = lst.Where(l =>
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.PlannedDelivaryDate.HasValue ?
                        l.PlannedDelivaryDate.Value : CurDate) -
                        (l.RequestedDelivaryDate.HasValue ?
                        l.RequestedDelivaryDate.Value : CurDate)).Days) >= currentMin &&
                    (currentMax > maxInterval ||
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.PlannedDelivaryDate.HasValue ?
                        l.PlannedDelivaryDate.Value : CurDate) -
                        (l.RequestedDelivaryDate.HasValue ?
                        l.RequestedDelivaryDate.Value : CurDate)).Days) <= currentMax
                )).Count();
            else if (FromDateDDLValue == "2" && TillDateDDLValue == "4")
                result = lst.Where(l =>
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.ActualDelivaryDate.HasValue ?
                        l.ActualDelivaryDate.Value : CurDate) -
                        (l.RequestedDelivaryDate.HasValue ?
                        l.RequestedDelivaryDate.Value : CurDate)).Days) >= currentMin &&
                    (currentMax > maxInterval ||
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.ActualDelivaryDate.HasValue ?
                        l.ActualDelivaryDate.Value : CurDate) -
                        (l.RequestedDelivaryDate.HasValue ?
                        l.RequestedDelivaryDate.Value : CurDate)).Days) <= currentMax
                )).Count();
            else if (FromDateDDLValue == "3" && TillDateDDLValue == "1")
                result = lst.Where(l =>
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.SendDate.HasValue ? l.SendDate.Value : CurDate) -
                        (l.PlannedDelivaryDate.HasValue ?
                        l.PlannedDelivaryDate.Value : CurDate)).Days) >= currentMin &&
                    (currentMax > maxInterval ||
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.SendDate.HasValue ? l.SendDate.Value : CurDate) -
                        (l.PlannedDelivaryDate.HasValue ?
                        l.PlannedDelivaryDate.Value : CurDate)).Days) <= currentMax
                )).Count();
            else if (FromDateDDLValue == "3" && TillDateDDLValue == "2")
                result = lst.Where(l =>
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.RequestedDelivaryDate.HasValue ?
                        l.RequestedDelivaryDate.Value : CurDate) -
                        (l.PlannedDelivaryDate.HasValue ?
                        l.PlannedDelivaryDate.Value : CurDate)).Days) >= currentMin &&
                    (currentMax > maxInterval ||
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.RequestedDelivaryDate.HasValue ?
                        l.RequestedDelivaryDate.Value : CurDate) -
                        (l.PlannedDelivaryDate.HasValue ?
                        l.PlannedDelivaryDate.Value : CurDate)).Days) <= currentMax
                )).Count();
            else if (FromDateDDLValue == "3" && TillDateDDLValue == "4")
                result = lst.Where(l =>
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.ActualDelivaryDate.HasValue ?
                        l.ActualDelivaryDate.Value : CurDate) -
                        (l.PlannedDelivaryDate.HasValue ?
                        l.PlannedDelivaryDate.Value : CurDate)).Days) >= currentMin &&
                    (currentMax > maxInterval ||
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.ActualDelivaryDate.HasValue ?
                        l.ActualDelivaryDate.Value : CurDate) -
                        (l.PlannedDelivaryDate.HasValue ?
                        l.PlannedDelivaryDate.Value : CurDate)).Days) <= currentMax
                )).Count();
            else if (FromDateDDLValue == "4" && TillDateDDLValue == "1")
                result = lst.Where(l =>
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.SendDate.HasValue ? l.SendDate.Value : CurDate) -
                        (l.ActualDelivaryDate.HasValue ?
                        l.ActualDelivaryDate.Value : CurDate)).Days) >= currentMin &&
                    (currentMax > maxInterval ||
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.SendDate.HasValue ? l.SendDate.Value : CurDate) -
                        (l.ActualDelivaryDate.HasValue ?
                        l.ActualDelivaryDate.Value : CurDate)).Days) <= currentMax
                )).Count();
            else if (FromDateDDLValue == "4" && TillDateDDLValue == "2")
                result = lst.Where(l =>
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.RequestedDelivaryDate.HasValue ?
                        l.RequestedDelivaryDate.Value : CurDate) -
                        (l.ActualDelivaryDate.HasValue ?
                        l.ActualDelivaryDate.Value : CurDate)).Days) >= currentMin &&
                    (currentMax > maxInterval ||
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.RequestedDelivaryDate.HasValue ?
                        l.RequestedDelivaryDate.Value : CurDate) -
                        (l.ActualDelivaryDate.HasValue ?
                        l.ActualDelivaryDate.Value : CurDate)).Days) <= currentMax
                )).Count();
            else if (FromDateDDLValue == "4" && TillDateDDLValue == "3")
                result = lst.Where(l =>
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.PlannedDelivaryDate.HasValue ?
                        l.PlannedDelivaryDate.Value : CurDate) -
                        (l.ActualDelivaryDate.HasValue ?
                        l.ActualDelivaryDate.Value : CurDate)).Days) >= currentMin &&
                    (currentMax > maxInterval ||
                    Utils.TranslateNormalDaysToWorkDays(
                        ((l.PlannedDelivaryDate.HasValue ?
                        l.PlannedDelivaryDate.Value : CurDate) -
                        (l.ActualDelivaryDate.HasValue ?
                        l.ActualDelivaryDate.Value : CurDate)).Days) <= currentMax
                )).Count();
            // Any from/till pair not matched above, such as a value outside "1" to "4", leaves the
            // result at 0.
            return result;
        }
    }
}
