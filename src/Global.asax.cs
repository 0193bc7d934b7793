/*
 * Runs a background timer that checks for alerts and sends pending ones, logs unhandled
 * application errors, and gives each new session a timeout and starting demo values.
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
    public class Global : System.Web.HttpApplication
    {

        protected void Application_Start(object sender, EventArgs e)
        {
            Log.WriteInfo("--- Application Started ---");
            // The setting is in minutes and becomes milliseconds, e.g. 5 gives 300000; int.Parse
            // throws if the setting is not an integer, which fails startup.
            int alertPeriod = int.Parse(Utils.AppSettings("AlertRunMinutes")) * 60000;
            // The first run comes one period after startup and then repeats every period; alerts
            // are checked before pending ones are sent.
            alertTimer = new System.Threading.Timer(o => { Utils.CheckAlerts(); Utils.SendPendingAlerts(); }, null, alertPeriod, alertPeriod);
        }
        /// <summary>
        /// The static reference keeps the timer reachable, since an unreferenced
        /// System.Threading.Timer can be collected and stop firing.
        /// </summary>
        static System.Threading.Timer alertTimer;

        protected void Application_Error(object sender, EventArgs e)
        {
            Log.OnApplication_Error(sender, Server);
        }

        protected void Session_Start(object sender, EventArgs e)
        {
            // Session timeout is in minutes.
            Session.Timeout = 60;
            if (Utils.IsDebug)
            {
            }

            Session["DemoStage"] = "none";
            Session["DemoSubStage"] = "0";
        }

        protected void Session_End(object sender, EventArgs e)
        {
            Session.Clear();
        }
    }
}
