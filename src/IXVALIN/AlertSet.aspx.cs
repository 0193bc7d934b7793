/*
 * Shows the work orders of the alert set named by SetNum and saves every edited row in one click.
 * A missing SetNum redirects to the default page. On update, each row's date and order number come
 * from the client-side or contractor-side columns, depending on the session role. Each row is then
 * written through the UpdateWorkOrder stored procedure. A failed row marks the run as having
 * errors but does not stop the remaining rows.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using LANVOVEX;
namespace LANVOVEX.IXVALIN
{
    public partial class AlertSet : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["SetNum"] != null)
            {
                if (!IsPostBack)
                {
                    // The set number goes in as raw query-string text, and the user id comes from
                    // the session, which reads -1 when unset.
                    AlertSetDataSource.SelectParameters.Add("AlertSet", Request.QueryString["SetNum"]);
                    AlertSetDataSource.SelectParameters.Add("UserId", SessParam.UserId.ToString());
                }
            }
            else
                Response.Redirect("~/IXVALIN/default.aspx");
        }
        /// <summary>
        /// Returns the session's client flag, which is false when it has never been set.
        /// </summary>
        protected bool IsClient()
        {
            return SessParam.IsClient;
        }
        protected void UpdateAll(Object Sender, EventArgs e)
        {
            bool IsUpdteSuccesfuly=true;
            string WorkOrderId;
            string Quantity;
            string RelevantDate;
            string Orderid;
            SqlConnection conn;

            foreach (GridViewRow r in AlertSetGrid.Rows)
            {
                WorkOrderId = ((HiddenField)r.FindControl("WorkOrderIdHiddenField")).Value;
                LANVOVEX.Bll.clsWorkOrder wo = new LANVOVEX.Bll.clsWorkOrder(int.Parse(WorkOrderId));
                // Skips and flags rows whose work order does not exist or whose owner does not
                // match the session organization. Clients are compared on the customer id,
                // everyone else on the contractor id.
                if (!wo.IsExist || (SessParam.IsClient ? wo.Data.CustomerId : wo.Data.ContractorId) != SessParam.OrganizationId) { IsUpdteSuccesfuly = false; continue; }
                Quantity = ((TextBox)r.FindControl("QuantityTextBox")).Text.Trim();
                RelevantDate = SessParam.IsClient ? ((TextBox)r.FindControl("RequestedDelivaryDateTextBox")).Text : ((TextBox)r.FindControl("PlannedDelivaryDateTextBox")).Text;
                // Only text longer than three characters counts as a date, so empty or short text
                // leaves the date parameter off the call. Parsing uses the server's current
                // culture, and the result is rewritten through Utils.SqlDate.
                if (RelevantDate.Length>3)
                {
                    // 20/01/2010
                    DateTime parsedDate;
                    if (!DateTime.TryParse(RelevantDate, out parsedDate)) { IsUpdteSuccesfuly = false; continue; }
                    RelevantDate = Utils.SqlDate(parsedDate);
                }
                Orderid = SessParam.IsClient ? ((TextBox)r.FindControl("CustomerWorkOrderNumberTextBox")).Text.Trim() : ((TextBox)r.FindControl("SupplierWorkOrderNumberTextBox")).Text.Trim();
                // run sp  
                conn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString);
                using (conn)
                {
                    // Each row opens its own connection inside the using block, so it is disposed
                    // even when the procedure throws.
                    SqlCommand cmd = new SqlCommand("UpdateWorkOrder", conn);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add("WorkOrderId", SqlDbType.Int);
                    // Values are assigned as strings. SqlClient converts them to the declared Int,
                    // Decimal and DateTime types when the command runs, so a bad quantity fails
                    // inside the try below.
                    cmd.Parameters["WorkOrderId"].Value = WorkOrderId;

                    cmd.Parameters.Add("Quantity", SqlDbType.Decimal);
                    cmd.Parameters["Quantity"].Value = Quantity;

                    if (RelevantDate.Length > 3)
                    {
                        cmd.Parameters.Add("RelevantDate", SqlDbType.DateTime);
                        cmd.Parameters["RelevantDate"].Value =RelevantDate;

                    }
                        
                    // send always
                    cmd.Parameters.Add("RelevantWONumber", SqlDbType.NVarChar, 50);
                    cmd.Parameters["RelevantWONumber"].Value = Orderid;

                    cmd.Parameters.Add("IsClient", SqlDbType.Bit);
                    cmd.Parameters["IsClient"].Value = SessParam.IsClient;
                   
                    try
                    {
                        conn.Open();//Connects to the Database

                        cmd.ExecuteNonQuery(); //Executes the sp
                    }
                    catch (Exception ex)
                    {
                        // Only the message is logged, and the loop goes on to the next row.
                        Log.WriteError(ex.Message);
                        IsUpdteSuccesfuly = false;
                    }
                    finally
                    { conn.Close(); }

                }
            }
            // Rebinding after the loop shows the stored values. A single time-stamped status then
            // covers the whole batch.
            AlertSetGrid.DataBind();
            if (IsUpdteSuccesfuly)
                MessageLabel.Text = DateTime.Now.ToShortTimeString()+": update was successfull";
            else
                MessageLabel.Text = DateTime.Now.ToShortTimeString() + ": there were errors during update";
        }
    }
}
