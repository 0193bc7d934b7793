/*
 * Wraps a single row of the user table together with the data context that loaded it. The
 * constructors look up a user by username or id and set IsExist; callers edit the row through
 * Data; Save then either updates the row or inserts it, stamping audit fields from the logged-in
 * user. Static properties read that logged-in user's details from the ASP.NET session and fall
 * back to a default when a key is missing. Static helpers query the table through their own
 * short-lived contexts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using LANVOVEX.Dal;
using System.ComponentModel;
using System.Linq.Expressions;

namespace LANVOVEX.Bll
{
    [DataObject]
    public class clsUser
    {
        /// <summary>
        /// These values are compared with the integer stored under the session key "RoleId"; None
        /// (-1) is what CurrentUserRoleId returns when no role is stored.
        /// </summary>
        public enum enumRoleId
        {
            None = -1,
            
            Role10_Operation = 10,
            Role20_Management = 20,
            Role30_IT = 30,
            Role40_CustomerAdmin = 40,
            Role60_Admin = 60
        }


        /// <summary>
        /// Set to true only when a constructor found a matching row; Save uses it to choose between
        /// updating and inserting.
        /// </summary>
        public bool IsExist = false;


        /// <summary>
        /// The context that loaded _DataRow is kept for the object's lifetime, so SubmitChanges in
        /// Save picks up edits made through Data.
        /// </summary>
        private lqCyberioDataContext _db = null;
        private TableUser _DataRow = null;


        /// <summary>
        /// Starts with a new, unsaved row, so a later Save takes the insert branch.
        /// </summary>
        public clsUser()
        {
            _db = new lqCyberioDataContext(g.AppConnectionString);
            _DataRow = new TableUser();
            IsExist = false;
        }


        /// <summary>
        /// Takes the first row whose UserName equals Username; when none matches, Data is null and
        /// IsExist is false.
        /// </summary>
        public clsUser(string Username)
        {
            IsExist = false;
            _db = null;
            _DataRow = null;

            _db = new lqCyberioDataContext(g.AppConnectionString);
            _DataRow = _db.TableUsers.
                Where(o => o.UserName == Username).
                FirstOrDefault();

            IsExist = (_DataRow != null);
        }


        public clsUser(int Id)
        {
            IsExist = false;
            _db = null;
            _DataRow = null;

            _db = new lqCyberioDataContext(g.AppConnectionString);
            _DataRow = _db.TableUsers.
                Where(o => o.UserId == Id).
                FirstOrDefault();

            IsExist = (_DataRow != null);
        }


        /// <summary>
        /// Returns the row tracked by _db; changing its fields and then calling Save persists them.
        /// It is null after a failed lookup.
        /// </summary>
        public TableUser Data
        {
            get
            {
                return _DataRow;
            }
        }


        /// <summary>
        /// Both branches set UpdateDate and UpdateBy; CurrentUserId supplies -1 when no one is
        /// logged in. Only an insert also sets DateCreated.
        /// </summary>
        public void Save()
        {
            if (IsExist)
            {
                _DataRow.UpdateDate = DateTime.Now;
                _DataRow.UpdateBy = CurrentUserId;
                _db.SubmitChanges();
            }
            else
            {
                _DataRow.DateCreated = DateTime.Now;
                _DataRow.UpdateDate = DateTime.Now;
                _DataRow.UpdateBy = CurrentUserId;
                _db.TableUsers.InsertOnSubmit(_DataRow);
                _db.SubmitChanges();
            }
        }


        /// <summary>
        /// password match
        /// </summary>
        /// <param name="Password">original password</param>
        public bool CheckPassword(string Password)
        {
            // Returns false when no row was loaded; otherwise compares the given string with the
            // stored Password value by ordinary string equality.
            if (IsExist)
                return (_DataRow.Password == Password);
            else
                return false;
        }



        /// <summary>
        /// Changes only the in-memory row; nothing is written to the database until Save runs.
        /// </summary>
        public void SetPassword(string Password)
        {
            _DataRow.Password = Password;
        }


        /// <summary>
        /// Returns false, deleting nothing, when asked to delete the logged-in user. Otherwise it
        /// replaces this object's context and row with the target user's and deletes that row.
        /// First throws InvalidOperationException when no user has that id.
        /// </summary>
        public bool DeleteUser(int UserId)
        {
            if (CurrentUserId != UserId)
            {
                _db = new lqCyberioDataContext(g.AppConnectionString);
                
                _DataRow = _db.TableUsers.
                    Where(o => o.UserId == UserId).
                    First();
                
                _db.TableUsers.DeleteOnSubmit(_DataRow);
                _db.SubmitChanges();

                return true;
            }
            else
                return false;
        }

        
        public bool isAdmin()
        {
            // A missing RoleId means no one is logged in, so the method returns false; otherwise
            // only role 60 counts as admin.
            if (HttpContext.Current.Session["RoleId"] == null)
                return false;

            return ((int)HttpContext.Current.Session["RoleId"] == (int)enumRoleId.Role60_Admin);
        }


        /// <summary>
        /// Like the properties below, this reads a session key and returns a fallback when the key
        /// is absent; the cast assumes the stored value has that type.
        /// </summary>
        public static int CurrentUserId
        {
            get
            {
                var session = HttpContext.Current.Session;
                return session["UserId"] != null
                    ? (int)session["UserId"]
                    : -1;
            }
        }

        public static string CurrentUserFullName
        {
            get
            {
                var session = HttpContext.Current.Session;
                return session["FullName"] != null
                    ? (string)session["FullName"]
                    : "";
            }
        }

        public static string CurrentUserCompanyName
        {
            get
            {
                var session = HttpContext.Current.Session;
                return session["CompanyName"] != null
                    ? (string)session["CompanyName"]
                    : "";
            }
        }


        public static int CurrentUserRoleId
        {
            get 
            {
                var session = HttpContext.Current.Session;
                return session["RoleId"] != null ? 
                    (int)session["RoleId"]
                    : (int)enumRoleId.None;
            }
        }


        public static int CurrentUserOrganizationId
        {
            get 
            {
                var session = HttpContext.Current.Session;
                return session["OrganizationId"] != null
                    ? (int)session["OrganizationId"]
                    : -1;
            }
        }


        /// <summary>
        /// Returns true when no other user has this name. Pass the id of the user being edited so
        /// that their own row is ignored.
        /// </summary>
        public static bool IsUsernameFree(string Username, int UserId)
        {
            using (var db = new lqCyberioDataContext())
            {
                TableUser user = db.TableUsers
                    .FirstOrDefault(userO => userO.UserName == Username
                        && userO.UserId != UserId);
                return user == null;
            }
        }

        
        public static List<TableUser> GetUsers()
        {
            // ToList runs the query before the using block disposes the context.
            using (lqCyberioDataContext db = new lqCyberioDataContext(g.AppConnectionString))
            {
                return (from o
                        in db.TableUsers
                        select o).ToList();
            }
        }
    }
}
