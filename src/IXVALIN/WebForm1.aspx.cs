/*
 * Page derived from BasePage whose load handler is empty, so it renders only what its markup
 * declares.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using LANVOVEX.Bll;

namespace LANVOVEX.IXVALIN
{
    public class WebForm1 : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
