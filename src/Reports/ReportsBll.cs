/*
 * Static report helpers; the static DataSet field is one instance shared by all callers.
 */
using System.Data;

using System.Data.SqlClient;

namespace LANVOVEX.Reports
{
    public class ReportsBll
    {

        public static DataSet ds;

#pragma warning disable 1591

        public static void InventoryRpt(int OrgId)
        {


        }

#pragma warning restore 1591
    }
}
