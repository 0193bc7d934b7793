/*
 * Provides the base for pages that need a JavaScript alert helper, an attachment popup opener and
 * shared error handling. When a page raises an error, the exception details are stored in session
 * and logged, and on a first load the user is sent to the custom error page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace LANVOVEX.Bll
{
    public class BasePage : System.Web.UI.Page
    {
        protected void showErrorMsg(string msg)
        {
            // The message goes into the single-quoted alert call as given. The fixed key
            // 'errorScript' means only the first registration on a request is emitted.
            string errorMsg = string.Format("<script language='javascript'> alert('{0}')</script>", msg);
            ClientScript.RegisterStartupScript(GetType(), "errorScript", errorMsg);
        }

        /// <summary>
        /// opens popup file manager
        /// </summary>
        public void AttachClicked(object sender, ImageClickEventArgs e)
        {
            // The clicked button's CommandArgument becomes the woId query value, so the button
            // must carry the work order id.
            string str = ((ImageButton)sender).CommandArgument;
            string script = string.Format("<script language ='javascript'>window.open('AttachmentManager.aspx?woId={0}','','width=200, height=77')</script>", str);
            // The script is registered on the page currently handling the request, not on this
            // instance. If that handler is not a Page, nothing is emitted.
            if (HttpContext.Current.Handler is Page)
                ((Page)HttpContext.Current.Handler).ClientScript.RegisterStartupScript(((Page)HttpContext.Current.Handler).GetType(), "myScript", script);
        }

        protected override void OnError(EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            Exception ex = context.Server.GetLastError();

            if (ex != null)
            {
                // Source, message and stack trace are joined into an HTML fragment and stored
                // under the session key 'error' before logging.
                string errorMsg = "<br>Source: " + ex.Source + "<br>Message: " + ex.Message + "<br>Stack trace: " + ex.StackTrace;
                Session["error"] = errorMsg;
                Log.OnPageError(context, ex);
            }

            // The redirect and ClearError happen only on a first load. On a postback the error
            // stays set and goes on to the base handler.
            if (!IsPostBack)
            {
                // Redirect the user to the custom error page.
                string s = string.Format("/customErrors.aspx?ReturnTo={0}", Request.Url.ToString());
                Response.RedirectTo(s);

                // Clear the error from the server.
                context.Server.ClearError();
            }

            base.OnError(e);
        }
    }
}
