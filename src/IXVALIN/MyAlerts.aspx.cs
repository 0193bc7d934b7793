/*
 * Lists the current user's alerts in a grid and closes the ones the user ticks. Page_Load sends
 * users with a negative role id to the login page. On the first request it gives the grid's data
 * source the user id and an AlertSetList of "1". DeleteSelected runs a stored procedure once for
 * each checked row and then rebinds the grid.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace LANVOVEX.IXVALIN
{
    public partial class MyAlerts : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Bll.clsUser.CurrentUserRoleId < 0)
                Response.RedirectTo("/IXVALIN/Login.aspx?ReturnTo=" + Request.Url.ToString());

            if (!IsPostBack)
            {
                UserAlertsDataSource.SelectParameters.Add("UserId", SessParam.UserId.ToString());
                UserAlertsDataSource.SelectParameters.Add("AlertSetList", "1");
            }

            // Putting the header row into a thead section only works when rows are bound, because
            // HeaderRow is needed for it.
            if (AlertsGrid.Rows.Count > 0)
            {
                AlertsGrid.UseAccessibleHeader = true;
                AlertsGrid.HeaderRow.TableSection = TableRowSection.TableHeader;
            }
        }

        protected void DeleteSelected(object sender, EventArgs e)
        {
            using (var con = new SqlConnection(
                ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                var command = new SqlCommand("GalveRo_CloseRowMarking", con);
                command.CommandType = CommandType.StoredProcedure;
                // One command and parameter are reused for every row; only the MarkingId value
                // changes.
                command.Parameters.Add("MarkingId",  SqlDbType.Int);

                foreach (GridViewRow row in AlertsGrid.Rows)
                {
                    try
                    {
                        // A row lacking either control throws, is skipped and does not stop the
                        // loop.
                        if (row.RowType == DataControlRowType.DataRow
                            && (row.FindControl("SelectBox") as CheckBox).Checked)
                        {
                            command.Parameters["MarkingId"].Value
                                = (row.FindControl("MarkingIdHiddenField") as HiddenField).Value;

                            // The connection opens and closes around each row, so a failing
                            // procedure call skips only that row.
                            try
                            {
                                con.Open();
                                command.ExecuteNonQuery();
                            }
                            catch { }
                            finally { con.Close(); }
                        }
                    }
                    catch { }
                }
            }
            // Rebinding reloads the grid from its data source after the procedure calls.
            AlertsGrid.DataBind();
        }
    }
}
