/*
 * Lists messages, shows a placeholder panel with an add link when the list is empty, and deletes a
 * row's message together with its relations.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using System.Web.Configuration;

using LANVOVEX.Bll;
using LANVOVEX.Dal;

namespace LANVOVEX.IXVALIN
{
    public partial class Messages : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void GridView1_PreRender(object sender, EventArgs e)
        {
            // The empty panel appears only when no rows were bound and an organization id is in
            // session; without one it stays hidden.
            if (GridView1.Rows.Count == 0 && Session["OrganizationId"] != null)
            {
                divEmptyGrid.Visible = true;
            }
            else
            {
                divEmptyGrid.Visible = false;
            }
        }
        protected void imgAddNewOnNoRows_Click(object sender, ImageClickEventArgs e)
        {
            Response.RedirectTo("~/IXVALIN/EditMessage.aspx?MsgId=-1");
        }

        protected void btnDelete_OnClick(object sender, EventArgs e)
        {
            ImageButton btn = (ImageButton)sender;
            int idToDelete = int.Parse(btn.CommandArgument);
            try
            {
                // Relations are removed before the message itself. The grid and master page are
                // rebound only when DeleteMsg returns true, and any exception is rethrown.
                clsMessage.DeleteMessageRelations(idToDelete);
                if (clsMessage.DeleteMsg(idToDelete))
                {
                    GridView1.DataBind();
                    this.Master.DataBind();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
