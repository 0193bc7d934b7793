// The typed DataSet dsReportsLANVOVEX: the tables reportsViewer fills and shows, and
// their table adapters with the SQL of each Fill method. The columns of each table are those its query selects.
using System.Data;
using System.Data.SqlClient;

namespace LANVOVEX.Reports
{
    public partial class dsReportsLANVOVEX : DataSet
    {
        /// <summary>
        /// Each class only sets its table name; rows are plain DataRow objects, read by column
        /// name.
        /// </summary>
        public class TableWorkOrdersDataTable : DataTable { public TableWorkOrdersDataTable() : base("TableWorkOrders") { } }
        public class TableOrganizationDataTable : DataTable { public TableOrganizationDataTable() : base("TableOrganization") { } }
        public class logTblDataTable : DataTable { public logTblDataTable() : base("logTbl") { } }
        public class TableCanceledWoDataTable : DataTable { public TableCanceledWoDataTable() : base("TableCanceledWo") { } }

        // Runs a query and loads its rows into the table; returns the number of rows, as a table adapter's Fill does.
        internal static int Fill(DataTable dataTable, string sql, params object[] nameValues)
        {
            // A fresh connection per call, closed when the using blocks end, so every Fill stands
            // alone.
            using (SqlConnection conn = new SqlConnection(g.AppConnectionString))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                // nameValues alternates a name, given without the @ the SQL uses, and its value,
                // e.g. ("CustomerId", 7, "ContractorId", 0); AddWithValue infers the SQL type from
                // the .NET value.
                for (int i = 0; i < nameValues.Length; i += 2) cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
                conn.Open();
                // Cleared first so a refill replaces the table's earlier rows rather than adding
                // to them.
                dataTable.Clear();
                using (SqlDataReader reader = cmd.ExecuteReader()) dataTable.Load(reader);
                // The count is of all rows in the table after loading, which, after the Clear, are
                // only those of this query.
                return dataTable.Rows.Count;
            }
        }

        /// <summary>
        /// Empty or null gives no clause; otherwise the fragment is joined into the SQL text as
        /// given, not as a parameter, e.g. Where("Quantity &gt; 0") gives " WHERE Quantity &gt; 0".
        /// </summary>
        internal static string Where(string where) { return string.IsNullOrEmpty(where) ? "" : " WHERE " + where; }
        internal static string OrderBy(string orderBy) { return string.IsNullOrEmpty(orderBy) ? "" : " ORDER BY " + orderBy; }
    }
}

namespace LANVOVEX.Reports.dsReportsLANVOVEXTableAdapters
{
    // Work orders with the name of the other organization (the contractor for a customer's report, the customer for a contractor's).
    public class TableWorkOrdersTableAdapter
    {
        /// <summary>
        /// Ends with FROM TableWorkOrder and a space, so a JOIN can be appended; each fragment
        /// below also ends in a space to keep keywords apart when joined.
        /// </summary>
        const string Columns = "SELECT TableWorkOrder.WorkOrderId, TableOrganizations.OrganizationName, TableWorkOrder.CustomerWorkOrderNumber, TableWorkOrder.ContractorWorkOrderNumber, " +
            "TableWorkOrder.CustomerCatalougeCode, TableWorkOrder.ContractorCatalogueCode, TableWorkOrder.ProductDescription, TableWorkOrder.Quantity, TableWorkOrder.SendDate, " +
            "TableWorkOrder.RequestedDelivaryDate, TableWorkOrder.PlannedDelivaryDate, TableWorkOrder.ActualDelivaryDate FROM TableWorkOrder ";
        /// <summary>
        /// Joining on ContractorId names the contractor; ForContractor joins on CustomerId to name
        /// the customer.
        /// </summary>
        const string ForCustomer = Columns + "JOIN TableOrganizations ON TableOrganizations.OrganizationId = TableWorkOrder.ContractorId ";
        const string ForContractor = Columns + "JOIN TableOrganizations ON TableOrganizations.OrganizationId = TableWorkOrder.CustomerId ";
        // The pair: the customer, and the contractor or 0 for all (FillInventoryByOrgIdContractor: the customer or 0, and the contractor).
        const string CustomerPair = "WHERE TableWorkOrder.CustomerId = @CustomerId AND (TableWorkOrder.ContractorId = @ContractorId OR @ContractorId = 0) ";
        const string ContractorPair = "WHERE (TableWorkOrder.CustomerId = @CustomerId OR @CustomerId = 0) AND TableWorkOrder.ContractorId = @ContractorId ";
        // Inventory: open work orders; late: the due date (planned when @PlannedDelivery = '1', else requested) is past.
        const string Open = "AND TableWorkOrder.ActualDelivaryDate IS NULL AND TableWorkOrder.Quantity > 0 ";
        const string Due = "(CASE WHEN @PlannedDelivery = '1' THEN TableWorkOrder.PlannedDelivaryDate ELSE TableWorkOrder.RequestedDelivaryDate END)";
        /// <summary>
        /// OpenLate and Late both end in ORDER BY, so each must come last in a query.
        /// </summary>
        const string OpenLate = Open + "AND " + Due + " < CURDATE() ORDER BY OrganizationName, " + Due;
        // Late: delivered (not cancelled) after the requested delivery date.
        const string Late = "AND TableWorkOrder.ActualDelivaryDate < '2099-01-01' AND CAST(TableWorkOrder.ActualDelivaryDate AS DATE) > CAST(TableWorkOrder.RequestedDelivaryDate AS DATE) " +
            "ORDER BY OrganizationName, TableWorkOrder.ActualDelivaryDate";

        /// <summary>
        /// E.g. CustomerId 7, ContractorId 0: every open work order of customer 7 with any
        /// contractor, by contractor name, then requested date.
        /// </summary>
        public int FillInventoryByOrgIdCustomer(dsReportsLANVOVEX.TableWorkOrdersDataTable dataTable, int CustomerId, int ContractorId)
        {
            return dsReportsLANVOVEX.Fill(dataTable, ForCustomer + CustomerPair + Open + "ORDER BY OrganizationName, TableWorkOrder.RequestedDelivaryDate", "CustomerId", CustomerId, "ContractorId", ContractorId);
        }

        /// <summary>
        /// E.g. CustomerId 0, ContractorId 4: open work orders of contractor 4 for all its
        /// customers, named by customer.
        /// </summary>
        public int FillInventoryByOrgIdContractor(dsReportsLANVOVEX.TableWorkOrdersDataTable dataTable, int CustomerId, int ContractorId)
        {
            return dsReportsLANVOVEX.Fill(dataTable, ForContractor + ContractorPair + Open + "ORDER BY OrganizationName, TableWorkOrder.RequestedDelivaryDate", "CustomerId", CustomerId, "ContractorId", ContractorId);
        }

        /// <summary>
        /// PlannedDelivery "1" measures lateness against the planned date, anything else against
        /// the requested date.
        /// </summary>
        public int FillOpenLateWOCustomers(dsReportsLANVOVEX.TableWorkOrdersDataTable dataTable, int CustomerId, int ContractorId, string PlannedDelivery)
        {
            return dsReportsLANVOVEX.Fill(dataTable, ForCustomer + CustomerPair + OpenLate, "CustomerId", CustomerId, "ContractorId", ContractorId, "PlannedDelivery", PlannedDelivery);
        }

        public int FillOpenLateWOContractor(dsReportsLANVOVEX.TableWorkOrdersDataTable dataTable, int CustomerId, int ContractorId, string PlannedDelivery)
        {
            return dsReportsLANVOVEX.Fill(dataTable, ForContractor + ContractorPair + OpenLate, "CustomerId", CustomerId, "ContractorId", ContractorId, "PlannedDelivery", PlannedDelivery);
        }

        /// <summary>
        /// Late compares dates only, so a delivery later on the requested day is not late; the 2099
        /// bound leaves cancelled orders out.
        /// </summary>
        public int FillLateWOCustomer(dsReportsLANVOVEX.TableWorkOrdersDataTable dataTable, int CustomerId, int ContractorId)
        {
            return dsReportsLANVOVEX.Fill(dataTable, ForCustomer + CustomerPair + Late, "CustomerId", CustomerId, "ContractorId", ContractorId);
        }

        public int FillLateWOContractor(dsReportsLANVOVEX.TableWorkOrdersDataTable dataTable, int CustomerId, int ContractorId)
        {
            return dsReportsLANVOVEX.Fill(dataTable, ForContractor + ContractorPair + Late, "CustomerId", CustomerId, "ContractorId", ContractorId);
        }

        public int FillByWhere(dsReportsLANVOVEX.TableWorkOrdersDataTable dataTable, string where, string orderBy, bool isClient)
        {
            return dsReportsLANVOVEX.Fill(dataTable, (isClient ? ForCustomer : ForContractor) + dsReportsLANVOVEX.Where(where) + dsReportsLANVOVEX.OrderBy(orderBy));
        }
    }

    // The related organizations of a customer (its contractors) or of a contractor (its customers), one or all (0).
    public class TableOrganizationTableAdapter
    {
        /// <summary>
        /// Ends in JOIN TableOrganizations; each method's ON clause decides whether the contractor
        /// or the customer side of the relation is returned.
        /// </summary>
        const string Columns = "SELECT TableOrganizations.OrganizationId, TableOrganizations.OrganizationName, TableOrganizations.ContactPerson, TableOrganizations.ContactPersonPhone, " +
            "TableOrganizations.ContactPersonEmail, TableOrganizations.Address, TableOrganizations.WebSite, TableOrganizationRelations.CustomerCode, TableOrganizationRelations.ContarctorCode " +
            "FROM TableOrganizationRelations JOIN TableOrganizations ";

        /// <summary>
        /// E.g. CustomerId 7, ContractorId 0: all contractors related to customer 7, with the
        /// relation's codes.
        /// </summary>
        public int FillContractorsDetailsForClient(dsReportsLANVOVEX.TableOrganizationDataTable dataTable, int CustomerId, int ContractorId)
        {
            return dsReportsLANVOVEX.Fill(dataTable, Columns + "ON TableOrganizations.OrganizationId = TableOrganizationRelations.ContractorId " +
                "WHERE TableOrganizationRelations.CustomerId = @CustomerId AND (TableOrganizationRelations.ContractorId = @ContractorId OR @ContractorId = 0) ORDER BY OrganizationName",
                "CustomerId", CustomerId, "ContractorId", ContractorId);
        }

        /// <summary>
        /// Mirror of the method above: ContractorId is required and CustomerId 0 returns all its
        /// customers.
        /// </summary>
        public int FillCustomersDetailsForContractor(dsReportsLANVOVEX.TableOrganizationDataTable dataTable, int CustomerId, int ContractorId)
        {
            return dsReportsLANVOVEX.Fill(dataTable, Columns + "ON TableOrganizations.OrganizationId = TableOrganizationRelations.CustomerId " +
                "WHERE TableOrganizationRelations.ContractorId = @ContractorId AND (TableOrganizationRelations.CustomerId = @CustomerId OR @CustomerId = 0) ORDER BY OrganizationName",
                "CustomerId", CustomerId, "ContractorId", ContractorId);
        }
    }

    public class logTblTableAdapter
    {
        /// <summary>
        /// With an empty where every row of logTbl is read.
        /// </summary>
        public int FillByWhere(dsReportsLANVOVEX.logTblDataTable dataTable, string where, string orderBy)
        {
            return dsReportsLANVOVEX.Fill(dataTable, "SELECT Idx, Message, isError, timeReceived FROM logTbl" + dsReportsLANVOVEX.Where(where) + dsReportsLANVOVEX.OrderBy(orderBy));
        }
    }

    // Cancelled work orders (actual delivery date set to 01/01/2099 or later) of a customer or of a contractor.
    public class TableCanceledWoTableAdapter
    {
        const string Columns = "SELECT TableWorkOrder.WorkOrderId, TableOrganizations.OrganizationName, TableWorkOrder.CustomerWorkOrderNumber, TableWorkOrder.ContractorWorkOrderNumber, " +
            "TableWorkOrder.ProductDescription, TableWorkOrder.Quantity, TableWorkOrder.SendDate, TableWorkOrder.RequestedDelivaryDate, TableWorkOrder.UpdateDate FROM TableWorkOrder ";
        /// <summary>
        /// Starts with a space because the WHERE before it ends without one; &gt;= 2099-01-01 is
        /// the exact complement of Late's &lt; bound, so no order is both late and cancelled.
        /// </summary>
        const string Cancelled = " AND TableWorkOrder.ActualDelivaryDate >= '2099-01-01' ORDER BY OrganizationName, TableWorkOrder.RequestedDelivaryDate";

        /// <summary>
        /// Named by contractor, since the join is on ContractorId.
        /// </summary>
        public int FillCanceledWorkOrders(dsReportsLANVOVEX.TableCanceledWoDataTable dataTable, int CustomerId)
        {
            return dsReportsLANVOVEX.Fill(dataTable, Columns + "JOIN TableOrganizations ON TableOrganizations.OrganizationId = TableWorkOrder.ContractorId " +
                "WHERE TableWorkOrder.CustomerId = @CustomerId" + Cancelled, "CustomerId", CustomerId);
        }

        /// <summary>
        /// Named by customer, since the join is on CustomerId.
        /// </summary>
        public int FillCancelledWoContractor(dsReportsLANVOVEX.TableCanceledWoDataTable dataTable, int ContractorId)
        {
            return dsReportsLANVOVEX.Fill(dataTable, Columns + "JOIN TableOrganizations ON TableOrganizations.OrganizationId = TableWorkOrder.CustomerId " +
                "WHERE TableWorkOrder.ContractorId = @ContractorId" + Cancelled, "ContractorId", ContractorId);
        }
    }
}
