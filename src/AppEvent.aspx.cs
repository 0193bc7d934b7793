/*
 * A page whose load throws ArgumentNullException unconditionally, so every request to it fails.
 */
using System;
using System.Web.UI.HtmlControls;

namespace LANVOVEX
{
    public class AppEvent : Bll.BasePage {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            throw new ArgumentNullException();
        }
    }
}
