/*
 * Builds a dashboard page. On the first load it runs stored procedures to fill a current-activity
 * bar chart and three alert-age stacked charts. It also passes the session's user and organization
 * ids to the declarative data sources behind the alert, upload, on-time-delivery and yield
 * sections. Helpers called from the markup then format repeater items: a doughnut per delivery
 * row, yield bars and colour swatches. Chart series and swatches share one palette index,
 * CurrentAlertColor, which each ReturnCurrentColor call advances, so the order of calls decides
 * which colour each element gets.
 */
using System;
using LANVOVEX.Bll;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.UI.DataVisualization.Charting;

namespace LANVOVEX.IXVALIN
{
    public class _default : BasePage
    {
        /// <summary>
        /// Palette cycled by ReturnCurrentColor; its length sets where the index wraps back to
        /// zero.
        /// </summary>
        public string[] Colors = new string[] {"#00A8EB",  "#929396", "#57585B", "Green",  "Yellow", "Gold", "Brown" };
        /// <summary>
        /// Index of the next palette entry, shared by alert series and swatches; reset at the start
        /// of each alert chart and after all three.
        /// </summary>
        public int CurrentAlertColor = 0;
        public List<AlertStruct> AlertIds;

        protected Literal SuppliersGraphTitle;
        protected Chart CurrentActivityChart;
        protected Literal AlertsHeaderTitle;
        protected Repeater AlertsRepeater;
        protected SqlDataSource AlertsRepeaterDataSource;
        protected Chart Alerts1015Chart;
        protected Literal Totals1015Literal;
        protected Label Totals1015Label;
        protected Chart Alerts610Chart;
        protected Literal Totals610Literal;
        protected Label Totals610Label;
        protected Chart Alerts05Chart;
        protected Literal Totals05Literal;
        protected Label Totals05Label;
        protected Repeater AlertsListRepeater;
        protected SqlDataSource AlertsListDataSource;
        protected FormView UploadPercentFormVlew;
        protected Label LastOrganizationalUpload;
        protected SqlDataSource UploadPercentDataSource;
        protected HyperLink OnTimeDeliveryLink;
        protected Repeater onTimeDeliveryRepeater;
        protected SqlDataSource OnTimeDeliveryDataSource;
        protected HyperLink HyperLink1;
        protected Repeater SuppliersYieldRepeater;
        protected SqlDataSource SupplierYieldDataSource;

        #region Life Cycle

        protected void Page_Load(object sender, EventArgs e)
        {
            // Chart points and select parameters are added only on the initial request, not on
            // postbacks.
            if (!IsPostBack)
            {
                FillInCurrentActivityChart();
                AlertsRepeaterDataSource.SelectParameters.Add("UserId", SessParam.UserId.ToString());
                AlertsListDataSource.SelectParameters.Add("UserId", SessParam.UserId.ToString());
                UploadPercentDataSource.SelectParameters.Add("OrganizationId", SessParam.OrganizationId.ToString());
                OnTimeDeliveryDataSource.SelectParameters.Add("Organization", SessParam.OrganizationId.ToString());
                OnTimeDeliveryDataSource.SelectParameters.Add("IsClient", SessParam.IsClient.ToString());
                SupplierYieldDataSource.SelectParameters.Add("OrganizationId", SessParam.OrganizationId.ToString());
                SupplierYieldDataSource.SelectParameters.Add("IsClient", SessParam.IsClient.ToString());
                // Runs after the parameters are added and leaves CurrentAlertColor at zero, so
                // swatches produced later start from the first palette entry again.
                LoadCharts();
                // The last-upload text is set only when the session holds an organization id,
                // which is parsed as an int.
                if(Session["OrganizationId"] != null)
                    LastOrganizationalUpload.Text = Dictionary.Translate("Master.LastUpload") + ": " + UploadLog.getLastUpload(int.Parse(Session["OrganizationId"].ToString()));
            }
        }

        #endregion

        #region Current Activity Chart

        /// <summary>
        /// Each returned row gives a name, a pending count and a billing count, plotted as series 0
        /// and 1 at X positions 1, 2, 3 in row order. Any error is logged and the chart keeps the
        /// points added before it.
        /// </summary>
        protected void FillInCurrentActivityChart()
        {
            int cOrganization = SessParam.OrganizationId;
            bool isClient = SessParam.IsClient;
            int pendingCount;
            int billingCount;
            int counter = 1;

            using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                SqlCommand com = new SqlCommand("GalveRo_CurrentActivityGraphData", con);
                com.CommandType = System.Data.CommandType.StoredProcedure;
                com.Parameters.Add("OrgId", System.Data.SqlDbType.Int);
                com.Parameters["OrgId"].Value = cOrganization;
                com.Parameters.Add("IsClient", System.Data.SqlDbType.Bit);
                com.Parameters["IsClient"].Value = isClient;
                try
                {
                    con.Open();
                    SqlDataReader dr = com.ExecuteReader();
                    if (dr.HasRows)
                        while (dr.Read())
                        {
                            // The label spans half a unit each side of its X position, centring it
                            // under the bars; the third row covers 2.5 to 3.5.
                            CustomLabel lbl = new CustomLabel { Text = dr.GetString(0), FromPosition = counter - 0.5, ToPosition = counter + 0.5 };
                            // Names longer than 15 characters are cut to their first 15.
                            if (lbl.Text.Length > 15)
                                lbl.Text = lbl.Text.Substring(0, 15);
                            pendingCount = dr.GetInt32(1);
                            billingCount = dr.GetInt32(2);
                            // A row with both counts zero gets no label and no points, yet counter
                            // still advances, so its X slot stays empty on the axis.
                            if (pendingCount > 0 || billingCount > 0)
                            CurrentActivityChart.ChartAreas["ChartArea1"].AxisX.CustomLabels.Add(lbl);
                            // Each series receives only positive counts, so a zero count draws no
                            // bar for that row.
                            if (pendingCount > 0)
                                CurrentActivityChart.Series[0].Points.AddXY(counter, double.Parse(dr.GetInt32(1).ToString()));
                            if (billingCount > 0)
                                CurrentActivityChart.Series[1].Points.AddXY(counter, double.Parse(dr.GetInt32(2).ToString()));
                            counter++;
                        }
                }
                catch (Exception ex)
                {
                    Log.WriteError("FillInCurrentActivityChart failed with error", ex);
                }
                finally
                {
                    con.Close();
                }
            }
        }
        #endregion

        #region Alerts

        /// <summary>
        /// Returns a 20px square div filled with the next palette colour; each call advances the
        /// shared index, so successive calls give successive colours and wrap after the seventh.
        /// </summary>
        protected string ReturnAlertColorDiv()
        {
            string div = "<div style=\"width:20px; height:20px; float:left; margin:0px 3px 0px 3px; background-color:" + ReturnCurrentColor() + ";\"></div>";
            return div;
        }

        /// <summary>
        /// Fills the three alert charts for day bounds 0-5, 6-10 and 11-1000, passed straight to
        /// the stored procedure.
        /// </summary>
        private void LoadCharts()
        {
            CrateChartSeries(0, 5, Alerts05Chart, Totals05Literal, Totals05Label);
            CrateChartSeries(6, 10, Alerts610Chart, Totals610Literal, Totals610Label);
            CrateChartSeries(11, 1000, Alerts1015Chart, Totals1015Literal, Totals1015Label);

            CurrentAlertColor = 0;
        }

        /// <summary>
        /// For each row returned for the user and day bounds, adds a palette-coloured normal series
        /// and a red critical series. The two series share a stacked group name, so each row forms
        /// its own column. On an error it is logged and the totals controls are left unchanged.
        /// </summary>
        private void CrateChartSeries(int daysMin, int daysMax, Chart chart, Literal TotalsLiteral, Label CriticalsLabel)
        {
            int counts;
            int criticalCounts;
            int totalCounts = 0;
            int totalCriticals = 0;
            int seriesCounter = 0;
            // Each chart restarts the palette, so the Nth row in every chart gets the same colour.
            CurrentAlertColor = 0;

            using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                SqlCommand com = new SqlCommand("GalveRo_ReadAlertGraphData", con);
                com.CommandType = System.Data.CommandType.StoredProcedure;
                com.Parameters.Add("UserId", System.Data.SqlDbType.Int);
                com.Parameters.Add("Mindays", System.Data.SqlDbType.Int);
                com.Parameters.Add("MaxDays", System.Data.SqlDbType.Int);
                com.Parameters["UserId"].Value = SessParam.UserId;
                com.Parameters["Mindays"].Value = daysMin;
                com.Parameters["MaxDays"].Value = daysMax;
                try
                {
                    con.Open();
                    SqlDataReader dr = com.ExecuteReader();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            counts = dr.GetInt32(0);
                            criticalCounts = dr.GetInt32(1);
                            // totalCounts sums normal and critical counts, while totalCriticals
                            // keeps criticals alone: rows (3, 1) and (2, 0) give 6 and 1, shown as
                            // 6 and /1.
                            totalCounts += counts;
                            totalCounts += criticalCounts;
                            totalCriticals += criticalCounts;

                            Series Normal = chart.Series.Add("Normal" + seriesCounter.ToString());
                            Normal.Color = ColorTranslator.FromHtml(ReturnCurrentColor());
                            Normal.ChartType = SeriesChartType.StackedColumn;
                            // Using the row counter as group name keeps this row's normal and
                            // critical series stacked together and apart from other rows.
                            Normal["StackedGroupName"] = seriesCounter.ToString();
                            Normal.IsValueShownAsLabel = true;
                            Normal.SmartLabelStyle.AllowOutsidePlotArea = LabelOutsidePlotAreaStyle.No;
                            Normal.SmartLabelStyle.IsMarkerOverlappingAllowed = false;
                            // Counts of 5 or more get a white label centred inside the bar;
                            // smaller counts get a black label outside it.
                            if (counts >= 5)
                            {
                                Normal.LabelForeColor = Color.White;
                                Normal["BarLabelStyle"] = "Center";
                            }
                            else
                            {
                                Normal.LabelForeColor = Color.Black;
                                Normal["BarLabelStyle"] = "Outside";
                            }

                            Series Critical = chart.Series.Add("Critical" + seriesCounter.ToString());
                            Critical.Color = Color.FromName("Red");
                            Critical.ChartType = SeriesChartType.StackedColumn;
                            Critical["StackedGroupName"] = seriesCounter.ToString();
                            Critical.IsValueShownAsLabel = true;
                            Critical.SmartLabelStyle.AllowOutsidePlotArea = LabelOutsidePlotAreaStyle.Yes;
                            Critical.SmartLabelStyle.IsMarkerOverlappingAllowed = true;
                            Critical.LabelForeColor = Color.Black;
                            Critical["BarLabelStyle"] = "Left";

                            Normal.Points.AddXY(1, counts);
                            // The normal point is always added, even at zero, but a critical point
                            // only when positive, so a row without criticals shows no zero label.
                            if (criticalCounts > 0)
                            Critical.Points.AddXY(1, criticalCounts);

                            seriesCounter++;
                        }

                    }
                    TotalsLiteral.Text = totalCounts.ToString();
                    // With no criticals the label is hidden rather than showing /0.
                    if (totalCriticals > 0)
                    {
                        CriticalsLabel.Text = "/" + totalCriticals.ToString();
                    }
                    else
                    {
                        CriticalsLabel.Visible = false;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteError("InitAlertIds failed with error", ex);
                }
                finally
                {
                    con.Close();
                }
            }
        }
        #endregion

        #region On Time Delivery

        /// <summary>
        /// Repeater item handler that draws a two-slice doughnut of the hidden-field percentage and
        /// its remainder to 100, e.g. 82.5 gives 82.5 and 17.5. Any failure, such as a missing
        /// control or an unparsable value, is swallowed and the item renders without chart data.
        /// </summary>
        protected void LoadOnTimeDeliveryChart(object sender, RepeaterItemEventArgs e)
        {
            try
            {
                double Percentage = double.Parse((e.Item.FindControl("DataHiddenField") as HiddenField).Value);
                Chart chart = e.Item.FindControl("OnTimeDeliveryChart") as Chart;
                chart.Series[0].CustomProperties = "DoughnutRadius=45,PieStartAngle=270";
                Literal literal = e.Item.FindControl("PercentageLitetal") as Literal;
                literal.Text = Percentage.ToString() + "%";
                chart.Series[0].Points.AddY(Percentage);
                chart.Series[0].Points.AddY(100 - Percentage);

                // 0 --> Main Color
                chart.Series[0].Points[0].Color = GetPercentColor(Percentage);
                chart.Series[0].Points[0].CustomProperties = "OriginalPointIndex=0";
                chart.Series[0].Points[0].LabelForeColor = Color.White;
                // 1 --> empty states
                chart.Series[0].Points[1].Color = ColorTranslator.FromHtml("#BCBDC0");
                chart.Series[0].Points[1].CustomProperties = "OriginalPointIndex=1";
            }
            catch { }
        }

        /// <summary>
        /// Returns only an opening div tag, which the markup must close: class red when the value
        /// parses as an int below 50, otherwise plain. For example, "49" gives red, while "50" or
        /// "n/a" give plain.
        /// </summary>
        protected string YieldDivTitle(object Percentage)
        {
            try
            {
                int yield = int.Parse(Percentage.ToString());
                if (yield < 50)
                    return "<div class=\"red\">";
            }
            catch { }
            return "<div>";
        }
        /// <summary>
        /// Builds an em whose width and text are the integer percentage, e.g. 37 gives width 37%
        /// and text 37%. A value int.Parse rejects, such as 37.5 or an empty value, falls back to a
        /// full 100% bar.
        /// </summary>
        protected string YieldDivLength(object Percentage)
        {
            try
            {
                int yield = int.Parse(Percentage.ToString());
                return "<em style=\"width:" + yield + "%;\">" + yield + "%</em>";
            }
            catch { }

            return "<em style=\"width:100%;\">100%</em>";
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Returns the colour at the shared index, then advances it and wraps to zero past the last
        /// entry: at index 6 it returns the seventh colour and the index becomes 0.
        /// </summary>
        private string ReturnCurrentColor()
        {
            string color = Colors[CurrentAlertColor];
            CurrentAlertColor = CurrentAlertColor + 1;
            if (CurrentAlertColor == Colors.Length)
                CurrentAlertColor = 0;

            return color;
        }
        /// <summary>
        /// Percentages up to and including 70 get the first colour; anything above gets the second.
        /// </summary>
        private Color GetPercentColor(double Percentage)
        {
            if (Percentage <= 70)
                return ColorTranslator.FromHtml("#C84428");
            else
                return ColorTranslator.FromHtml("#C2CA77");
        }

        #endregion

        /// <summary>
        /// Name and id pair, the element type of AlertIds.
        /// </summary>
        public class AlertStruct
        {
            public string Name { get; set; }
            public string Id { get; set; }
        }
    }
}
