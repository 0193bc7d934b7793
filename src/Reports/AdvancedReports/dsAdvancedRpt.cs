/*
 * Defines report tables of a typed DataSet in code. The generic TypedTable base builds each
 * table's columns from name/type pairs and makes Rows give back the typed row class. Each concrete
 * table pairs with a row class whose properties read and write its columns by name. A new row
 * comes from NewXRow, which calls NewRow, which calls NewRowFromBuilder to build the row subclass;
 * AddXRow then attaches it. Row getters cast the stored value, so a DBNull in a DateTime, int or
 * decimal column throws, while string getters return null.
 */
using System;
using System.Data;

namespace LANVOVEX.Reports.AdvancedReports
{
    public partial class dsAdvancedRpt : DataSet
    {
        /// <summary>
        /// Base for each table below; TRow must be the row class that the subclass's
        /// NewRowFromBuilder creates, or the casts in the indexer and NewXRow fail.
        /// </summary>
        public abstract class TypedTable<TRow> : DataTable where TRow : DataRow
        {
            protected TypedTable(string name, params object[] columns) : base(name)
            {
                // columns alternates a string name and a Type, e.g. ("Tag", typeof(string),
                // "Rating", typeof(int)) adds two columns; an odd count makes columns[i + 1] throw
                // IndexOutOfRangeException.
                for (int i = 0; i < columns.Length; i += 2)
                    Columns.Add((string)columns[i], (Type)columns[i + 1]);
            }

            /// <summary>
            /// The cast holds because every row this table creates goes through NewRowFromBuilder;
            /// Rows[index] throws for an index outside 0..Rows.Count-1.
            /// </summary>
            public TRow this[int index] { get { return (TRow)Rows[index]; } }

            /// <summary>
            /// Tells DataTable which row class it holds, matching the class NewRowFromBuilder
            /// returns.
            /// </summary>
            protected override Type GetRowType() { return typeof(TRow); }
        }

        /// <summary>
        /// Per contractor and month: int ContractorId, string ContractorName, DateTime WoMonth and
        /// decimal SumOfQuantity.
        /// </summary>
        public class TableQuantityPerMonth2DataTable : TypedTable<TableQuantityPerMonth2Row>
        {
            public TableQuantityPerMonth2DataTable() : base("TableQuantityPerMonth2", "ContractorId", typeof(int), "ContractorName", typeof(string), "WoMonth", typeof(DateTime), "SumOfQuantity", typeof(decimal)) { }
            /// <summary>
            /// NewRow gives a detached row with this table's schema; it stays out of Rows until
            /// AddTableQuantityPerMonth2Row is called.
            /// </summary>
            public TableQuantityPerMonth2Row NewTableQuantityPerMonth2Row() { return (TableQuantityPerMonth2Row)NewRow(); }
            public void AddTableQuantityPerMonth2Row(TableQuantityPerMonth2Row row) { Rows.Add(row); }
            /// <summary>
            /// Without this override NewRow would build a plain DataRow and the cast in
            /// NewTableQuantityPerMonth2Row would throw.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TableQuantityPerMonth2Row(builder); }
        }

        public class TableQuantityPerMonth2Row : DataRow
        {
            /// <summary>
            /// Internal, so rows are built only through the table's NewRow.
            /// </summary>
            internal TableQuantityPerMonth2Row(DataRowBuilder builder) : base(builder) { }
            public int ContractorId { get { return (int)this["ContractorId"]; } set { this["ContractorId"] = value; } }
            /// <summary>
            /// as string turns a DBNull into null instead of throwing.
            /// </summary>
            public string ContractorName { get { return this["ContractorName"] as string; } set { this["ContractorName"] = value; } }
            public DateTime WoMonth { get { return (DateTime)this["WoMonth"]; } set { this["WoMonth"] = value; } }
            public decimal SumOfQuantity { get { return (decimal)this["SumOfQuantity"]; } set { this["SumOfQuantity"] = value; } }
        }

        /// <summary>
        /// Per delivery date: DateTime DeliveredDate with decimal QuantityBase and QuantityAdded.
        /// </summary>
        public class TableDeliveredQuantities2DataTable : TypedTable<TableDeliveredQuantities2Row>
        {
            /// <summary>
            /// Three columns, from three name/type pairs.
            /// </summary>
            public TableDeliveredQuantities2DataTable() : base("TableDeliveredQuantities2", "DeliveredDate", typeof(DateTime), "QuantityBase", typeof(decimal), "QuantityAdded", typeof(decimal)) { }
            public TableDeliveredQuantities2Row NewTableDeliveredQuantities2Row() { return (TableDeliveredQuantities2Row)NewRow(); }
            public void AddTableDeliveredQuantities2Row(TableDeliveredQuantities2Row row) { Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TableDeliveredQuantities2Row(builder); }
        }

        public class TableDeliveredQuantities2Row : DataRow
        {
            internal TableDeliveredQuantities2Row(DataRowBuilder builder) : base(builder) { }
            public DateTime DeliveredDate { get { return (DateTime)this["DeliveredDate"]; } set { this["DeliveredDate"] = value; } }
            public decimal QuantityBase { get { return (decimal)this["QuantityBase"]; } set { this["QuantityBase"] = value; } }
            public decimal QuantityAdded { get { return (decimal)this["QuantityAdded"]; } set { this["QuantityAdded"] = value; } }
        }

        /// <summary>
        /// Tag text with an int Rating.
        /// </summary>
        public class TableSearchTagRatingDataTable : TypedTable<TableSearchTagRatingRow>
        {
            public TableSearchTagRatingDataTable() : base("TableSearchTagRating", "Tag", typeof(string), "Rating", typeof(int)) { }
            public TableSearchTagRatingRow NewTableSearchTagRatingRow() { return (TableSearchTagRatingRow)NewRow(); }
            public void AddTableSearchTagRatingRow(TableSearchTagRatingRow row) { Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new TableSearchTagRatingRow(builder); }
        }

        public class TableSearchTagRatingRow : DataRow
        {
            internal TableSearchTagRatingRow(DataRowBuilder builder) : base(builder) { }
            public string Tag { get { return this["Tag"] as string; } set { this["Tag"] = value; } }
            public int Rating { get { return (int)this["Rating"]; } set { this["Rating"] = value; } }
        }

        /// <summary>
        /// One row per work order, eleven columns: five strings, four DateTime dates and decimal
        /// Quantity and Value.
        /// </summary>
        public class InventoryBalanceDetailsDataTable : TypedTable<InventoryBalanceDetailsRow>
        {
            /// <summary>
            /// The pairs must stay in name, type order; the column order here is the order the row
            /// properties do not depend on, since they read by name.
            /// </summary>
            public InventoryBalanceDetailsDataTable() : base("InventoryBalanceDetails", "WorkOrderNumber", typeof(string), "OrganizationName", typeof(string),
                "ContractorCatalogCode", typeof(string), "CustomerCatalogCode", typeof(string), "Description", typeof(string), "SendDate", typeof(DateTime),
                "RequestedDeliveryDate", typeof(DateTime), "PlannedDeliveryDate", typeof(DateTime), "ActualDeliveryDate", typeof(DateTime), "Quantity", typeof(decimal), "Value", typeof(decimal)) { }
            public InventoryBalanceDetailsRow NewInventoryBalanceDetailsRow() { return (InventoryBalanceDetailsRow)NewRow(); }
            public void AddInventoryBalanceDetailsRow(InventoryBalanceDetailsRow row) { Rows.Add(row); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new InventoryBalanceDetailsRow(builder); }
        }

        public class InventoryBalanceDetailsRow : DataRow
        {
            internal InventoryBalanceDetailsRow(DataRowBuilder builder) : base(builder) { }
            public string WorkOrderNumber { get { return this["WorkOrderNumber"] as string; } set { this["WorkOrderNumber"] = value; } }
            public string OrganizationName { get { return this["OrganizationName"] as string; } set { this["OrganizationName"] = value; } }
            public string ContractorCatalogCode { get { return this["ContractorCatalogCode"] as string; } set { this["ContractorCatalogCode"] = value; } }
            public string CustomerCatalogCode { get { return this["CustomerCatalogCode"] as string; } set { this["CustomerCatalogCode"] = value; } }
            public string Description { get { return this["Description"] as string; } set { this["Description"] = value; } }
            /// <summary>
            /// Throws InvalidCastException when the column holds DBNull; check
            /// row.IsNull("SendDate") before reading.
            /// </summary>
            public DateTime SendDate { get { return (DateTime)this["SendDate"]; } set { this["SendDate"] = value; } }
            public DateTime RequestedDeliveryDate { get { return (DateTime)this["RequestedDeliveryDate"]; } set { this["RequestedDeliveryDate"] = value; } }
            public DateTime PlannedDeliveryDate { get { return (DateTime)this["PlannedDeliveryDate"]; } set { this["PlannedDeliveryDate"] = value; } }
            public DateTime ActualDeliveryDate { get { return (DateTime)this["ActualDeliveryDate"]; } set { this["ActualDeliveryDate"] = value; } }
            public decimal Quantity { get { return (decimal)this["Quantity"]; } set { this["Quantity"] = value; } }
            public decimal Value { get { return (decimal)this["Value"]; } set { this["Value"] = value; } }
            /// <summary>
            /// The four date columns are the only ones with a Set...Null helper; DBNull marks a
            /// date that is not known.
            /// </summary>
            public void SetSendDateNull() { this["SendDate"] = DBNull.Value; }
            public void SetRequestedDeliveryDateNull() { this["RequestedDeliveryDate"] = DBNull.Value; }
            public void SetPlannedDeliveryDateNull() { this["PlannedDeliveryDate"] = DBNull.Value; }
            public void SetActualDeliveryDateNull() { this["ActualDeliveryDate"] = DBNull.Value; }
        }
    }
}
