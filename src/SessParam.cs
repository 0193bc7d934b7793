/*
 * Typed static accessors over the current request's session, giving pages user, organization, role
 * and form values under fixed keys, with defaults for missing entries. Every member goes through
 * the private Session property, so each use needs a request with session state.
 */
using System.Web;
using System.Web.SessionState;
using LANVOVEX.Dal;

namespace LANVOVEX
{
    public static class SessParam
    {
        public static bool IsClient
        {
            get
            {
                // Reads false when unset; a stored value that is not a bool makes the cast throw.
                if (Session["IsClient"] == null)
                    return false;
                return (bool)Session["IsClient"];
            }
            set { Session["IsClient"] = value; }
        }

        static HttpSessionState Session
        {
            get
            {
                // HttpContext.Current is null outside a request, so any member called there fails
                // at this line.
                return HttpContext.Current.Session;
            }
        }

        #region Public Properties
        /// <summary>
        /// Write-only: the value can be stored through this class but not read back.
        /// </summary>
        public static int MasterWorkWorderID { set { Session["MasterWorkWorderID"] = value; } }

        public static string EditFormErrorMessage
        {
            get
            {
                if (Session["EditFormErrorMessage"] == null)
                    return "";
                return Session["EditFormErrorMessage"].ToString();
            }
            set { Session["EditFormErrorMessage"] = value; }
        }

        public static string CustomerId
        {
            get 
            {
                // Whatever object is stored comes back as its text, and as an empty string when
                // unset.
                if (Session["CustomerId"] == null )
                    return "";
                return Session["CustomerId"].ToString();
            }
            set { Session["CustomerId"] = value; }
        }

        public static string ContractorID
        {
            get
            {
                if (Session["ContractorID"] == null)
                    return "";
                return Session["ContractorID"].ToString();
            }
            set { Session["ContractorID"] = value; }
        }

        public static bool WorkOrderEditing
        {
            get
            {
                object o = Session["WorkOrderEditing"];
                if (o == null) return false;
                return (bool)o;
            }
            set { Session["WorkOrderEditing"] = value; }
        }

        public static int UserId
        {
            get
            {
                // The int? cast gives null for a missing key and throws for a value of another
                // type. Null then reads as -1.
                int? id = (int?)Session["UserId"];
                return id.HasValue ? id.Value : -1;
            }
            set { Session["UserId"] = value; }
        }

        public static string FullName
        {
            get
            {
                string fn = (string)Session["FullName"];
                // Null and empty both come back as an empty string, never null.
                return string.IsNullOrEmpty(fn) ? "" : fn;
            }
            set { Session["FullName"] = value; }
        }

        public static int OrganizationId
        {
            get
            {
                // Reads -1 when unset, which is why pages such as ClientsCard check for a value
                // above 0 before using it.
                int? id = (int?)Session["OrganizationId"];
                return id.HasValue ? id.Value : -1;
            }
            set { Session["OrganizationId"] = value; }
        }

        public static string OrganizationName
        {
            get
            {
                string fn = (string)Session["OrganizationName"];
                return string.IsNullOrEmpty(fn) ? "" : fn;
            }
            set { Session["OrganizationName"] = value; }
        }

        public static string Culture
        {
            // Falls back to "en" when the entry is unset or empty.
            get { return GetStr("Culture", "en"); }
            set { Session["Culture"] = value; }
        }

        #endregion

        #region private accessors

        private static string GetStr(string key, string defaultValue)
        {
            // The cast throws if the key holds something other than a string.
            string str = (string)Session[key];
            return string.IsNullOrEmpty(str) ? defaultValue : str;
        }


      


        public static int RoleId
        {
            get
            {
                int? id = (int?)Session["RoleId"];
                // A missing role reads as the None member of clsUser.enumRoleId, cast to int.
                return id.HasValue ? id.Value : (int)Bll.clsUser.enumRoleId.None;
            }
            set { Session["RoleId"] = value; }
        }

        #endregion

       


    }
}
