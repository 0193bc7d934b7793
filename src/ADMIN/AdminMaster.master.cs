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
            if (!(SessParam.RoleId == 60))
                Response.Redirect("~/Default.aspx");
        
        }
    }
}
