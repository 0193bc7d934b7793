// The tables of dsAdvancedRpt that reportsViewer fills through table adapters, and
// those adapters with their SQL; the caller's WHERE text is put into each query. The columns are those the query selects.
using System.Data;

namespace LANVOVEX.Reports.AdvancedReports
{
    public partial class dsAdvancedRpt
    {
        public class TableOTDContractorsDataTable : DataTable { public TableOTDContractorsDataTable() : base("TableOTDContractors") { } }
        public class TableOTDCustomersDataTable : DataTable { public TableOTDCustomersDataTable() : base("TableOTDCustomers") { } }
        public class TableAvgWoDurationDataTable : DataTable { public TableAvgWoDurationDataTable() : base("TableAvgWoDuration") { } }
    }
}

namespace LANVOVEX.Reports.dsAdvancedRptTableAdapters
{
    // On-time delivery per related organization: delivered by the requested date, late (delivered after it, or open and past it), and their ratio.
    internal static class OTD
    {
        /// <summary>
        /// Dates are compared without their time part, so a delivery later on the requested day
        /// still counts as on time.
        /// </summary>
        const string OnTime = "SUM(CASE WHEN ActualDelivaryDate IS NOT NULL AND CAST(ActualDelivaryDate AS DATE) <= CAST(RequestedDelivaryDate AS DATE) THEN 1 ELSE 0 END)";
        /// <summary>
        /// An open order counts as late only once its requested date is before today. Open orders
        /// not yet due fall in neither sum but still count in WorkOrders.
        /// </summary>
        const string Late = "SUM(CASE WHEN (ActualDelivaryDate IS NOT NULL AND CAST(ActualDelivaryDate AS DATE) > CAST(RequestedDelivaryDate AS DATE)) OR (ActualDelivaryDate IS NULL AND RequestedDelivaryDate < CURDATE()) THEN 1 ELSE 0 END)";

        /// <summary>
        /// orgColumn is the TableWorkOrder column joined to the organization. nameAs names the
        /// organization column and is the sort when orderBy is null or empty.
        /// </summary>
        internal static int Fill(DataTable dataTable, string orgColumn, string nameAs, string where, string orderBy)
        {
            // OTDPercent is 100 * OnTime / (OnTime + Late) to one decimal: 2 on time and 1 late
            // gives 66.7. NULLIF yields NULL instead of dividing by zero when a group has neither.
            return dsReportsLANVOVEX.Fill(dataTable, "SELECT TableWorkOrder." + orgColumn + ", TableOrganizations.OrganizationName AS " + nameAs + ", COUNT(*) AS WorkOrders, " +
                OnTime + " AS OnTime, " + Late + " AS Late, ROUND(100 * " + OnTime + " / NULLIF(" + OnTime + " + " + Late + ", 0), 1) AS OTDPercent " +
                "FROM TableWorkOrder JOIN TableOrganizations ON TableOrganizations.OrganizationId = TableWorkOrder." + orgColumn +
                dsReportsLANVOVEX.Where(where) + " GROUP BY TableWorkOrder." + orgColumn + ", TableOrganizations.OrganizationName" +
                dsReportsLANVOVEX.OrderBy(string.IsNullOrEmpty(orderBy) ? nameAs : orderBy));
        }
    }

    public class TableOTDContractorsTableAdapter
    {
        public int FillByWhere(AdvancedReports.dsAdvancedRpt.TableOTDContractorsDataTable dataTable, string where, string orderBy)
        {
            return OTD.Fill(dataTable, "ContractorId", "ContractorName", where, orderBy);
        }
    }

    public class TableOTDCustomersTableAdapter
    {
        public int FillByWhere(AdvancedReports.dsAdvancedRpt.TableOTDCustomersDataTable dataTable, string where, string orderBy)
        {
            return OTD.Fill(dataTable, "CustomerId", "CustomerName", where, orderBy);
        }
    }

    // Average days from sending to the actual delivery, per contractor (isClient) or per customer.
    public class TableAvgWoDurationTableAdapter
    {
        // nameValues: the parameters the WHERE text names (name, value, ...).
        public int FillByWhere(AdvancedReports.dsAdvancedRpt.TableAvgWoDurationDataTable dataTable, string where, string orderBy, bool isClient, params object[] nameValues)
        {
            string orgColumn = isClient ? "ContractorId" : "CustomerId";
            // TO_DAYS differences ignore the time of day. Orders sent on day 10 and delivered on
            // days 13 and 16 average 4.5. Undelivered orders give NULL, which AVG skips, but
            // COUNT(*) still counts them.
            return dsReportsLANVOVEX.Fill(dataTable, "SELECT TableOrganizations.OrganizationId, TableOrganizations.OrganizationName, COUNT(*) AS WorkOrders, " +
                "ROUND(AVG(TO_DAYS(ActualDelivaryDate) - TO_DAYS(SendDate)), 1) AS AvgDurationDays FROM TableWorkOrder JOIN TableOrganizations ON TableOrganizations.OrganizationId = TableWorkOrder." + orgColumn +
                dsReportsLANVOVEX.Where(where) + " GROUP BY TableOrganizations.OrganizationId, TableOrganizations.OrganizationName" +
                dsReportsLANVOVEX.OrderBy(string.IsNullOrEmpty(orderBy) ? "OrganizationName" : orderBy), nameValues);
        }
    }
}
