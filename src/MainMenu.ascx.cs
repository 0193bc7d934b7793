/*
 * Code-behind for the main menu user control, deciding which menu rows the signed-in user may use.
 * rowEnabled maps the current role id and a row number to true or false, checking the user's
 * organization for the client and contractor rows. The other helpers read the session and sign the
 * user off.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LANVOVEX
{
    public partial class MainMenu : System.Web.UI.UserControl
    {
        #region Constants

         /// <summary>
         /// Marked ThreadStatic, so concurrent requests on different threads do not overwrite each
         /// other's value. rowEnabled sets it fresh on every call.
         /// </summary>
         [ThreadStatic] private static int _userRoleId;
        #endregion

        #region Methods
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadDemoStyle();
        }

        //No role (not signed in) = -1
        //Organization Manager = 10
        //Organization Member = 20
        //Organization Supplier = 30
        //Organization Client = 40
        //Administrator = 60

        public void LoadDemoStyle()
        {
        }

        /// <summary>
        /// Row 200 is enabled only when the user's organization is marked IsClient, and row 300
        /// only when it is marked IsContractor. With an organization id of -1, org stays null and
        /// both rows are false for every role but the administrator.
        /// </summary>
        public static bool rowEnabled(int rowNum)
        {
            LANVOVEX.Bll.clsOrganization org = null;
            _userRoleId = LANVOVEX.Bll.clsUser.CurrentUserRoleId;

            // Retrieve the current user organizationId description
            if (LANVOVEX.Bll.clsUser.CurrentUserOrganizationId != -1)
            {
                org = new LANVOVEX.Bll.clsOrganization(LANVOVEX.Bll.clsUser.CurrentUserOrganizationId);
            }

            switch (_userRoleId)
            {
                // No role (not signed in)
                case (int)LANVOVEX.Bll.clsUser.enumRoleId.None:
                    // Signed-out users get only rows 400 and 500.
                    if (rowNum == 400 || rowNum == 500)
                        return true;
                    else
                        return false;
                // Organization Manager
                case (int)LANVOVEX.Bll.clsUser.enumRoleId.Role10_Operation:
                    if (rowNum == 100 || (rowNum == 200 && org != null && org.Data.IsClient.GetValueOrDefault()) || (rowNum == 300 && org != null && org.Data.IsContractor.GetValueOrDefault()) || rowNum == 400 || rowNum == 800 || rowNum == 500 || rowNum == 600 || rowNum == 700  
                    || rowNum == 210 || rowNum == 310 || rowNum == 220 || rowNum == 320 || rowNum == 230 || rowNum == 330 || rowNum == 240 )
                        return true;
                    else
                        return false;
                // Organization Member
                case (int)LANVOVEX.Bll.clsUser.enumRoleId.Role20_Management:
                    // This set is narrower than Role10_Operation's: it has no 600 and, of the rows
                    // in tens, only 230 and 330. Row 600 is false here but true for
                    // Role10_Operation.
                    if (rowNum == 100 || (rowNum == 200 && org != null && org.Data.IsClient.GetValueOrDefault()) || (rowNum == 300 && org != null && org.Data.IsContractor.GetValueOrDefault()) || rowNum == 400 || rowNum == 800 || rowNum == 500 || rowNum == 700 || rowNum == 230 || rowNum == 330)
                        return true;
                    else
                        return false;
                // Organization Supplier = 30
                case (int)LANVOVEX.Bll.clsUser.enumRoleId.Role30_IT:
                    // Adds 600, 240 and 340 to the previous role's rows but still excludes 210,
                    // 310, 220 and 320.
                    if (rowNum == 100 || (rowNum == 200 && org != null && org.Data.IsClient.GetValueOrDefault()) || (rowNum == 300 && org != null && org.Data.IsContractor.GetValueOrDefault()) || rowNum == 400 || rowNum == 800 || rowNum == 500 || rowNum == 600 || rowNum == 700 
                    || rowNum == 230 || rowNum == 330 || rowNum == 240 || rowNum == 340 )
                        return true;
                    else
                        return false;
                // Organization Clients = 40
                case (int)LANVOVEX.Bll.clsUser.enumRoleId.Role40_CustomerAdmin:
                    // This is the widest non-admin set: every row the three roles above allow,
                    // including 340.
                    if (rowNum == 100 || (rowNum == 200 && org != null && org.Data.IsClient.GetValueOrDefault()) || (rowNum == 300 && org != null && org.Data.IsContractor.GetValueOrDefault()) || rowNum == 400 || rowNum == 500 || rowNum == 600 || rowNum == 700 
                    || rowNum == 230 || rowNum == 330 || rowNum == 240 || rowNum == 340
                    || rowNum == 800 || rowNum == 210 || rowNum == 310 || rowNum == 220 || rowNum == 320 )
                        return true;
                    else
                        return false;
                // Administrator = 60
                case (int)LANVOVEX.Bll.clsUser.enumRoleId.Role60_Admin:
                    return true;
                // Any role id not listed here, including an unknown one, hides the row.
                default:
                    return false;
            }

        }

        protected bool UserLoggedIn()
        {
            // A UserId of -1 in SessParam means nobody is signed in.
            return SessParam.UserId != -1;
        }

        protected bool IsClient()
        {
            return SessParam.IsClient;
        }

        protected void Literal12_Click(Object sender, EventArgs e)
        {
            LANVOVEX.Utils.logOff();
        }
        #endregion
    }
}
