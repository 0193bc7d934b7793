/*
 * Static helpers shared across the web application: exact date parsing and formatting, SQL date
 * bounds and SQL date fragments, configuration lookups, session-backed user and organization ids,
 * mail sending, alert stored procedures and work-day arithmetic. Much of it reads
 * HttpContext.Current.Session, so those members only work during a request that has a session.
 * Per-user settings such as encoding and date format are loaded through lqCyberioDataContext using
 * currUserId. SendPendingAlerts passes each row of its result set to lanvovexSendMail, which logs
 * any failure instead of throwing.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Configuration;
using System.Web;
using System.Web.UI;
using DevExpress.Web.ASPxGridView;
using LANVOVEX.Dal;
using System.Net.Mail;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using System.Xml.Schema;
using DevExpress.Web.ASPxEditors;
using LANVOVEX.Bll;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net;   
using System.Security.Cryptography;
using System.Net.Sockets;

namespace LANVOVEX
{
    public static class Utils
    {
        /// <summary>
        /// The input must match the pattern exactly under the invariant culture, or a
        /// FormatException is thrown.
        /// </summary>
        public static DateTime StrToDateTime(string dateString)
        {
            return DateTime.ParseExact(dateString, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public static DateTime MinSqlDateTime
        {
            // HH is a 24-hour pattern, so the lower bound is noon, not midnight, on the first day.
            get { return StrToDateTime("01/01/1753 12:00:00"); }
        }

        public static DateTime MaxSqlDateTime
        {
            get { return StrToDateTime("31/12/9999 23:59:59"); }
        }

        public static string ShowDatetime(DateTime time)
        {
            string s = "";
            // Years before 2010 give an empty string, which is how a default DateTime with year 1
            // from GetPreviousLogin ends up showing nothing.
            if (time.Year >= 2010)
            {
                // Day and month are not padded but hour and minute are, so day 5, month 3 at 9:07
                // gives "5.3.<year> 09:07".
                s = time.Day.ToString() + "." + time.Month.ToString() + "." + time.Year.ToString() + " " + Get2digitsNumber(time.Hour) + ":" + Get2digitsNumber(time.Minute);
            }
            return s;
        }

        private static string Get2digitsNumber(int num) {
            // Only 0 to 9 get a leading zero; negative and larger values pass through unchanged.
            if (num < 10 && num >= 0) return "0" + num.ToString();
            else return num.ToString();
        }

        public static string GetIP() 
        {
            try
            {
                HttpRequest request = HttpContext.Current.Request;
                // The forwarded-for header is preferred and returned as-is, even if it lists
                // several addresses; REMOTE_ADDR is used when the header is missing or reads
                // "unknown" in any case.
                String result = request.ServerVariables["HTTP_X_FORWARDED_FOR"];
                if ((result == null) || (result.ToLower() == "unknown"))
                    result = request.ServerVariables["REMOTE_ADDR"];
                return result;
            }
            catch
            {
                // Any failure, such as having no current request, yields an empty string instead
                // of an exception.
                return "";
            }
        }

        public static bool IsSqlDate(DateTime dateTime)
        {
            // Both bounds are inclusive.
            return dateTime >= MinSqlDateTime && dateTime <= MaxSqlDateTime;
        }	

        public static bool IsSqlDate(DateTime? dateTime)
        {
            // A null value counts as outside the range.
            return dateTime != null && IsSqlDate(dateTime.Value);
        }

        public static bool IsDebug
        {
            get
            {
                var debug = ConfigurationManager.AppSettings["debug"];
                // The "debug" setting must exist, because ToString is called on it; any casing of
                // "true" enables debug.
                return SameText( debug.ToString(), "true");
            }
        }	    

        public static bool SameText(string a, string b)
        {
            // Two nulls are equal and a single null is not; otherwise the comparison is ordinal
            // and case-insensitive, so "TRUE" matches "true".
            if (a == null && b == null)
                return true;
            if (a == null || b == null)
                return false;
            return a.Equals(b, StringComparison.OrdinalIgnoreCase);
        }

        public static string AppSettings(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        public static void SendPendingAlerts()
        {
            string connectionString =
                ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString;

            using (SqlConnection sqlConnection = new SqlConnection(connectionString))
            {

                // The procedure's rows are read by position: column 0 is the recipient, 1 the
                // subject and 2 the body.
                SqlCommand myCommand =
                    new SqlCommand("AlertSendPendingMails", sqlConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                try
                {
                    sqlConnection.Open();

                    string to; string content; string subject;
                    var reader = myCommand.ExecuteReader();
                    if (reader.HasRows)
                        while (reader.Read())
                        {
                            to = reader.GetString(0);
                            content = reader.GetString(2);
                            subject = reader.GetString(1);

                            // Each row sends two mails: one to the recipient with a fixed blind
                            // copy, and a "Copy of" mail to a fixed address. A failed send is
                            // logged inside lanvovexSendMail and the loop goes on.
                            lanvovexSendMail(subject, to, "", "archive@company.example", content, false, null);
                            lanvovexSendMail("Copy of " + subject, "copies@company.example", "", "", content, false, null);
                        }
                }
                catch (Exception ex)
                {
                    // Database or read errors, including a NULL column hitting GetString, end the
                    // loop here; they are logged and not rethrown.
                    Log.WriteError("Alert mail send had failed with error", ex);
                }
                finally { sqlConnection.Close(); }

            }
        }

        public static void CheckAlerts()
        {
            string connectionString =
                ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString;

            using (SqlConnection sqlConnection = new SqlConnection(connectionString))
            {

                SqlCommand myCommand =
                    new SqlCommand("Alert_InsertUpdateCheck", sqlConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                try
                {
                    sqlConnection.Open();
                    // The procedure takes no parameters and returns nothing; a failure is only
                    // logged.
                    myCommand.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Log.WriteError("Alert_InsertUpdateCheck had failed with error", ex);
                }
                finally { sqlConnection.Close(); }

            }
        }

        public static DateTime CanceledDate
        {
            get
            {
                return Bll.clsWorkOrder.CONST_DateDeleted;
            }
        }

        public static string GetPreviousLogin()
        {
            string retVal = "";

            using (var cyberio = new lqCyberioDataContext())
            {
                try
                {
                    // FirstOrDefault on a non-nullable DateTime returns year 1 when the user has
                    // no logins, and ShowDatetime then renders that as an empty string.
                    DateTime loginDate = cyberio.TableUserLogins.Where(l => l.UserId == currUserId)
                                                                            .OrderByDescending(l => l.LoginDate)
                                                                            .Select(l => l.LoginDate).FirstOrDefault();
                    if (loginDate.Year > 2010)
                    {
                        // The newest login is the current session's, so the login before it is
                        // looked up. With logins at T1 < T2, the first query gives T2 and this one
                        // gives T1; a user with a single login gets year 1 and an empty result.
                        loginDate = cyberio.TableUserLogins.Where(l => l.UserId == currUserId && l.LoginDate < loginDate)
                                                                            .OrderByDescending(l => l.LoginDate)
                                                                            .Select(l => l.LoginDate).FirstOrDefault();
                    }
                    retVal = ShowDatetime(loginDate);
                }
                catch (Exception ex)
                {
                    Log.WriteError("GetPreviousLogin had failed with error", ex);
                }
            }

            return retVal;
        }

        public static int currUserId
        {
            get
            {
                // -1 means no user in session. Convert accepts either a boxed int or a numeric
                // string.
                return HttpContext.Current.Session["UserId"] == null ? -1 : Convert.ToInt32(HttpContext.Current.Session["UserId"]);
            }
            set { HttpContext.Current.Session["UserId"] = value; }
        }

        public static Bll.clsUser currUser
        {
            get
            {
                // A new clsUser is built on every read, so repeated access repeats that
                // construction.
                return new Bll.clsUser(currUserId);
            }
        }

        public static void AttachClicked(object sender, ImageClickEventArgs e)
        {
            // The work order id comes from the button's CommandArgument and is put into the
            // AttachmentManager.aspx query string.
            string woId = ((ImageButton)sender).CommandArgument;
            string script = string.Format(
                "<script language ='javascript'>" +
                    "window.open('AttachmentManager.aspx?woId={0}','width=200, height=77')" +
                "</script>", woId);

            // The script is registered only when the current handler is a Page. ClientScript keeps
            // only the first registration per type and key, so a second click handled in the same
            // request adds nothing.
            if (HttpContext.Current.Handler is Page)
                ((Page)HttpContext.Current.Handler).ClientScript.RegisterStartupScript(
                    ((Page)HttpContext.Current.Handler).GetType(), "myScript", script);
        }

        public static DateTime dateParseString(string x)
        {
            DateTime dt;

            try
            {
                // Any of FORMATS is accepted, using the current culture because the provider is
                // null.
                if (!DateTime.TryParseExact(x, FORMATS, null, DateTimeStyles.None, out dt))
                    throw new Exception("unable to Parse Date");
            }
            catch
            {
                // Both a failed match and an exception from parsing surface as the same generic
                // exception.
                throw new Exception("unable to Parse Date");
            }

            return dt;
        }

        private static string[] defaultCsvTemplate
        {
            get
            {
                using (var cyberio = new lqCyberioDataContext())
                {
                    // No ordering is applied, so field order is whatever the database returns.
                    return (from S in cyberio.Lookup_CsvFields
                            select S.CsvField_Name).ToArray();
                }
            }
        }

        private static string default_Encoding = "windows-1255";

        public static System.Text.Encoding currEncoding
        {
            get
            {   using (var cyberio = new lqCyberioDataContext())
                {
                    // The current user must have a row here; otherwise usr is null and reading
                    // EncodingId throws.
                    var usr = cyberio.TableUsers.Where(S => S.UserId == Utils.currUserId).FirstOrDefault();
                    if (usr.EncodingId != null)
                        return System.Text.Encoding.GetEncoding(
                                    cyberio.Lookup_Encodings.Where(S => S.Idx == usr.EncodingId).Select(Q => Q.Encoding_Name).FirstOrDefault());
                    else
                        return System.Text.Encoding.GetEncoding(default_Encoding);
                }
            }
        }

        public static string[] csvPaths
        {
            get
            {
                var template = new LANVOVEX.Bll.clsCsvTemplate(currUserId);
                // An empty per-user template falls back to every field in the CSV lookup table.
                if (template.count() == 0)
                    return defaultCsvTemplate;
                else
                    return template.toStringArray();
            }
        }

        public static string AdminMail
        {
            get { return ConfigurationManager.AppSettings["AdminMail"]; }
        }
               
        public enum MailTemplate
        {
            AddContractor = 1
        }

        public static void lanvovexSendMail(string in_subject, string in_to, string in_cc, string in_bcc, string content, bool copyAdmin, MailTemplate? template)
        {
            try
            {
                MailMessage objMail = new MailMessage();

                // With a template, the content is wrapped by ClsMailTemplate; otherwise it is sent
                // as-is as HTML.
                objMail.Body = template == null ? content : (new ClsMailTemplate((MailTemplate)template)).getHtmlWithContent(content);

                if (!String.IsNullOrEmpty(in_to))
                    objMail.To.Add(in_to);

                // Adds the configured AdminMail as a second To recipient.
                if (copyAdmin)
                    objMail.To.Add(AdminMail);

                // Only an exact empty string skips CC and BCC, so callers pass "" rather than
                // null.
                if (in_cc != "")
                    objMail.CC.Add(in_cc);

                if (in_bcc != "")
                    objMail.Bcc.Add(in_bcc);


                objMail.IsBodyHtml = true;
                objMail.Subject = in_subject;
                objMail.Priority = MailPriority.Low;

                // Neither host nor sender is set here, so both come from the application's
                // mailSettings configuration.
                SmtpClient smtp = new SmtpClient();
                smtp.EnableSsl = true;
                smtp.Send(objMail);

                Log.WriteInfo(string.Format(@"Mail was successfully sent: 
                  to: {0}
                  from: {1}
                  CC: {2}
                  BCC: {3}
                  subject: {4}
                  body: {5}", objMail.To, objMail.From, objMail.CC, objMail.Bcc, objMail.Subject, objMail.Body));
            }
            catch (Exception ex)
            {
                // Every failure is logged and swallowed, so callers cannot tell whether the mail
                // went out.
                Log.WriteError("Mail send had failed with error", ex);
            }
        }

        public static int currOrgId
        {
            get
            {
                // The session value must be a boxed int: this is a direct unbox, unlike
                // currUserId, which goes through Convert.
                return HttpContext.Current.Session["OrganizationId"] == null ? -1 : (int)HttpContext.Current.Session["OrganizationId"];
            }
            set { HttpContext.Current.Session["OrganizationId"] = value; }
        }



        /// <summary>
        /// Shared and writable: changing it affects both dateParseString and ParseDate. "5/3/12"
        /// matches d/M/yy, for example.
        /// </summary>
        public static string[] FORMATS = { "d/M/yyyy", "d/M/yy", "dd/MM/yyyy",
                                                      "dd/MM/yyyy HH:mm:ss","dd/MM/yy", "dd-MM-yyyy","dd-MM-yy"};

        public static DateTime? ParseDate(string s)
        {
            try
            {
                // Null or empty input returns null without a database call.
                if (String.IsNullOrEmpty(s))
                    return null;
                using (var cyberio = new lqCyberioDataContext())
                {
                    TableUser usr = cyberio.TableUsers.Where(S => S.UserId == Utils.currUserId).FirstOrDefault();

                    // A user's own DefaultDateFormat replaces FORMATS entirely instead of being
                    // tried alongside them.
                    if (String.IsNullOrEmpty(usr.DefaultDateFormat))
                        return DateTime.ParseExact(s, FORMATS, CultureInfo.InvariantCulture, DateTimeStyles.None);
                    return 
                        DateTime.ParseExact(s, usr.DefaultDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None);
                }
            }
            catch (Exception ex)
            {
                // A parse failure, or a missing user row, is logged and turned into null.
                Log.WriteError(String.Format("Failed to parse {0} as date.", s), ex);
                return null;
            }
        }

        public static string FormatDateToSql(DateTime? date)
        {
            // Meant to follow a column name in SQL text: null gives "IS NULL", and a value gives a
            // CONVERT expression such as "CONVERT(DATETIME, '<yyyy-MM-dd> 14:30:00', 102)".
            return date == null ? "IS NULL" : String.Format("CONVERT(DATETIME, '{0:yyyy-MM-dd HH:mm:ss}', 102)", date);
        }

        public static string SqlDate(DateTime date)
        {
            // Month and day are not padded and seconds are dropped, so day 5, month 3 at 9:07
            // gives "<year>-3-5 09:07".
            return date.Year + "-" + date.Month + "-" + date.Day + " " + formatHourMinute(date.Hour) + ":" + formatHourMinute(date.Minute);
        }	

        private static string formatHourMinute(int data)
        {
            if (data < 10)
                return "0" + data.ToString();
            return data.ToString();
        }

        public static string getAppConfigString(string s)
        {
            return System.Configuration.ConfigurationManager.AppSettings[s];
        }

        public static void logOff()
        {
            // Clearing the session makes currUserId and currOrgId read -1 from then on.
            HttpContext.Current.Session.Clear();
            HttpContext.Current.Response.RedirectTo("/IXVALIN/Login.aspx", true);
           
        }

        public static DateTime EndOfTheDay(DateTime d)
        {
            // Midnight of the next day minus one second gives 23:59:59, so times in the last
            // second's fraction fall after it.
            DateTime EOD = d.Date;
            EOD = EOD.AddDays(1);
            EOD = EOD.AddSeconds(-1);
            return EOD;
        }

        public static DateTime MaxDate(DateTime a, DateTime b)
        {
            // Ties return b.
            if (a > b)
                return a;
            return b;
        }

        private static int TranslateWorkDaysToNormalDays(int Days)
        {
            int retVal = 0;
            DateTime currDayOfWeek = DateTime.Now;
            int currDay = (int)currDayOfWeek.DayOfWeek;
            // A weekend day is treated as Friday, so the counting starts from the last working
            // day.
            if (currDay == (int)DayOfWeek.Saturday) //not working day
            {
                currDayOfWeek = currDayOfWeek.AddDays(-1);
                currDay = (int)DayOfWeek.Friday;
            }

            if (currDay == (int)DayOfWeek.Sunday) //not working day
            {
                currDayOfWeek = currDayOfWeek.AddDays(-2);
                currDay = (int)DayOfWeek.Friday;
            }

            // Each block of five work days beyond five counts as a full calendar week of seven
            // days; exactly five stays as 5.
            while (Days > 5)
            {
                Days -= 5;
                retVal += 7;
            }

            retVal += Days;
            // Day numbers run from Monday = 1 to Friday = 5. A remainder larger than today's
            // number crosses a weekend, so two days are added. On a Wednesday (3), 4 gives 6,
            // which lands on the previous Thursday; 7 gives 7 + 2 = 9, which lands on Monday.
            if (Days > currDay)
                retVal += 2;

            return retVal;
        }

        public static DateTime DateXWorkDaysAgo(int X)
        {
            X = TranslateWorkDaysToNormalDays(X);
            DateTime retVal = DateTime.Now.AddDays(-X);
            // Strips the time to reach midnight of that day; the final minus one second makes the
            // result 23:59:59 of the day before.
            retVal = retVal.AddHours(-retVal.Hour);
            retVal = retVal.AddMinutes(-retVal.Minute);
            retVal = retVal.AddSeconds(-retVal.Second);
            retVal = retVal.AddMilliseconds(-retVal.Millisecond);
            retVal = retVal.AddSeconds(-1);
            return retVal;
        }

        public static int TranslateNormalDaysToWorkDays(int days)
        {
            // Negative input returns -1.
            if (days < 0)
                return -1;
            int workdDays = 0;
            DateTime currDayOfWeek = DateTime.Now;
            int currDay = (int)currDayOfWeek.DayOfWeek;
            if (currDay == (int)DayOfWeek.Saturday) //not working day
            {
                currDay = (int)DayOfWeek.Monday;
                currDayOfWeek.AddDays(2);
                // On a weekend the two or one weekend days are taken off the count first; the
                // Saturday branch sets Monday, so the Sunday branch is then skipped.
                days -= 2;
            }

            if (currDay == (int)DayOfWeek.Sunday) //not working day
            {
                currDay = (int)DayOfWeek.Monday;
                currDayOfWeek.AddDays(1);
                days -= 1;
            }
            // Each full week adds five work days, and the remainder is added as-is, so 10 days on
            // a weekday gives 5 + 3 = 8.
            while (days >= 7)
            {
                workdDays += 5;
                days -= 7;
            }

            workdDays += days;
            return workdDays;
        }
    }

}
