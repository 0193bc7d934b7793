/*
 * Page on the shared base page that reads the current user id from SessParam on load.
 */
using System;
using LANVOVEX.Dal;
using LANVOVEX.Bll;

namespace LANVOVEX
{
    public class UnitTest:Bll.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            var connect = SessParam.UserId;
        }
    }
}
