/*
 * Drives a step-by-step guided tour whose position lives in the ASP.NET session under two string
 * keys, "DemoStage" and "DemoSubStage", so every method here needs a live HttpContext.Current with
 * session state. Login sets the starting position for two specific user ids, and
 * MoveToNextDemoStage and MoveToNextDemoSubStage advance it. Text turns a stage, a substage and a
 * control name into the HTML text for that step. The order of stages comes from the DemoStages
 * array through NextDemoStage. GetIP, separately, reports the requesting client's address from the
 * request's server variables.
 */
using System;
using System.Web;

namespace LANVOVEX.Bll
{
    public static class Demo
    {
        /// <summary>
        /// Order of the tour: NextDemoStage moves from each entry to the one after it, "none" is a
        /// start value that leads to "DataTransfer", and "Done" is the end because nothing follows
        /// it. Login reads index 1 directly, so inserting or reordering entries changes where that
        /// login begins. The array is public and not read-only, so any caller can alter it.
        /// </summary>
        public static string[] DemoStages = new string[] { "none", "DataTransfer", "Reports", "Inventory", "Alerts", "GotoHebrew", "Hebrew", "Done" };
        /// <summary>
        /// Moves the session to the next stage and restarts the substage at "1", because Text
        /// numbers each stage's messages from "1". Example: stage "Alerts" becomes "GotoHebrew"
        /// with substage "1".
        /// </summary>
        public static void MoveToNextDemoStage()
        {
            // The cast needs the stored value to be a string or null; null (no stage yet) and
            // unknown names both make NextDemoStage return "Done".
            HttpContext.Current.Session["DemoStage"] = NextDemoStage((string)HttpContext.Current.Session["DemoStage"]);
            HttpContext.Current.Session["DemoSubStage"] = "1";
        }

        /// <summary>
        /// Only the two listed user ids start a tour; for any other id both session keys are left
        /// as they were, so an earlier tour position carries over.
        /// </summary>
        public static void Login(string UserId)
        {
            if (UserId == "39")
            {
                // Index 1 of DemoStages is "DataTransfer", the first stage after "none".
                HttpContext.Current.Session["DemoStage"] = DemoStages[1];
                HttpContext.Current.Session["DemoSubStage"] = "1";
            }
            else if (UserId == "44")
            {
                HttpContext.Current.Session["DemoStage"] = "Hebrew";
                HttpContext.Current.Session["DemoSubStage"] = "1";
            }
        }

        /// <summary>
        /// Adds one to the numeric substage, so "3" becomes "4". The stage is not checked, so the
        /// count can pass the last message Text has for a stage, and Text then returns that stage's
        /// default string.
        /// </summary>
        public static void MoveToNextDemoSubStage()
        {
            try
            {
                // A missing substage (null) or non-numeric text makes int.Parse throw; the empty
                // catch swallows it and the session keeps its old value, with no signal to the
                // caller.
                int num = int.Parse((string)HttpContext.Current.Session["DemoSubStage"]);
                num++;
                HttpContext.Current.Session["DemoSubStage"] = num.ToString();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Finds CurrentCode in DemoStages by linear search and returns the entry after it, or
        /// "Done" when nothing matches. The loop stops before the last index, so there is always an
        /// i + 1 to read. Example: "Inventory" matches at i = 3 and yields "Alerts"; null yields
        /// the default "Done".
        /// </summary>
        private static string NextDemoStage(string CurrentCode)
        {
            bool found = false;
            int i = 0;
            string result = "Done";

            while (found == false & i < DemoStages.Length - 1)
            {
                if (CurrentCode == DemoStages[i])
                {
                    found = true;
                    result = DemoStages[i + 1];
                }

                i++;
            }

            return result;
        }

        /// <summary>
        /// Chooses the message with nested switches on Stage, then Substage. A matched case sets
        /// text only when Control is "DemoLabel"; for any other control it returns the empty
        /// string. Unmatched substages return a plain fallback string. "GotoHebrew" and "Hebrew"
        /// ignore the substage, and "Done" ignores both the substage and the control. The strings
        /// contain HTML tags such as &lt;br /&gt; and &lt;span&gt;.
        /// </summary>
        public static string Text(string Stage, string Substage, string Control)
        {
            string demoText = "";

            switch (Stage)
            {
                case "DataTransfer":
                    switch (Substage)
                    {
                        case "1":
                            if (Control == "DemoLabel")
                                demoText = "  Dear user<br /><br /> This system is a LANVOVEX Demo system, using this demo and follow the instructions in it you could get the feeling of how it can be if your Business had the LANVOVEX system. The instructions in this demo lead you in a way which will expose you to the benefits of using the LANVOVEX system, you will be able to see and understand all of the system main features and processes, and the way you will use them to help your business. Using this demo you can visit in all of the areas of the system and examine them and the thing you can do with LANVOVEX. This demo is in English but LANVOVEX system is relevant in all languages. <br /><br /> Alex Morgan, LANVOVEX<br />Please go to Data Transfer";
                            break;

                        case "2":
                            if (Control == "DemoLabel")
                                demoText = "You are at Data transfer Page. <br /> In this section you can uplaod your own data from your own computer and see how thr SC Cover system deal with it. ";
                            break;

                        case "3":
                            if (Control == "DemoLabel")
                                demoText = "<span style=\"color:red;\">You are at Data transfer Page. Explanations part 2</span>";
                            break;

                        case "4":
                            if (Control == "DemoLabel")
                                demoText = "<span style=\"color:red;\">You are at Data transfer Page. Explanations part 3</span>";
                            break;

                        case "5":
                            if (Control == "DemoLabel")
                                demoText = "<span style=\"color:red;\">You are at Data transfer Page. Explanations part 4</span>";
                            break;

                        default:
                            demoText = "Data Transfer default. Substage: " + Substage;
                            break;
                    }

                    break;

                case "Reports":
                    switch (Substage)
                    {
                        case "1":
                            if (Control == "DemoLabel")
                                demoText = "Please go to reports stage.<br /> In this section you can see all the reports that the SC Cover system can produce, more specific information abuat each reports is in under each report name.";
                            break;

                        case "2":
                            if (Control == "DemoLabel")
                                demoText = "<span style=\"color:red;\">You are at reports Page. Explanations</span>";
                            break;

                        default:
                            demoText = "Reports default";
                            break;
                    }

                    break;

                case "Inventory":
                    switch (Substage)
                    {
                        case "1":
                            if (Control == "DemoLabel")
                                demoText = "Please go to inventory page";
                            break;

                        case "2":
                            if (Control == "DemoLabel")
                                demoText = "Here you can see your inventory grid. There are a lot of options to sort or group the data, as long as edit it. <br /> for example - press a column header to sort the grid by this column. Or press the highlighted Export button to receive excel file with all the data. <br /> If a filter was applied - Excel will contain only the data after the filter was applied.";
                            break;

                        default:
                            demoText = "Inventory default";
                            break;
                    }

                    break;

                case "Alerts":
                    switch (Substage)
                    {
                        case "1":
                            if (Control == "DemoLabel")
                                demoText = "The next part of the demo will be shown on the Alerts page. Please follow the highlighted link";
                            break;

                        case "2":
                            if (Control == "DemoLabel")
                                demoText = "This is the alerts definition page. To create a new alert, please press the \"Create alert\" link";
                            break;

                        case "3":
                            if (Control == "DemoLabel")
                                demoText = "Here a new alert is created. You should define when do you want to be notified, and how.";
                            break;

                        case "4":
                            if (Control == "DemoLabel")
                                demoText = "Now, when the alert was created, please go to see Inventory page to see what happens when somebody changes something and an alert actually works";
                            break;

                        case "5":
                            if (Control == "DemoLabel")
                                demoText = "Here, at your inventory page - please see the highlighted row(s). This happened because somebody changed the data, and your alert highlighted the relevant row(s) for you. If you defined that you want to receive mails - the system would send an email to you about this alert too.";
                            break;

                        default:
                            demoText = "Alerts default. Substage: " + Substage;
                            break;
                    }

                    break;

                case "GotoHebrew":
                    if (Control == "DemoLabel")
                        demoText = "The system is multilanguage. To change the language to hebrew, you can press the Israeli flag at the Right Top of the screen. Another option is to login with the user demo3 (password - demo3) to see that he has hebrew as the default language. <br /> Please logout and login as demo3.";

                    break;

                case "Hebrew":
                    if (Control == "DemoLabel")
                        demoText = "As you can see - demo3 user has the site in Hebrew by default. This demo is over now. Thank you!";

                    break;

                case "Done":
                    demoText = "The demo is now over. Thank you!";
                    break;

                // An unknown stage returns a red span that echoes all three arguments, so the
                // unmatched combination appears on the page.
                default:
                    demoText = "<span style=\"color:Red;\">Undefined demo text: Stage: " + Stage + " Substage: " + Substage + " Control: " + Control + "</span>";
                    break;
            }

            return demoText;
        }

        /// <summary>
        /// Prefers the X-Forwarded-For header, which proxies add, and falls back to REMOTE_ADDR,
        /// the address of the direct connection.
        /// </summary>
        public static string GetIP()
        {
            try
            {
                HttpRequest request = HttpContext.Current.Request;
                string ip = request.ServerVariables["HTTP_X_FORWARDED_FOR"];
                // ToLower makes the "unknown" check case-insensitive. The header can hold several
                // comma-separated addresses, and this method returns that value unchanged.
                if (ip == null || ip.ToLower() == "unknown")
                    ip = request.ServerVariables["REMOTE_ADDR"];
                return ip;
            }
            catch (Exception ex)
            {
                // Any exception, such as one from having no current request, comes back as its
                // text in place of an address, so the return value is not always an IP address.
                return ex.ToString();
            }
        }
    }
}
