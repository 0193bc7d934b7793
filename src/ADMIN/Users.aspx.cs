/*
 * Lists users in a grid for administration. Each delete image button carries a user id in its
 * CommandArgument, which is passed to clsUser.DeleteUser. On success the grid is rebound; when
 * DeleteUser returns false, a script alert is written into the response instead.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LANVOVEX.ADMIN
{
    public class Users : Bll.BasePage
    {
        protected GridView GridView1;
        protected ObjectDataSource ObjectDataSource1;
        protected LinqDataSource linqOrgDataSource;
        protected LinqDataSource linqRollsDataSource;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
            }
        }

        protected void btnDelete_Click(object sender, ImageClickEventArgs e)
        {
            LANVOVEX.Bll.clsUser u = new LANVOVEX.Bll.clsUser();
            // int.Parse throws a FormatException if the button's CommandArgument is not an
            // integer.
            if (u.DeleteUser(int.Parse(((ImageButton)sender).CommandArgument)) == false)
            {
                string alertText = "Cannot Delete Your Own Entry !!!";
                Response.Write("<script language='javascript'>alert('" + alertText + "');</script>");
            }
            else
                GridView1.DataBind();
        }
        
    }
}
