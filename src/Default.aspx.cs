/*
 * On Page_Load, hands every request to Response.RedirectTo with ~/IXVALIN/default.aspx; the page
 * does nothing else.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using System.Resources;
using LANVOVEX.Dal;



namespace LANVOVEX
{
    public partial class Default : Bll.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.RedirectTo("~/IXVALIN/default.aspx");
        }
    }
}
