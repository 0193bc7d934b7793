/*
 * Guards admin pages: on each load, a session whose role isn't the admin role is redirected to
 * Default.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LANVOVEX.admin
{
    public partial class AdminMaster :System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!(SessParam.RoleId == (int)Bll.clsUser.enumRoleId.Role60_Admin))
                Response.Redirect("~/Default.aspx");
        
        }
    }
}
