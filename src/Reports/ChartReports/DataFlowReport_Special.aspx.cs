/*
 * Builds a chart that compares up to four date periods, each drawn as a pair of series filled from
 * the Report_DataFlowReport_Special stored procedure: even indices with Current "0" and odd
 * indices with Current "1". SetAreasVisibility applies the period count. It shows the period
 * panels, clears the inputs of hidden periods and stores the count in NumPeriodsHiddenField, while
 * the SetQY handlers fill a period's from/till boxes from a quarter and year. GenerateReport fills
 * series by their fixed index through FillInChartSerie, and only then calls
 * SetChartSeriesVisibility, which groups, names and removes series. ChartInitialized lets only the
 * first query of a request set the X-axis labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.DataVisualization.Charting;
using System.Drawing;

// Need to use these for charting graphics handling
using System.Drawing.Imaging;
using DevExpress.Web.ASPxEditors;
using LANVOVEX.Validators;
using System.Data.SqlClient;
using System.Configuration;

namespace LANVOVEX.Reports.ChartReports
{
    public partial class DataFlowReport_Special : System.Web.UI.Page
    {
        #region false positives...
        /// <summary>
        /// Control fields matched to the page markup by name; the code indexes the chart directly,
        /// so it expects series 0 to 7, at least one legend and title, and a chart area named
        /// ChartArea1.
        /// </summary>
        protected Literal TitleLiteral;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected AjaxControlToolkit.ToolkitScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.Panel DirectionPanel;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected Label PageTitleLabel;
        protected Label DateStringTitleLabel;
        protected DropDownList DateTypeDDL;
        protected Label ChooseNumberOfPeriods;
        protected DropDownList NumPeriodsDDL;
        protected Button SetNumberOfPeriods;
        /// <summary>
        /// Holds the applied period count across postbacks; GenerateReport and
        /// SetChartSeriesVisibility read this field rather than NumPeriodsDDL, so a new dropdown
        /// choice counts only after SetNumberPfPeriods has run.
        /// </summary>
        protected HiddenField NumPeriodsHiddenField;
        protected Label DateFromTitleLabel;
        protected LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtFromDate;
        protected requiredValidator RequiredValidator1;
        protected LANVOVEX.UserControls.CyberioCalendar CyberioCalendar11;
        protected Label DateTillTitleLabel;
        protected LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtToDate;
        protected requiredValidator RequiredValidator2;
        protected LANVOVEX.UserControls.CyberioCalendar CyberioCalendar12;
        protected DropDownList QSetter1;
        protected DropDownList YSetter1;
        protected Button Time1Set;
        protected Panel Set2Panel1;
        protected Label DateFromAndLabel;
        protected Label DateFromLabel2;
        protected Panel Set2Panel2;
        protected LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtFromDate2;
        protected LANVOVEX.UserControls.CyberioCalendar CyberioCalendar21;
        protected Panel Set2Panel3;
        protected Label DateTillTitleLabel2;
        protected Panel Set2Panel4;
        protected LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtToDate2;
        protected LANVOVEX.UserControls.CyberioCalendar CyberioCalendar22;
        protected Panel Set2Panel5;
        protected DropDownList QSetter2;
        protected DropDownList YSetter2;
        protected Button Time2Set;
        protected Panel Set3Panel1;
        protected Label DateFromAndLabel3;
        protected Label DateFromLabel3;
        protected Panel Set3Panel2;
        protected LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtFromDate3;
        protected LANVOVEX.UserControls.CyberioCalendar CyberioCalendar31;
        protected Panel Set3Panel3;
        protected Label DateTillTitleLabel3;
        protected Panel Set3Panel4;
        protected LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtToDate3;
        protected LANVOVEX.UserControls.CyberioCalendar CyberioCalendar32;
        protected Panel Set3Panel5;
        protected DropDownList QSetter3;
        protected DropDownList YSetter3;
        protected Button Time3Set;
        protected Panel Set4Panel1;
        protected Label DateFromAndLabel4;
        protected Label DateFromLabel4;
        protected Panel Set4Panel2;
        protected LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtFromDate4;
        protected LANVOVEX.UserControls.CyberioCalendar CyberioCalendar41;
        protected Panel Set4Panel3;
        protected Label DateTillTitleLabel4;
        protected Panel Set4Panel4;
        protected LANVOVEX.UserControls.CYBERIOReadOnlyTxtBox txtToDate4;
        protected LANVOVEX.UserControls.CyberioCalendar CyberioCalendar42;
        protected Panel Set4Panel5;
        protected DropDownList QSetter4;
        protected DropDownList YSetter4;
        protected Button Time4Set;
        protected Label MaxDaysTitleLabel;
        protected DropDownList MaxDaysDDL;
        protected Label StepTitleLabel;
        protected DropDownList StepDDL;
        protected Label TextATitle;
        protected TextBox TextFieldABox;
        protected Label TextCTitle;
        protected TextBox TextFieldCBox;
        protected RadioButtonList StageRBL;
        protected RequiredFieldValidator StageRequired;
        protected Button GenerateReportButton;
        protected System.Web.UI.UpdateProgress Progress;
        protected Label DBG;
        protected System.Web.UI.DataVisualization.Charting.Chart DataFlowChart;
        #endregion

        /// <summary>
        /// Set after the first FillInChartSerie call of a request, whatever that call returned, so
        /// the X-axis custom labels come from that call's rows only; each request's new page
        /// instance starts it at false.
        /// </summary>
        bool ChartInitialized = false;

        #region Page_Load & Public methods
        protected void Page_Load(object sender, EventArgs e)
        {
            // Layout direction, legend and title placement and the single-period start are applied
            // only on the first request.
            if (!IsPostBack) // first initialization page
            {
                // Hebrew culture gets right-to-left layout; every other culture gets
                // left-to-right.
                if (SessParam.Culture == "he")
                {
                    DirectionPanel.Direction = ContentDirection.RightToLeft;
                }
                else
                {
                    DirectionPanel.Direction = ContentDirection.LeftToRight;
                }

                if (SessParam.Culture == "he")
                {
                    // Under right-to-left layout the first legend docks on the left and the first
                    // title aligns top-right.
                    this.DataFlowChart.Legends[0].Docking = Docking.Left;
                    this.DataFlowChart.Titles[0].Alignment = System.Drawing.ContentAlignment.TopRight;
                }

                // Starts with one period: hides periods 2 to 4, clears their inputs and writes "1"
                // into NumPeriodsHiddenField, which later int.Parse calls read.
                SetAreasVisibility(1);
            }
        }

        /// <summary>
        /// Runs after all series are filled. It pairs the series into one stacked group per period,
        /// gives each shown period date-range names, and removes the series of periods that were
        /// not queried. It works from period 4 down so that the indices still to be used point at
        /// the same series.
        /// </summary>
        private void SetChartSeriesVisibility()
        {
            this.DataFlowChart.Series[0]["StackedGroupName"] = "group1";
            this.DataFlowChart.Series[1]["StackedGroupName"] = "group1";

            this.DataFlowChart.Series[2]["StackedGroupName"] = "group2";
            this.DataFlowChart.Series[3]["StackedGroupName"] = "group2";

            this.DataFlowChart.Series[4]["StackedGroupName"] = "group3";
            this.DataFlowChart.Series[5]["StackedGroupName"] = "group3";

            this.DataFlowChart.Series[6]["StackedGroupName"] = "group4";
            this.DataFlowChart.Series[7]["StackedGroupName"] = "group4";

            // The tests below match GenerateReport's (count reached and both date boxes filled),
            // so exactly the periods that were queried keep their series.
            int numberOfPeriods = int.Parse(this.NumPeriodsHiddenField.Value);

            // Should fourth series should be shown?
            if (numberOfPeriods < 4 || this.txtFromDate4.Text.Length == 0 || this.txtToDate4.Text.Length == 0)
            {
                // The higher index goes first: removing 6 first would shift series 7 down to index
                // 6.
                this.DataFlowChart.Series.Remove(this.DataFlowChart.Series[7]);
                this.DataFlowChart.Series.Remove(this.DataFlowChart.Series[6]);
            }
            else
            {
                // The odd series gets a _Current suffix and two line breaks so the two names of a
                // pair differ; series 6 gets just "4: " + from + " - " + till.
                this.DataFlowChart.Series[7].Name = "4: " + this.txtFromDate4.Text + " - " + this.txtToDate4.Text + "_Current" + System.Environment.NewLine + System.Environment.NewLine;
                this.DataFlowChart.Series[6].Name = "4: " + this.txtFromDate4.Text + " - " + this.txtToDate4.Text;
            }

            // Should third series should be shown?
            if (numberOfPeriods < 3 || this.txtFromDate3.Text.Length == 0 || this.txtToDate3.Text.Length == 0)
            {
                this.DataFlowChart.Series.Remove(this.DataFlowChart.Series[5]);
                this.DataFlowChart.Series.Remove(this.DataFlowChart.Series[4]);
            }
            else
            {
                this.DataFlowChart.Series[5].Name = "3: " + this.txtFromDate3.Text + " - " + this.txtToDate3.Text + "_Current" + System.Environment.NewLine + System.Environment.NewLine;
                this.DataFlowChart.Series[4].Name = "3: " + this.txtFromDate3.Text + " - " + this.txtToDate3.Text;
            }

            // Should second series should be shown?
            if (numberOfPeriods < 2 || this.txtFromDate2.Text.Length == 0 || this.txtToDate2.Text.Length == 0)
            {
                this.DataFlowChart.Series.Remove(this.DataFlowChart.Series[3]);
                this.DataFlowChart.Series.Remove(this.DataFlowChart.Series[2]);
            }
            else
            {
                this.DataFlowChart.Series[3].Name = "2: " + this.txtFromDate2.Text + " - " + this.txtToDate2.Text + "_Current" + System.Environment.NewLine + System.Environment.NewLine;
                this.DataFlowChart.Series[2].Name = "2: " + this.txtFromDate2.Text + " - " + this.txtToDate2.Text;
            }

            // Should first series should be shown?
            if (this.txtFromDate.Text.Length > 0 && this.txtToDate.Text.Length > 0)
            {
                this.DataFlowChart.Series[1].Name = "1: " + this.txtFromDate.Text + " - " + this.txtToDate.Text + "_Current" + System.Environment.NewLine + System.Environment.NewLine;
                this.DataFlowChart.Series[0].Name = "1: " + this.txtFromDate.Text + " - " + this.txtToDate.Text;
            }

            // Stage "5" charts only the Current "0" series, so GenerateReport left the odd series
            // empty. After the removals above, the remaining series sit in pairs: with three
            // periods Count is 6, and the loop removes indices 5, 3 and 1, leaving 0, 2 and 4.
            if (StageRBL.SelectedValue == "5")
            {
                // the shown periods' series are left in pairs: remove each pair's current one
                for (int i = this.DataFlowChart.Series.Count - 1; i > 0; i -= 2)
                    this.DataFlowChart.Series.Remove(this.DataFlowChart.Series[i]);
            }

        }

        /// <summary>
        /// Queries one series (0 to 7) and appends its points to Series[SerieNum]. That series must
        /// still be at its fixed index, so this runs before SetChartSeriesVisibility. SerieNum / 2
        /// picks the period's date boxes and SerieNum % 2 picks the Current flag.
        /// </summary>
        private void FillInChartSerie(int SerieNum)
        {
            using (SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                // Axis position of the current row, starting at 1 so the first custom label spans
                // 0.5 to 1.5.
                int row = 1;

                string stageChoice = this.StageRBL.SelectedValue;
                string dateType = this.DateTypeDDL.SelectedValue;

                string startDate = "";
                string endDate = "";

                // Both series of a period share its date range; for example, 4 and 5 both read
                // period 3's boxes. DateTime.Parse runs before the try block, so text it rejects
                // throws out of this method instead of being logged.
                switch (SerieNum)
                {
                    case 0:
                        startDate = Utils.SqlDate(DateTime.Parse(this.txtFromDate.Text.Trim())); // Range
                        endDate = Utils.SqlDate(DateTime.Parse(this.txtToDate.Text.Trim()));  // Range
                        break;

                    case 1:
                        startDate = Utils.SqlDate(DateTime.Parse(this.txtFromDate.Text.Trim())); // Range
                        endDate = Utils.SqlDate(DateTime.Parse(this.txtToDate.Text.Trim()));  // Range
                        break;

                    case 2:
                        startDate = Utils.SqlDate(DateTime.Parse(this.txtFromDate2.Text.Trim())); // Range
                        endDate = Utils.SqlDate(DateTime.Parse(this.txtToDate2.Text.Trim()));  // Range
                        break;

                    case 3:
                        startDate = Utils.SqlDate(DateTime.Parse(this.txtFromDate2.Text.Trim())); // Range
                        endDate = Utils.SqlDate(DateTime.Parse(this.txtToDate2.Text.Trim()));  // Range
                        break;

                    case 4:
                        startDate = Utils.SqlDate(DateTime.Parse(this.txtFromDate3.Text.Trim())); // Range
                        endDate = Utils.SqlDate(DateTime.Parse(this.txtToDate3.Text.Trim()));  // Range
                        break;

                    case 5:
                        startDate = Utils.SqlDate(DateTime.Parse(this.txtFromDate3.Text.Trim())); // Range
                        endDate = Utils.SqlDate(DateTime.Parse(this.txtToDate3.Text.Trim()));  // Range
                        break;

                    case 6:
                        startDate = Utils.SqlDate(DateTime.Parse(this.txtFromDate4.Text.Trim())); // Range
                        endDate = Utils.SqlDate(DateTime.Parse(this.txtToDate4.Text.Trim()));  // Range
                        break;

                    case 7:
                        startDate = Utils.SqlDate(DateTime.Parse(this.txtFromDate4.Text.Trim())); // Range
                        endDate = Utils.SqlDate(DateTime.Parse(this.txtToDate4.Text.Trim()));  // Range
                        break;
                }

                SqlCommand cmd = new SqlCommand("Report_DataFlowReport_Special", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                // Even SerieNum sends Current "0" and odd sends "1"; for example, SerieNum 3 sends
                // "1".
                bool even = (SerieNum % 2) != 1;
                string currentIndicator;
                if (even)
                    currentIndicator = "0";
                else
                    currentIndicator = "1";

                // Every parameter is passed as a string, including the dropdown values and the
                // SQL-formatted dates.
                cmd.Parameters.AddWithValue("Stage", stageChoice);
                cmd.Parameters.AddWithValue("DateType", dateType);
                cmd.Parameters.AddWithValue("StartDate", startDate);
                cmd.Parameters.AddWithValue("EndDate", endDate);
                cmd.Parameters.AddWithValue("Step", this.StepDDL.SelectedValue);
                cmd.Parameters.AddWithValue("MaxNum", this.MaxDaysDDL.SelectedValue);
                cmd.Parameters.AddWithValue("Current", currentIndicator);
                cmd.Parameters.AddWithValue("TextA", this.TextFieldABox.Text.Trim());
                cmd.Parameters.AddWithValue("TextC", this.TextFieldCBox.Text.Trim());

                SqlDataReader reader;
                try
                {
                    conn.Open();

                    reader = cmd.ExecuteReader();

                    // Each row needs a string in column 0 and integers in columns 1 and 2; any
                    // other type makes GetString or GetInt32 throw, which the catch logs, and the
                    // points added so far stay.
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // Only the first query of the request adds labels, so its row order
                            // sets the label positions used for all series.
                            if (!ChartInitialized)
                            {
                                // first data item in report - set axe labels
                                CustomLabel labelItem = new CustomLabel()
                                {
                                    Text = reader.GetString(0),
                                    FromPosition = row - 0.5,
                                    ToPosition = row + 0.5,
                                };

                                // One label per row on ChartArea1's X axis, each covering one unit
                                // centred on row.
                                this.DataFlowChart.ChartAreas["ChartArea1"].AxisX.CustomLabels.Add(labelItem);
                            }

                            // X comes from column 1, not from row, so points line up with the
                            // labels only when those X values run 1, 2, 3 in row order.
                            this.DataFlowChart.Series[SerieNum].Points.AddXY(reader.GetInt32(1), reader.GetInt32(2));

                            row++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while opening, reading or converting is logged and swallowed, so
                    // the report still renders with whatever points were added.
                    Log.WriteError("Alert mail send had failed with error", ex);
                }
                finally
                {
                    
                    conn.Close();
                    // Set even on failure or when no rows came back, so no later series in this
                    // request adds labels.
                    ChartInitialized = true;

                }

            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// Fills series by fixed index. Period 1 is always queried, and periods 2 to 4 only when
        /// the stored count reaches them and both of their date boxes hold text. The odd Current
        /// series are skipped when stage "5" is chosen. Nothing happens unless the page validators
        /// pass.
        /// </summary>
        protected void GenerateReport(object sender, System.EventArgs e)
        {
            if (this.Page.IsValid)
            {

                bool BothStageShown = (StageRBL.SelectedValue != "5");

                int numberOfPeriods = int.Parse(this.NumPeriodsHiddenField.Value);
                
                this.FillInChartSerie(0);
                if (BothStageShown)
                    this.FillInChartSerie(1);
                
                // For example, a count of 3 with period 3's till box empty queries periods 1 and 2
                // only; SetChartSeriesVisibility then removes series 4 to 7.
                if (numberOfPeriods >= 2 && this.txtFromDate2.Text.Length > 0 && this.txtToDate2.Text.Length > 0)
                {
                    this.FillInChartSerie(2);
                    if (BothStageShown)
                        this.FillInChartSerie(3);
                }

                if (numberOfPeriods >= 3 && this.txtFromDate3.Text.Length > 0 && this.txtToDate3.Text.Length > 0)
                {
                    this.FillInChartSerie(4);
                    if (BothStageShown)
                        this.FillInChartSerie(5);
                }

                if (numberOfPeriods >= 4 && this.txtFromDate4.Text.Length > 0 && this.txtToDate4.Text.Length > 0)
                {
                    this.FillInChartSerie(6);
                    if (BothStageShown)
                        this.FillInChartSerie(7);
                }

                // Must follow the fills, because it removes series and that would shift the
                // indices FillInChartSerie writes to.
                SetChartSeriesVisibility();

                // The chart is shown only after a successful generate.
                DataFlowChart.Visible = true;

            }
        }

        /// <summary>
        /// Fills period 1's boxes with the quarter's first and last day in day/month/year order; q
        /// "3" gives "01/07/" + y and "30/09/" + y. A "0" quarter or year leaves both boxes as they
        /// were.
        /// </summary>
        protected void SetQY1(object sebder, EventArgs e)
        {
            string q = this.QSetter1.SelectedValue;
            string y = this.YSetter1.SelectedValue;

            string from = "";
            string till = "";
            if (q != "0" && y != "0")
            {
                if (q == "1")
                {
                    from = "01/01/";
                    till = "31/03/";
                }
                else if (q == "2")
                {
                    from = "01/04/";
                    till = "30/06/";
                }
                else if (q == "3")
                {
                    from = "01/07/";
                    till = "30/09/";
                }
                else if (q == "4")
                {
                    from = "01/10/";
                    till = "31/12/";
                }
                from += y;
                till += y;

                this.txtFromDate.Text = from;
                this.txtToDate.Text = till;
            }
        }

        /// <summary>
        /// Same quarter mapping as SetQY1, writing to period 2's boxes.
        /// </summary>
        protected void SetQY2(object sebder, EventArgs e)
        {
            string q = this.QSetter2.SelectedValue;
            string y = this.YSetter2.SelectedValue;

            string from = "";
            string till = "";
            if (q != "0" && y != "0")
            {
                if (q == "1")
                {
                    from = "01/01/";
                    till = "31/03/";
                }
                else if (q == "2")
                {
                    from = "01/04/";
                    till = "30/06/";
                }
                else if (q == "3")
                {
                    from = "01/07/";
                    till = "30/09/";
                }
                else if (q == "4")
                {
                    from = "01/10/";
                    till = "31/12/";
                }
                from += y;
                till += y;

                this.txtFromDate2.Text = from;
                this.txtToDate2.Text = till;
            }
        }

        /// <summary>
        /// Same quarter mapping as SetQY1, writing to period 3's boxes.
        /// </summary>
        protected void SetQY3(object sebder, EventArgs e)
        {
            string q = this.QSetter3.SelectedValue;
            string y = this.YSetter3.SelectedValue;

            string from = "";
            string till = "";
            if (q != "0" && y != "0")
            {
                if (q == "1")
                {
                    from = "01/01/";
                    till = "31/03/";
                }
                else if (q == "2")
                {
                    from = "01/04/";
                    till = "30/06/";
                }
                else if (q == "3")
                {
                    from = "01/07/";
                    till = "30/09/";
                }
                else if (q == "4")
                {
                    from = "01/10/";
                    till = "31/12/";
                }
                from += y;
                till += y;

                this.txtFromDate3.Text = from;
                this.txtToDate3.Text = till;
            }
        }

        /// <summary>
        /// Same quarter mapping as SetQY1, writing to period 4's boxes.
        /// </summary>
        protected void SetQY4(object sebder, EventArgs e)
        {
            string q = this.QSetter4.SelectedValue;
            string y = this.YSetter4.SelectedValue;

            string from = "";
            string till = "";
            if (q != "0" && y != "0")
            {
                if (q == "1")
                {
                    from = "01/01/";
                    till = "31/03/";
                }
                else if (q == "2")
                {
                    from = "01/04/";
                    till = "30/06/";
                }
                else if (q == "3")
                {
                    from = "01/07/";
                    till = "30/09/";
                }
                else if (q == "4")
                {
                    from = "01/10/";
                    till = "31/12/";
                }
                from += y;
                till += y;

                this.txtFromDate4.Text = from;
                this.txtToDate4.Text = till;
            }

        }

        /// <summary>
        /// Applies the count chosen in NumPeriodsDDL; until this runs, GenerateReport keeps using
        /// the count stored earlier.
        /// </summary>
        protected void SetNumberPfPeriods(object sender, System.EventArgs e)
        {
            this.SetAreasVisibility(int.Parse(this.NumPeriodsDDL.SelectedValue));
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Stores NumPeriods for later postbacks and shows the panels of periods up to it. Hidden
        /// periods have their boxes cleared and their quarter and year dropdowns reset to the first
        /// item. Without this, text left in a hidden period could still pass GenerateReport's
        /// non-empty checks and be charted.
        /// </summary>
        private void SetAreasVisibility(int NumPeriods)
        {
            this.NumPeriodsHiddenField.Value = NumPeriods.ToString();

            // Period 2
            this.Set2Panel1.Visible = NumPeriods >= 2;
            this.Set2Panel2.Visible = NumPeriods >= 2;
            this.Set2Panel3.Visible = NumPeriods >= 2;
            this.Set2Panel4.Visible = NumPeriods >= 2;
            this.Set2Panel5.Visible = NumPeriods >= 2;

            if (NumPeriods < 2)
            {
                this.txtFromDate2.Text = "";
                this.txtToDate2.Text = "";
                this.QSetter2.SelectedIndex = 0;
                this.YSetter2.SelectedIndex = 0;
            }

            // Period 3
            this.Set3Panel1.Visible = NumPeriods >= 3;
            this.Set3Panel2.Visible = NumPeriods >= 3;
            this.Set3Panel3.Visible = NumPeriods >= 3;
            this.Set3Panel4.Visible = NumPeriods >= 3;
            this.Set3Panel5.Visible = NumPeriods >= 3;

            if (NumPeriods < 3)
            {
                this.txtFromDate3.Text = "";
                this.txtToDate3.Text = "";
                this.QSetter3.SelectedIndex = 0;
                this.YSetter3.SelectedIndex = 0;
            }


            // Period 4
            this.Set4Panel1.Visible = NumPeriods >= 4;
            this.Set4Panel2.Visible = NumPeriods >= 4;
            this.Set4Panel3.Visible = NumPeriods >= 4;
            this.Set4Panel4.Visible = NumPeriods >= 4;
            this.Set4Panel5.Visible = NumPeriods >= 4;

            if (NumPeriods < 4)
            {
                this.txtFromDate4.Text = "";
                this.txtToDate4.Text = "";
                this.QSetter4.SelectedIndex = 0;
                this.YSetter4.SelectedIndex = 0;
            }

        }
        #endregion


    }
}
