/*
 * Lets a user give a new planned delivery date and a comment for the alert change named by the
 * ChangeId query value. Page_Load copies that id into a hidden field and hands it to the data
 * source that fills InfoFormView. SubmitChanges reads the two text boxes from the form view and
 * sends them, with the stored id, to a stored procedure. The user is then sent to the default page
 * unless the call failed. A request without ChangeId is sent to the login page instead.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace LANVOVEX.IXVALIN
{
    public partial class AlertChangeWorkOrder : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["ChangeId"] != null)
            {
                string changeId = Request.QueryString["ChangeId"];
                // SubmitChanges reads the id from this hidden field, not from the query string.
                alertChangeIdHF.Value = changeId;
                // This runs on every load, postbacks included, before the data source selects the
                // record that the form view shows.
                AlertChangeCodeDS.SelectParameters.Add("ChangeId", changeId);
            }
            else
            {
                Response.Redirect("~/IXVALIN/Login.aspx");
            }
        }

        protected void SubmitChanges(object sender, EventArgs e)
        {
            // Both lookups depend on the text boxes existing in the form view's current template;
            // if one is missing, the 'as' cast gives null and reading .Text throws.
            string newDate = (InfoFormView.FindControl("PlannedDelivaryDate") as TextBox).Text;
            string comment = (InfoFormView.FindControl("TextFieldBBox") as TextBox).Text;

            bool errorOccured = false;
            using (SqlConnection cn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                SqlCommand cmd = new SqlCommand("GalveRo_AlertChangeDatabyLandingPage", cn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("ChangeId", SqlDbType.NVarChar);
                cmd.Parameters["ChangeId"].Value = alertChangeIdHF.Value;

                cmd.Parameters.Add("PlannedDeliveryDate", SqlDbType.SmallDateTime);
                // The date goes in as the raw text and is only converted to SmallDateTime when the
                // command runs. So an empty or unparsable date fails inside the try below and
                // appears as an error message.
                cmd.Parameters["PlannedDeliveryDate"].Value = newDate;

                cmd.Parameters.Add("TextFieldB", SqlDbType.NVarChar, 4000);
                cmd.Parameters["TextFieldB"].Value = comment;


                try
                {
                    cn.Open();
                    cmd.ExecuteNonQuery();
                }
                catch (Exception err)
                {
                    // A failure is logged and shown in ErrorLabel, and errorOccured stops the
                    // redirect so the user stays on the page to see it.
                    Log.WriteError(err.Message);
                    ErrorLabel.Text = err.Message;
                    errorOccured = true;
                }
                finally
                {
                    cn.Close();
                }

            }

            if (!errorOccured)
                Response.Redirect("~/IXVALIN/default.aspx");

        }
    }
}
