/*
 * Builds a disqualification report page. A filter panel of partner organization, date type, date
 * range, reason, trend type and QC stage drives a grid and three charts. The drop-down lists are
 * filled only on the first request: partner organizations come from the business layer and reasons
 * from a stored procedure. GenerateReport binds the grid through a SqlDataSource, then runs three
 * stored procedures that fill a pie chart by reason, a two-series chart by organization and a
 * trend chart, each with its own connection and its own error logging. Column visibility, page
 * direction and the login redirect are set on every load from session parameters.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.UI.DataVisualization.Charting;
using System.Xml.Serialization;
using DevExpress.Utils;
using LANVOVEX.UserControls;
using System.Text;
namespace LANVOVEX.Reports.ChartReports
{
    public partial class DisqualifyReasonsReport : System.Web.UI.Page
    {
        #region class definitions

        /// <summary>
        /// Holds one reason's totals together with a derived whole-number percentage.
        /// </summary>
        public class DisqualifyReasonsReportData
        {
            private string dqReason;
            private decimal total;
            private decimal disqualified;
            public string ReasonName
            {
                get { return dqReason; }
                set { dqReason = value; }
            }
            public decimal Total
            {
                get { return total; }
                set { total = value; }
            }
            public decimal Disqualified
            {
                get { return disqualified; }
                set { disqualified = value; }
            }
            /// <summary>
            /// Truncates rather than rounds: 7 disqualified out of 30 gives 700 / 30 = 23.33,
            /// returned as 23. A Total of zero or less returns 0 instead of dividing.
            /// </summary>
            public decimal Percentage()
            {
                if (Total > 0)
                    return decimal.Truncate(Disqualified * 100 / Total);
                else
                    return 0;
            }
        }
		/// <summary>
		/// Id and display name of one reason, used while filling the reasons list.
		/// </summary>
		public class DisqualifyReasonDict
        {
            private int reasonId;
            private string name;
			public int ReasonId
			{
				get { return reasonId;}
                set { reasonId = value; }
			}
			public string ReasonName
			{
				get { return name; }
				set { name = value; }
			}

        }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // Client users and other users see different column pairs: clients lose columns 3 and
            // 4, and everyone else loses columns 1 and 2.
            if (SessParam.IsClient)
            {
                ReportGrid.Columns[3].Visible = false;
                ReportGrid.Columns[4].Visible = false;
            }
            else
            {
                ReportGrid.Columns[1].Visible = false;
                ReportGrid.Columns[2].Visible = false;
            }

            // A negative role id is treated as not signed in. The current URL is passed
            // URL-encoded so that login can return here.
            if (LANVOVEX.Bll.clsUser.CurrentUserRoleId < 0)
            {
                Response.RedirectTo("/IXVALIN/Login.aspx?ReturnTo=" + HttpUtility.UrlEncode(Request.Url.ToString()));
            }

            // Only the exact culture value "he" switches both panels to right-to-left; any other
            // value gives left-to-right.
            if (SessParam.Culture == "he")
            {
                this.ReportDefinitionsPanel.Direction = ContentDirection.RightToLeft;
                this.ReportPanel.Direction = ContentDirection.RightToLeft;
            }
            else
            {
                this.ReportDefinitionsPanel.Direction = ContentDirection.LeftToRight;
                this.ReportPanel.Direction = ContentDirection.LeftToRight;
            }
        }

        protected void ddlOrgs_Load(object sender, EventArgs e)
        {
            // Filled only on the first request; postbacks leave the list as it is, so the user's
            // selection is not reset.
            if (this.Page.IsPostBack == false)
            {
                ddlOrgs.Items.Clear();
                // The entry labeled All has value "0", and that value is passed as PartnerOrgId to
                // the grid and to every chart.
                ListItem allOrgLi = new ListItem("All", "0");
                ddlOrgs.Items.Add(allOrgLi);
                // Makes DataBind append the partner organizations after the All entry instead of
                // replacing it.
                ddlOrgs.AppendDataBoundItems = true;

                // Clients choose among their contractors and other users among their clients. Both
                // lists are keyed by the OrganizationId session value, which must hold a boxed int
                // for the cast to succeed.
                if (SessParam.IsClient)
                {
                    ddlOrgs.DataSource = LANVOVEX.Bll.clsOrganization.GetContractorsByClientId((int)Session["OrganizationId"]);
                    ddlOrgs.DataBind();
                }
                else
                {
                    ddlOrgs.DataSource = LANVOVEX.Bll.clsOrganization.GetClientsByContractorId((int)Session["OrganizationId"]);
                    ddlOrgs.DataBind();
                }
            }
        }

        protected void ReasonsListLoad(object sender, EventArgs e)
        {
            DisqualifyReasonDict dqReason;
            // First request only, like the organization list, so a postback does not reset the
            // chosen reason.
            if (IsPostBack == false)
            {
                DisqualifyReasonsDDL.Items.Clear();
                // The translated all-reasons entry uses value 0, which is sent to the queries as
                // the reason filter.
                DisqualifyReasonsDDL.Items.Add(new ListItem(Dictionary.Translate("reportsParams.AllReasons"), "0"));

                using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
                {

                    SqlCommand cmd = new SqlCommand("GalveRo_GetCancelReasons", cn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("OrganizationId", SqlDbType.Int);
                    cmd.Parameters["OrganizationId"].Value = SessParam.OrganizationId;
                    try
                    {
                        cn.Open();
                        SqlDataReader rdr = cmd.ExecuteReader();
                        if (rdr.HasRows)
                            while (rdr.Read())
                            {
                                dqReason = new DisqualifyReasonDict();
                                // Rows are read as an int id in column 0 and a string name in
                                // column 1. A different column type makes GetInt32 or GetString
                                // throw, and the catch below only logs it.
                                dqReason.ReasonId = rdr.GetInt32(0);
                                dqReason.ReasonName = rdr.GetString(1);
                                DisqualifyReasonsDDL.Items.Add(new ListItem(dqReason.ReasonName, dqReason.ReasonId.ToString()));
                            }
                    }
                    catch (Exception ex)
                    {
                        // After a failure the list keeps the all-reasons entry and any rows added
                        // before the error, and the page still renders.
                        Log.WriteError(ex.Message);
                    }
                    finally
                    {
                        cn.Close();
                    }
                }
            }
        }

        protected void GenerateReport(object sender, EventArgs e)
        {
            try
            {
                // Dates are parsed before the panel is shown or the grid is bound. An unparsable
                // date therefore ends the handler in the catch, with neither grid nor charts
                // refreshed.
                string fromDate = Utils.SqlDate(DateTime.Parse(txtFromDate.Text.Trim()));
                string toDate = Utils.SqlDate(DateTime.Parse(txtToDate.Text.Trim()));

                ReportPanel.Visible = true;
                // Cleared first so that a repeated Generate does not add a second copy of each
                // parameter.
                RowDisqualifyDataSource.SelectParameters.Clear();
                RowDisqualifyDataSource.SelectParameters.Add("UserOrgId", SessParam.OrganizationId.ToString());
                RowDisqualifyDataSource.SelectParameters.Add("PartnerOrgId", ddlOrgs.SelectedValue);
                // The data source receives every value as a string, with the client flag as "1" or
                // "0".
                RowDisqualifyDataSource.SelectParameters.Add("IsClient", SessParam.IsClient ? "1" : "0");
                RowDisqualifyDataSource.SelectParameters.Add("DateType", DateTypesDDL.SelectedValue);
                RowDisqualifyDataSource.SelectParameters.Add("DateStart", fromDate);
                RowDisqualifyDataSource.SelectParameters.Add("DateEnd", toDate);
                RowDisqualifyDataSource.SelectParameters.Add("Reason", DisqualifyReasonsDDL.SelectedValue);
                RowDisqualifyDataSource.SelectParameters.Add("QCStage", QCStageDDL.SelectedValue);
                
                // Binding pulls the rows through RowDisqualifyDataSource with the parameters just
                // set.
                ReportGrid.DataBind();
                
            }
            catch (Exception ex)
            {
                Log.WriteError(ex.Message);
                return;
            }

            // Reached only when the grid step succeeded. Each chart method re-reads the filter
            // controls, parses the dates again and logs its own errors, so one failing chart does
            // not stop the next.
            LoadPieChart();
            LoadOrgsChart();
            LoadTrendChart();
        }

        protected void btnXlsExport_Click(object sender, EventArgs e)
        {
            // Any buffered page output is cleared so that the exported file is what the response
            // carries.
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
        /// Plots one pie slice per reason row whose second decimal column is above zero.
        /// </summary>
        private void LoadPieChart()
        {
            string reasonName="";
			string shortenedReason = "";
            decimal totalSubmitted = 0;
            decimal totalShown = 0;
			int pointId;

            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                SqlCommand cmd = new SqlCommand("GalveRo_DisqualifyReasonReport", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("CatalogueCode", SqlDbType.NVarChar, 50);
                cmd.Parameters.Add("UserOrgId", SqlDbType.Int);
                cmd.Parameters.Add("PartnerOrgId", SqlDbType.Int);
                cmd.Parameters.Add("IsClient", SqlDbType.Bit);
                cmd.Parameters.Add("DateType", SqlDbType.Int);
                cmd.Parameters.Add("DateStart", SqlDbType.DateTime);
                cmd.Parameters.Add("DateEnd", SqlDbType.DateTime);
                cmd.Parameters.Add("DisqualifyReason", SqlDbType.Int);
                cmd.Parameters.Add("QCStage", SqlDbType.Int);

                cmd.Parameters["CatalogueCode"].Value = "";
                cmd.Parameters["UserOrgId"].Value = SessParam.OrganizationId;
                cmd.Parameters["PartnerOrgId"].Value = ddlOrgs.SelectedValue;
                cmd.Parameters["IsClient"].Value = SessParam.IsClient;
                cmd.Parameters["DateType"].Value = DateTypesDDL.SelectedValue;
                cmd.Parameters["DateStart"].Value = Utils.SqlDate(DateTime.Parse(txtFromDate.Text.Trim()));
                cmd.Parameters["DateEnd"].Value = Utils.SqlDate(DateTime.Parse(txtToDate.Text.Trim()));
                cmd.Parameters["DisqualifyReason"].Value = DisqualifyReasonsDDL.SelectedValue;
                cmd.Parameters["QCStage"].Value = QCStageDDL.SelectedValue;

                // Cleared before the query runs, so a failure leaves an empty chart rather than
                // the previous one.
                DisqualifyReasonsChart.Series[0].Points.Clear();

                try
                {
                    cn.Open();
                    SqlDataReader rdr = cmd.ExecuteReader();
                    if (rdr.HasRows)
                    {
                        while (rdr.Read())
                        {
                            reasonName = rdr.GetString(0);
                            // Labels longer than 15 characters become their first 15 characters
                            // plus "...", so a 22-character name shows as 15 characters and three
                            // dots. The full name goes into the tooltip.
                            if (reasonName.Length > 15)
								shortenedReason = reasonName.Substring(0, 15) + "...";       
							else
								shortenedReason = reasonName;
                            // Column 1 is read, but only column 2 decides whether a slice is drawn
                            // and how large it is.
                            totalSubmitted = rdr.GetDecimal(1);
                            totalShown = rdr.GetDecimal(2);
                            if (totalShown > 0)
                            {
                                // AddXY returns the new point's index, which is used to attach the
                                // tooltip to that exact slice.
                                pointId = this.DisqualifyReasonsChart.Series[0].Points.AddXY(shortenedReason, totalShown);
                                this.DisqualifyReasonsChart.Series[0].Points[pointId].ToolTip = reasonName;
                            }
                        }
                    }                    
                }
                catch (Exception ex)
                {
                    Log.WriteError(ex.Message);
                }
                finally
                {
                    cn.Close();
                }
            }
        }

        /// <summary>
        /// Draws two series per organization row, from columns 1 and 2, at consecutive X positions
        /// labeled with the organization name.
        /// </summary>
        private void LoadOrgsChart()
        {
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                string orgName = "";
                decimal totalSubmitted = 0;
                decimal totalShown = 0;
                int orgId = 0;

                SqlCommand cmd = new SqlCommand("GalveRo_DisqualifyByOrganization", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("CatalogueCode", SqlDbType.NVarChar, 50);
                cmd.Parameters.Add("UserOrgId", SqlDbType.Int);
                cmd.Parameters.Add("PartnerOrgId", SqlDbType.Int);
                cmd.Parameters.Add("IsClient", SqlDbType.Bit);
                cmd.Parameters.Add("DateType", SqlDbType.Int);
                cmd.Parameters.Add("DateStart", SqlDbType.DateTime);
                cmd.Parameters.Add("DateEnd", SqlDbType.DateTime);
                cmd.Parameters.Add("DisqualifyReason", SqlDbType.Int);

                cmd.Parameters["CatalogueCode"].Value = "";
                cmd.Parameters["UserOrgId"].Value = SessParam.OrganizationId;
                cmd.Parameters["PartnerOrgId"].Value = ddlOrgs.SelectedValue;
                cmd.Parameters["IsClient"].Value = SessParam.IsClient;
                cmd.Parameters["DateType"].Value = DateTypesDDL.SelectedValue;
                cmd.Parameters["DateStart"].Value = Utils.SqlDate(DateTime.Parse(txtFromDate.Text.Trim()));
                cmd.Parameters["DateEnd"].Value = Utils.SqlDate(DateTime.Parse(txtToDate.Text.Trim()));
                cmd.Parameters["DisqualifyReason"].Value = DisqualifyReasonsDDL.SelectedValue;

                try
                {
                    cn.Open();
                    SqlDataReader rdr = cmd.ExecuteReader();
                    // Cleared only after the query has executed, so an error opening the
                    // connection or running the procedure leaves the previous points in place.
                    OrgsChart.Series[0].Points.Clear();
                    OrgsChart.Series[1].Points.Clear();
                    if (rdr.HasRows)
                        while (rdr.Read())
                        {
                            // X positions come from a 1-based row counter rather than from
                            // database ids, so bars sit at 1, 2, 3 in result order.
                            orgId++;
                            orgName = rdr.GetString(0);
                            totalSubmitted = rdr.GetDecimal(1);
                            totalShown = rdr.GetDecimal(2);
                            OrgsChart.Series[0].Points.AddXY((double)orgId, Convert.ToDouble(totalSubmitted));
                            OrgsChart.Series[1].Points.AddXY((double)orgId, Convert.ToDouble(totalShown));
                            CustomLabel lbl = new CustomLabel();
                            lbl.Text = orgName;
                            // Each label covers half a unit on either side of its point. The third
                            // row sits at X 3 and its name spans 2.5 to 3.5, which keeps one name
                            // under each pair of bars.
                            lbl.FromPosition = orgId - 0.5;
                            lbl.ToPosition = orgId + 0.5;
                            OrgsChart.ChartAreas["ChartArea1"].AxisX.CustomLabels.Add(lbl);
                        }

                }
                catch (Exception ex)
                {
                    Log.WriteError(ex.Message);
                }
                finally
                {
                    cn.Close();
                }
            }
        }

        /// <summary>
        /// Draws one point per trend row, with the text in column 0 as the axis label and the
        /// decimal in column 1 as the value. The query is further filtered by the selected trend
        /// type.
        /// </summary>
        private void LoadTrendChart()
        {
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                int trendPoint = 0;
                SqlCommand cmd = new SqlCommand("GalveRo_DisqualifyTrendsReport", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("CatalogueCode", SqlDbType.NVarChar, 50);
                cmd.Parameters.Add("UserOrgId", SqlDbType.Int);
                cmd.Parameters.Add("PartnerOrgId", SqlDbType.Int);
                cmd.Parameters.Add("IsClient", SqlDbType.Bit);
                cmd.Parameters.Add("DateType", SqlDbType.Int);
                cmd.Parameters.Add("DateStart", SqlDbType.DateTime);
                cmd.Parameters.Add("DateEnd", SqlDbType.DateTime);
                cmd.Parameters.Add("DisqualifyReason", SqlDbType.Int);
                cmd.Parameters.Add("TrendType", SqlDbType.Int);
                cmd.Parameters.Add("QCStage", SqlDbType.Int);

                cmd.Parameters["CatalogueCode"].Value = "";
                cmd.Parameters["UserOrgId"].Value = SessParam.OrganizationId;
                cmd.Parameters["PartnerOrgId"].Value = ddlOrgs.SelectedValue;
                cmd.Parameters["IsClient"].Value = SessParam.IsClient;
                cmd.Parameters["DateType"].Value = DateTypesDDL.SelectedValue;
                cmd.Parameters["DateStart"].Value = Utils.SqlDate(DateTime.Parse(txtFromDate.Text.Trim()));
                cmd.Parameters["DateEnd"].Value = Utils.SqlDate(DateTime.Parse(txtToDate.Text.Trim()));
                cmd.Parameters["DisqualifyReason"].Value = DisqualifyReasonsDDL.SelectedValue;
                cmd.Parameters["TrendType"].Value = TrendsDDL.SelectedValue;
                cmd.Parameters["QCStage"].Value = QCStageDDL.SelectedValue;

                try
                {
                    cn.Open();
                    SqlDataReader rdr = cmd.ExecuteReader();
                    // As in the organization chart, old points are removed only after the
                    // procedure has run.
                    TrendsChart.Series[0].Points.Clear();
                    if (rdr.HasRows)
                        while (rdr.Read())
                        {
                            trendPoint++;
                            CustomLabel lbl = new CustomLabel();
                            lbl.Text = rdr.GetString(0);
                            // Uses the same half-unit label span as the organization chart,
                            // centering row n's text on X n.
                            lbl.FromPosition = trendPoint - 0.5;
                            lbl.ToPosition = trendPoint + 0.5;
                            TrendsChart.ChartAreas[0].AxisX.CustomLabels.Add(lbl);

                            TrendsChart.Series[0].Points.AddXY((double)trendPoint, Convert.ToDouble(rdr.GetDecimal(1)));
                        }
                }
                catch (Exception ex)
                {
                    Log.WriteError(ex.Message);
                }
                finally
                {
                    cn.Close();
                }
            }
        }
    }
}
