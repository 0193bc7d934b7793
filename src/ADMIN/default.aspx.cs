/*
 * Code-behind for an admin page with an editable text box and two maintenance buttons. The box is
 * disabled on every request, the edit button enables it, and saving writes its text through
 * Dictionary.UpdateTerm and disables it again. Each clear handler opens a connection from the
 * LANVOVEXConnectionString setting, runs one stored procedure, and shows either a success message
 * or the logged exception's message in its own label.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

using LANVOVEX.Bll;

namespace LANVOVEX.admin
{
    public partial class adminDefault : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Page_Load runs before postback click handlers, so the box is disabled by default on
            // every request and is enabled only when btnEdit_Click runs in the same request.
            txtAdminText.Enabled = false;
        }

        protected void btnEdit_Click(object sender, ImageClickEventArgs e)
        {
            txtAdminText.Enabled = true;
        }

        protected void btnSave_Click(object sender, ImageClickEventArgs e)
        {

            // The key is fixed, so every save overwrites the same single term with the box's
            // current text.
            Dictionary.UpdateTerm("adminDefault.txtAdminText", txtAdminText.Text);

            txtAdminText.Enabled = false;

        }

        protected void ClearDordaren(object sender, EventArgs e)
        {
            string message = "Clear dordaren operation succeeded";
            // The using block disposes the connection even if opening it fails, and Close in
            // finally is the explicit release on both paths.
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                SqlCommand cmd = new SqlCommand("SP_ClearDordaren", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                try
                {
                    cn.Open();
                    cmd.ExecuteNonQuery();     
                }
                catch (Exception ex)
                {
                    // The exception is not rethrown; the page stays up and the user sees the
                    // exception's message in place of the success text.
                    Log.WriteError("Error during clear dordaren operation", ex);
                    message = "Error during clear Dordaren operation: " + ex.Message;

                }
                finally
                {
                    cn.Close();
                }
            }

            UpdateMessageLabel.Text = message;            
        }
        protected void ClearEvrera(object sender, EventArgs e)
        {
            string message = "Clear Evrera operation succeeded";
            using (SqlConnection cn = new SqlConnection(ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString))
            {
                SqlCommand cmd = new SqlCommand("SP_ClearEvrera", cn);
                cmd.CommandType = CommandType.StoredProcedure;
                try
                {
                    cn.Open();
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Log.WriteError("Error during clear Evrera operation", ex);
                    message = "Error during clear Evrera operation: " + ex.Message;

                }
                finally
                {
                    cn.Close();
                }
            }

            // This result goes to UpdateMessageLabelZenvizo, not UpdateMessageLabel, so each
            // button reports in its own label.
            UpdateMessageLabelZenvizo.Text = message;
        }
        
    }
}
