/*
 * Lists organizations in a grid where an administrator can filter them by classification and name,
 * page through them, or delete one. The first load binds every organization by passing
 * classification 0 and an empty name. Searches, deletions and page changes re-query with the
 * current dropdown and text box values, so the grid keeps the latest filter. A pre-render handler
 * makes sure the dropdown starts with an All item whose value is 0, which those re-queries parse.
 */
using System;
using System.Web;
using System.Data.Linq;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using LANVOVEX;
using LANVOVEX.Dal;
using System.Data.Linq.SqlClient;


namespace LANVOVEX.Admin
{
    public partial class WebingAdmin : LANVOVEX.Bll.BasePage
    {
      
        protected int pageNum
        {
            get {
                if (Session["pageNum"] == null)
                    return 0;
                return int.Parse(Session["pageNum"].ToString());
            }
            set { Session["pageNum"] = value; }
        } 

        #region Page_Load
        //========================================================================
        protected void Page_Load(Object sender, EventArgs e)
        {
            // Only the first request binds the grid and hides the status labels; on postbacks the
            // event handlers below rebind with the current filter.
            if (!Page.IsPostBack)
            {
                GridView1.DataSource = LANVOVEX.Bll.clsOrganization.GetOrgByNameAndClassification(0, ""); // org class 0 is all
                GridView1.DataBind();
                                                                        
                lblSuccessMsg.Visible = false;
                lblErrMsg.Visible = false;
                lblNoOrgFound.Visible = false;                
            }

        }// Page Load
        #endregion 

        #region delete the current item
        //========================================================================
        protected void btnDelete_OnClick(object sender, EventArgs e)
        {
            // The clicked ImageButton carries the organization id in its CommandArgument;
            // int.Parse throws if it is not a number.
            int orgid = int.Parse(((ImageButton)(sender)).CommandArgument);
            // DeleteOrg reports success as a bool. Only a success re-queries the grid; a failure
            // keeps the current rows and shows the error label.
            if (LANVOVEX.Bll.clsOrganization.DeleteOrg(orgid))
            {
                lblSuccessMsg.Visible = true;
                lblErrMsg.Visible = false;
                BindGrid();
            }
            else
            {
                lblErrMsg.Visible = true;
                lblSuccessMsg.Visible = false;
            }
        }
        #endregion
        
        #region Search organization
        //========================================================================
        protected void imgbtnSearch_OnClick(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            BindGrid();                
        }

        #endregion

        #region binding the grid
        protected void BindGrid()
        {
            // The classification value must parse as an int, which holds for the All item (0)
            // inserted at pre-render.
            GridView1.DataSource = LANVOVEX.Bll.clsOrganization.GetOrgByNameAndClassification(int.Parse(ddlOrgClassification.SelectedValue.ToString()), txtOrgName.Text.ToString());
            GridView1.DataBind();
            int maxrows = GridView1.Rows.Count;

            if (maxrows == 0)
            {
                lblNoOrgFound.Visible = true;
            }
            
        }
        #endregion


        #region Prerendering of the ddlOrgClassification 
        //========================================================================
        protected void ddlOrgClassification_PreRender(object sender, EventArgs e)
        {
            //Here we are adding the All item to the DropDownList, so all the projects can be searchd for
            if (ddlOrgClassification.Items.Count == 0 || ddlOrgClassification.Items[0].Value != "0")
            {
                // This runs on every pre-render. It inserts All only when the first item is
                // missing or does not have value 0, so repeated renders do not add a second copy.
                ListItem item = new ListItem("All", "0");
                ddlOrgClassification.Items.Insert(0, item);
            }
        }
        #endregion

        #region Preview grid
        //========================================================================
        protected void GridView1_PreRender(object sender, EventArgs e)
        {
            // The empty-grid panel with its add-new button shows only when the grid has no rows
            // and the session holds an OrganizationId.
            if (GridView1.Rows.Count == 0 && Session["OrganizationId"] != null)
            {
                divEmptyGrid.Visible = true;
            }
            else
            {
                divEmptyGrid.Visible = false;
            }

        }
        #endregion

        #region Call edit  page
        //========================================================================
        protected void imgAddNewOnNoRows_Click(object sender, ImageClickEventArgs e)
        {
            Response.RedirectTo("editOrg.aspx?Edit=-1");
        }
        // ==============================================
        protected void GridView1_PageIndexChanging(Object sender, GridViewPageEventArgs e)
        {
            // A grid bound in code does not page by itself. The new index has to be set and the
            // data bound again, using the same filter as BindGrid so paging stays inside the
            // current search.
            GridView1.PageIndex = e.NewPageIndex;
            GridView1.DataSource = LANVOVEX.Bll.clsOrganization.GetOrgByNameAndClassification(int.Parse(ddlOrgClassification.SelectedValue.ToString()), txtOrgName.Text.ToString());
            GridView1.DataBind();
        }


        #endregion

    }// WebForm
} // namespace
