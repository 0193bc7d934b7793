/*
 * Lists clients linked to the current organization in a sortable grid, with a per-row delete of
 * that link and an empty-state panel. The sort column and direction live in the data source's
 * select parameters at positions 1 and 2, so the page relies on that parameter order in the
 * markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANVOVEX.Bll;

namespace LANVOVEX.IXVALIN
{
    public partial class Client : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both labels are reset on every request, so a delete result shows only on the
            // postback that performed it.
            lblSuccessDelete.Visible = false;
            lblErrDelete.Visible = false;
        }

        protected void GridView1_Sorting1(object sender, GridViewSortEventArgs e)
        {
            // Clicking the same column while it is "Asce" switches to "Desc"; a different column,
            // an unset value, or "Desc" resets to "Asce". For example, Name clicked three times
            // gives Asce, Desc, Asce.
            if (ObjectDataSource1.SelectParameters[1].DefaultValue == null || ObjectDataSource1.SelectParameters[2].DefaultValue == null
                || ObjectDataSource1.SelectParameters[1].DefaultValue != e.SortExpression
                || ObjectDataSource1.SelectParameters[2].DefaultValue == "Desc")
            {
                ObjectDataSource1.SelectParameters[2].DefaultValue = "Asce";
            }
            else if (ObjectDataSource1.SelectParameters[2].DefaultValue == "Asce")
            {
                ObjectDataSource1.SelectParameters[2].DefaultValue = "Desc";
            }

            ObjectDataSource1.SelectParameters[1].DefaultValue = e.SortExpression;
            GridView1.DataBind();

            // The data is already rebound with the new parameters, so the grid's own sort handling
            // is cancelled.
            e.Cancel = true;
        }

        protected void btnDelete_OnClick(Object sender, EventArgs e)
        {
            // CommandArgument must hold an integer client id, or int.Parse throws.
            int clientId = int.Parse((sender as ImageButton).CommandArgument);

            // Removes the client's link to the session organization; the grid is rebound only when
            // that succeeds.
            if (clsOrganizationRelation.DeleteRelation(clientId, SessParam.OrganizationId))
            {
                GridView1.DataBind();
                lblSuccessDelete.Visible = true;
                lblErrDelete.Visible = false;
            }
            else
            {
                lblSuccessDelete.Visible = false;
                lblErrDelete.Visible = true;
            }
        }



        protected void GridView1_PreRender(object sender, EventArgs e)
        {
            // The empty panel appears only when an organization is set in the session.
            if ((GridView1.Rows.Count == 0) && (Session["OrganizationId"] != null))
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
            Response.RedirectTo("ClientsCard.aspx?ClientId=-1");
        }
    }
}
