/*
 * Page whose load handler always throws a FormatException, because int.Parse is given text that is
 * not a number.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace LANVOVEX.IXVALIN
{
    public partial class testError : LANVOVEX.Bll.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string str = "heelllo";
            int num = int.Parse(str);
        }
    }
}
