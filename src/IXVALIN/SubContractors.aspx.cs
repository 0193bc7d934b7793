/*
 * Code-behind for a grid page that lists relations of the session's organization. An
 * ObjectDataSource feeds GridView1. Sorting works by rewriting the data source's select parameters
 * and rebinding. A delete button removes one relation and rebinds the grid. The status labels are
 * reset on every load, and the empty-grid panel is toggled just before rendering, based on the
 * bound row count.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using LANVOVEX.Bll;
using System.Web.UI.DataVisualization.Charting;


namespace LANVOVEX.IXVALIN
{
    public class SubContractors : BasePage
    {
        protected System.Web.UI.WebControls.Literal Literal21;
        protected System.Web.UI.WebControls.Label lblSuccessDelete;
        protected System.Web.UI.WebControls.Label lblErrDelete;
        protected System.Web.UI.WebControls.GridView GridView1;
        protected System.Web.UI.WebControls.ObjectDataSource ObjectDataSource1;
        protected HtmlGenericControl divEmptyGrid;
        protected System.Web.UI.WebControls.Label lblNoMessages;
        protected System.Web.UI.WebControls.ImageButton imgAddNewOnNoRows;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both labels are hidden on every request so a message from an earlier delete does not
            // linger; btnDelete_OnClick runs after Page_Load and re-shows the one that applies.
            this.lblErrDelete.Visible = false;
            this.lblSuccessDelete.Visible = false;
        }

        protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Select parameter 1 holds the sort column and parameter 2 the direction. A new
            // column, an unset value or a current "Desc" resets to "Asce", and the same column
            // while "Asce" flips to "Desc". Example: click Name gives Asce, Name again gives Desc,
            // Name a third time gives Asce, then Date gives Asce.
            if (this.ObjectDataSource1.SelectParameters[1].DefaultValue == null ||
                this.ObjectDataSource1.SelectParameters[2].DefaultValue == null ||
                this.ObjectDataSource1.SelectParameters[1].DefaultValue != e.SortExpression ||
                this.ObjectDataSource1.SelectParameters[2].DefaultValue == "Desc")
            {
                this.ObjectDataSource1.SelectParameters[2].DefaultValue = "Asce";
            }
            else
                if (this.ObjectDataSource1.SelectParameters[2].DefaultValue == "Asce")
                    this.ObjectDataSource1.SelectParameters[2].DefaultValue = "Desc";
            this.ObjectDataSource1.SelectParameters[1].DefaultValue = e.SortExpression;

            // The rebind fetches rows with the new parameters; cancelling the event stops the
            // GridView from running its own sort on top.
            this.GridView1.DataBind();
            e.Cancel = true;
        }

        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void btnDelete_OnClick(object sender, EventArgs e)
        {
            {
                // The relation id comes from the clicked button's CommandArgument; a non-numeric
                // value makes int.Parse throw.
                int iId = int.Parse(((ImageButton)sender).CommandArgument);
                if (clsOrganizationRelation.DeleteRelation(SessParam.OrganizationId, iId))
                {
                    this.GridView1.DataBind();
                    this.lblErrDelete.Visible = false;
                    this.lblSuccessDelete.Visible = true;
                }
                else
                {
                    this.lblErrDelete.Visible = true;
                    this.lblSuccessDelete.Visible = false;
                }
            }
        }

        protected void GridView1_PreRender(object sender, EventArgs e)
        {
            // The empty panel shows only when the grid bound no rows and an organization id is
            // present in session.
            if (GridView1.Rows.Count == 0 && Session["OrganizationId"] != null)
                this.divEmptyGrid.Visible = true;
            else this.divEmptyGrid.Visible = false;
        }

        protected void imgAddNewOnNoRows_Click(object sender, ImageClickEventArgs e)
        {
            // Reached from the empty panel's add button; passes ContractorId -1 to the card page.
            Response.RedirectTo("SubContractorCard.aspx?ContractorId=-1");
        }
    }
}
