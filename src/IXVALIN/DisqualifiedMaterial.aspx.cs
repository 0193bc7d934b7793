/*
 * Lists disqualified material for the session organization and lets a row's 'undo' command reverse
 * the disqualification through a stored procedure. Column 1 is hidden for clients and column 0 for
 * others. On the first load the data source receives the organization id and a 1/0 client flag as
 * select parameters.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Web.Configuration;
using System.Data.SqlClient;
using System.Data;
using LANVOVEX.Bll;

namespace LANVOVEX.IXVALIN
{
    public partial class DisqualifiedMaterial : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.IsPostBack == false)
            {
                if (SessParam.IsClient)
                {
                    this.DisqualifiedMaterialGridView.Columns[1].Visible = false;
                }
                else
                {
                    this.DisqualifiedMaterialGridView.Columns[0].Visible = false;
                }
                // IsClient is passed as the string 1 or 0.
                this.DisqualifiedMaterialDataSource.SelectParameters.Add("OrgId", SessParam.OrganizationId.ToString());
                this.DisqualifiedMaterialDataSource.SelectParameters.Add("IsClient", (SessParam.IsClient ? 1 : 0).ToString());
            }

        }
        protected void CancelDisqualify(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "undo")
            {
                using (SqlConnection connection = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
                {
                    SqlCommand command = new SqlCommand("GalveRo_UndoDisqualify", connection);
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("WorkOrderId", SqlDbType.Int);
                    command.Parameters.Add("UpdatedBy", SqlDbType.Int);

                    // The row's command argument becomes the work order id and the session user
                    // becomes UpdatedBy.
                    command.Parameters["WorkOrderId"].Value = e.CommandArgument;
                    command.Parameters["UpdatedBy"].Value = SessParam.UserId;

                    // The grid is rebound only when the procedure succeeds. A failure is logged by
                    // its message only and nothing is shown to the user.
                    try
                    {
                        connection.Open();
                        command.ExecuteNonQuery();
                        this.DisqualifiedMaterialGridView.DataBind();
                    }
                    catch (Exception err)
                    {
                        Log.WriteError(err.Message);
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }
    }
}
