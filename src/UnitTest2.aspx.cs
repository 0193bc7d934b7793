/*
 * Both handlers are empty, so loading this page or clicking Button1 does nothing beyond what
 * BasePage does.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LANVOVEX.Bll;

namespace LANVOVEX
{
    public partial class UnitTest2 : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
        }
    }
}
