/*
 * Pairs a work order row with a name string and keeps a static cache that maps organization ids to
 * names, filled from clsOrganization.GetAllOrganizations. The cache is shared by all instances.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Sql;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace LANVOVEX.Bll
{
    [System.ComponentModel.DataObject]
    public class workOrderWithName
    {
        public Dal.TableWorkOrder wo;
        public string name;

        static Dictionary<int, string> orgNameDict = null;

        private string getName(int i)
        {
            // fillDictionary must have run first; an id that is not in the cache throws
            // KeyNotFoundException.
            return orgNameDict[i];
        }

        private static void fillDictionary()
        {
            orgNameDict = new Dictionary<int, string>();
            List<Dal.TableOrganization> allOrgs;
            allOrgs = clsOrganization.GetAllOrganizations();
            foreach(Dal.TableOrganization t in allOrgs)
                orgNameDict.Add(t.OrganizationId, t.OrganizationName);
        }


    }
}
