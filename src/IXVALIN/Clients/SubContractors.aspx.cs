/*
 * Lists sub-contractors in a grid fed by ObjectDataSource1, with custom sorting, per-row delete,
 * and an empty-grid panel. Sorting keeps its state in the data source's select parameters: index 1
 * holds the sort column and index 2 holds "Asce" or "Desc". Delete removes the relation between
 * SessParam.OrganizationId and the contractor id carried in the button's CommandArgument, then
 * rebinds and sets the message labels.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LANVOVEX.Dal;
using LANVOVEX.Bll;

namespace LANVOVEX.IXVALIN.Clients
{
    public partial class SubContractors : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both labels are hidden on every request, so a message shows only for the postback
            // that set it.
            lblErrDelete.Visible = false;
            lblSuccessDelete.Visible = false;
        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // sort ascending unless the grid is sorted again by the same column that is already ascending
            if (ObjectDataSource1.SelectParameters[1].DefaultValue == null || ObjectDataSource1.SelectParameters[2].DefaultValue == null ||
                ObjectDataSource1.SelectParameters[1].DefaultValue != e.SortExpression || ObjectDataSource1.SelectParameters[2].DefaultValue == "Desc")
            {
                // This covers a first sort, a new column, or a column that is currently
                // descending. Clicking the same column three times gives Asce, Desc, Asce.
                ObjectDataSource1.SelectParameters[2].DefaultValue = "Asce";
            }
            // same column already sorted ascending, so reverse it
            else if (ObjectDataSource1.SelectParameters[2].DefaultValue == "Asce")
            {
                ObjectDataSource1.SelectParameters[2].DefaultValue = "Desc";
            }

            // set the sort colunm to sort by
            ObjectDataSource1.SelectParameters[1].DefaultValue = e.SortExpression;
          // refresh the data in the grid
            GridView1.DataBind();
            // Cancel stops the GridView's own sort, because the order is applied through the
            // select parameters set above.
            e.Cancel = true;
        }
        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void btnDelete_OnClick(object sender, EventArgs e)
        {
            // CommandArgument must parse as an int, or int.Parse throws.
            int ContractorId = int.Parse(((ImageButton)sender).CommandArgument);
            if (clsOrganizationRelation.DeleteRelation(SessParam.OrganizationId, ContractorId))
            {
                GridView1.DataBind();
                lblErrDelete.Visible = false;
                lblSuccessDelete.Visible = true;
            }
            else
            {
                lblErrDelete.Visible = true;
                lblSuccessDelete.Visible = false;
            }
        }
        protected void GridView1_PreRender(object sender, EventArgs e)
        {
            // The panel shows only when the grid is empty and the session holds an OrganizationId.
            if (GridView1.Rows.Count == 0 && Session["OrganizationId"] != null )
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
            Response.RedirectTo(@"~/IXVALIN/SubContractorCard.aspx?ContractorId=-1");
        }
    }
}
