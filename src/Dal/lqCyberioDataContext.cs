#pragma warning disable 1591

namespace LANVOVEX.Dal
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Reflection;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="Lanvovex")]
	public partial class lqCyberioDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Built from the mapping attributes on the context and entity classes, and static so that
		/// every instance made through the first three constructors shares one model. That way the
		/// attributes are read once rather than per context. The last two constructors ignore this
		/// field, because their own mappingSource parameter has the same name and hides it.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		/// <summary>
		/// Partial hook with no body here. If no other part of the class implements it, the C#
		/// compiler removes the declaration and every call to it, so the constructors cost nothing
		/// extra. An implementation runs at the end of each constructor, after the base DataContext
		/// is fully set up, so it can already use the connection and the tables.
		/// </summary>
		partial void OnCreated();
		
		/// <summary>
		/// The parameterless form looks up the connection string stored under
		/// "LANVOVEXConnectionString" in the application configuration and opens a new
		/// SqlConnection with it. If that entry is absent, the indexer returns null, and reading
		/// ConnectionString throws before the base constructor ever runs.
		/// </summary>
		public lqCyberioDataContext() : 
				base(new System.Data.SqlClient.SqlConnection(global::System.Configuration.ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString), mappingSource)
		{
			// Every constructor ends with this call, so the hook runs exactly once per new context
			// whichever overload is used.
			OnCreated();
		}
		
		/// <summary>
		/// The string is a full SQL Server connection string passed straight to SqlConnection, not
		/// a configuration key like the one the parameterless constructor uses. The shared static
		/// mapping source is still applied.
		/// </summary>
		public lqCyberioDataContext(string connection) : 
				base(new System.Data.SqlClient.SqlConnection(connection), mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// Takes a connection that already exists, so a caller can share one connection, and any
		/// transaction on it, with other data access code. Any IDbConnection is accepted, not only
		/// a SqlConnection.
		/// </summary>
		public lqCyberioDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// Same as the string overload, but LINQ to SQL uses the given mapping source in place of
		/// the shared attribute-based one. This allows, for example, an XML mapping.
		/// </summary>
		public lqCyberioDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(new System.Data.SqlClient.SqlConnection(connection), mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// The most general form: the caller supplies both the connection and the mapping source,
		/// and nothing is read from configuration.
		/// </summary>
		public lqCyberioDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// Each table property calls GetTable for its entity type. The result is a queryable table
		/// bound to this context: queries built on it run only when enumerated, and inserts or
		/// deletes staged on it go to the database only on SubmitChanges. GetTable throws if the
		/// type is not part of the context's mapping model.
		/// </summary>
		public System.Data.Linq.Table<Dict> Dicts
		{
			get
			{
				return this.GetTable<Dict>();
			}
		}
		
		/// <summary>
		/// Same pattern as Dicts. Only the entity type differs, and so the table it maps to.
		/// </summary>
		public System.Data.Linq.Table<logTbl> logTbls
		{
			get
			{
				return this.GetTable<logTbl>();
			}
		}
		
		public System.Data.Linq.Table<Lookup_CsvField> Lookup_CsvFields
		{
			get
			{
				return this.GetTable<Lookup_CsvField>();
			}
		}
		
		public System.Data.Linq.Table<LookupClassification> LookupClassifications
		{
			get
			{
				return this.GetTable<LookupClassification>();
			}
		}
		
		public System.Data.Linq.Table<LookupDataOwner> LookupDataOwners
		{
			get
			{
				return this.GetTable<LookupDataOwner>();
			}
		}
		
		public System.Data.Linq.Table<LookupPaymentType> LookupPaymentTypes
		{
			get
			{
				return this.GetTable<LookupPaymentType>();
			}
		}
		
		public System.Data.Linq.Table<Table_Attachment> Table_Attachments
		{
			get
			{
				return this.GetTable<Table_Attachment>();
			}
		}
		
		public System.Data.Linq.Table<TableCsvTemplate> TableCsvTemplates
		{
			get
			{
				return this.GetTable<TableCsvTemplate>();
			}
		}
		
		public System.Data.Linq.Table<TableMailTemplate> TableMailTemplates
		{
			get
			{
				return this.GetTable<TableMailTemplate>();
			}
		}
		
		public System.Data.Linq.Table<TableMessagesRelation> TableMessagesRelations
		{
			get
			{
				return this.GetTable<TableMessagesRelation>();
			}
		}
		
		public System.Data.Linq.Table<TableOrganizationClassification> TableOrganizationClassifications
		{
			get
			{
				return this.GetTable<TableOrganizationClassification>();
			}
		}
		
		public System.Data.Linq.Table<TableOrganization> TableOrganizations
		{
			get
			{
				return this.GetTable<TableOrganization>();
			}
		}
		
		public System.Data.Linq.Table<TableOrganizationRelation> TableOrganizationRelations
		{
			get
			{
				return this.GetTable<TableOrganizationRelation>();
			}
		}
		
		public System.Data.Linq.Table<TableUser> TableUsers
		{
			get
			{
				return this.GetTable<TableUser>();
			}
		}
		
		public System.Data.Linq.Table<TableMessage> TableMessages
		{
			get
			{
				return this.GetTable<TableMessage>();
			}
		}
		
		public System.Data.Linq.Table<Lookup_Encoding> Lookup_Encodings
		{
			get
			{
				return this.GetTable<Lookup_Encoding>();
			}
		}
		
		public System.Data.Linq.Table<TableCsvTemplateForUser> TableCsvTemplateForUsers
		{
			get
			{
				return this.GetTable<TableCsvTemplateForUser>();
			}
		}
		
		public System.Data.Linq.Table<TableWorkOrder> TableWorkOrders
		{
			get
			{
				return this.GetTable<TableWorkOrder>();
			}
		}
		
		/// <summary>
		/// Writes staged on this table do not go through generated SQL. SubmitChanges hands each
		/// added, changed or removed WorkOrdersView row to InsertWorkOrdersView,
		/// UpdateWorkOrdersView or DeleteWorkOrdersView below, which call the matching stored
		/// procedures.
		/// </summary>
		public System.Data.Linq.Table<WorkOrdersView> WorkOrdersViews
		{
			get
			{
				return this.GetTable<WorkOrdersView>();
			}
		}
		
		public System.Data.Linq.Table<TableUploadsLog> TableUploadsLogs
		{
			get
			{
				return this.GetTable<TableUploadsLog>();
			}
		}
		
		public System.Data.Linq.Table<TableUserLogin> TableUserLogins
		{
			get
			{
				return this.GetTable<TableUserLogin>();
			}
		}
		
		public System.Data.Linq.Table<TableUserWorkOrderMarking> TableUserWorkOrderMarkings
		{
			get
			{
				return this.GetTable<TableUserWorkOrderMarking>();
			}
		}
		
		/// <summary>
		/// LINQ to SQL finds this method by its name pattern (Insert followed by the entity type
		/// name, taking that entity) and calls it once for every new WorkOrdersView row during
		/// SubmitChanges. It is private because only the framework calls it.
		/// </summary>
		private void InsertWorkOrdersView(WorkOrdersView obj)
		{
			// WorkOrderId is wrapped in a Nullable because the procedure parameter is int?, while
			// every other value is passed as the entity holds it. The 38 arguments must stay in
			// the same order as the wrapper's parameters; swapping two of the same type would
			// compile but write the wrong columns. The procedure's int result is discarded, and
			// nothing is copied back into obj, so values set by the procedure are not seen on the
			// entity here.
			this.InsertWorkOrderView(new System.Nullable<int>(obj.WorkOrderId), obj.SplitId, obj.CustomerId, obj.ContractorId, obj.CustomerWorkOrderNumber, obj.ContractorWorkOrderNumber, obj.ContractorLotNumber, obj.SendDate, obj.RequestedDelivaryDate, obj.PlannedDelivaryDate, obj.ActualDelivaryDate, obj.CustomerPriority, obj.Quantity, obj.CustomerCatalougeCode, obj.ProductDescription, obj.TextFieldA, obj.TextFieldB, obj.Remarks, obj.OrderNumber, obj.UpdateDate, obj.DateCreated, obj.UpdateBy, obj.TotalSum, obj.ContractorCatalogueCode, obj.DateFieldA, obj.DateFieldB, obj.originalWoForDist, obj.originalQuantity, obj.OriginalPlannedDeliveryDate, obj.OriginalRequestedDeliveryDate, obj.CustomerOrderNumber, obj.ContractorOrganizationName, obj.CustomerOrganizationName, obj.TextFieldC, obj.Project, obj.originalActualDeliveryDate, obj.disqualifyDate, obj.originalWOForDisqualify);
		}
		
		/// <summary>
		/// Called by SubmitChanges for each modified WorkOrdersView row. The full current row goes
		/// to the procedure, not only the changed columns, so the procedure decides which columns
		/// to write.
		/// </summary>
		private void UpdateWorkOrdersView(WorkOrdersView obj)
		{
			// The argument list is identical to the insert and delete calls. A new column added to
			// the entity must be added to all three calls, and to the three wrapper signatures, in
			// the same position.
			this.UpdateWorkOrderView(new System.Nullable<int>(obj.WorkOrderId), obj.SplitId, obj.CustomerId, obj.ContractorId, obj.CustomerWorkOrderNumber, obj.ContractorWorkOrderNumber, obj.ContractorLotNumber, obj.SendDate, obj.RequestedDelivaryDate, obj.PlannedDelivaryDate, obj.ActualDelivaryDate, obj.CustomerPriority, obj.Quantity, obj.CustomerCatalougeCode, obj.ProductDescription, obj.TextFieldA, obj.TextFieldB, obj.Remarks, obj.OrderNumber, obj.UpdateDate, obj.DateCreated, obj.UpdateBy, obj.TotalSum, obj.ContractorCatalogueCode, obj.DateFieldA, obj.DateFieldB, obj.originalWoForDist, obj.originalQuantity, obj.OriginalPlannedDeliveryDate, obj.OriginalRequestedDeliveryDate, obj.CustomerOrderNumber, obj.ContractorOrganizationName, obj.CustomerOrganizationName, obj.TextFieldC, obj.Project, obj.originalActualDeliveryDate, obj.disqualifyDate, obj.originalWOForDisqualify);
		}
		
		/// <summary>
		/// Called by SubmitChanges for each WorkOrdersView row removed from the table. The
		/// procedure receives every column value of the row, not just its identifying ids.
		/// </summary>
		private void DeleteWorkOrdersView(WorkOrdersView obj)
		{
			// As with the insert and update paths, the procedure's int return value is dropped
			// here. A caller that needs it must call DeleteWorkOrderView directly.
			this.DeleteWorkOrderView(new System.Nullable<int>(obj.WorkOrderId), obj.SplitId, obj.CustomerId, obj.ContractorId, obj.CustomerWorkOrderNumber, obj.ContractorWorkOrderNumber, obj.ContractorLotNumber, obj.SendDate, obj.RequestedDelivaryDate, obj.PlannedDelivaryDate, obj.ActualDelivaryDate, obj.CustomerPriority, obj.Quantity, obj.CustomerCatalougeCode, obj.ProductDescription, obj.TextFieldA, obj.TextFieldB, obj.Remarks, obj.OrderNumber, obj.UpdateDate, obj.DateCreated, obj.UpdateBy, obj.TotalSum, obj.ContractorCatalogueCode, obj.DateFieldA, obj.DateFieldB, obj.originalWoForDist, obj.originalQuantity, obj.OriginalPlannedDeliveryDate, obj.OriginalRequestedDeliveryDate, obj.CustomerOrderNumber, obj.ContractorOrganizationName, obj.CustomerOrganizationName, obj.TextFieldC, obj.Project, obj.originalActualDeliveryDate, obj.disqualifyDate, obj.originalWOForDisqualify);
		}
		
		/// <summary>
		/// Maps this method to the stored procedure dbo.DeleteWorkOrderView. The Name strings in
		/// the ParameterAttributes are the parameter names sent to SQL Server, so they must match
		/// the procedure's declared names exactly, spelling included. The five parameters with no
		/// Name (originalWoForDist, originalQuantity, originalActualDeliveryDate, disqualifyDate,
		/// originalWOForDisqualify) fall back to their C# parameter names. The DbType strings fix
		/// the SQL types, for example NVarChar(50) against NVarChar(MAX).
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DeleteWorkOrderView")]
		public int DeleteWorkOrderView([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WorkOrderId", DbType="Int")] System.Nullable<int> workOrderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SplitId", DbType="Int")] System.Nullable<int> splitId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerId", DbType="Int")] System.Nullable<int> customerId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContractorId", DbType="Int")] System.Nullable<int> contractorId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerWorkOrderNumber", DbType="NVarChar(50)")] string customerWorkOrderNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContractorWorkOrderNumber", DbType="NVarChar(50)")] string contractorWorkOrderNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContractorLotNumber", DbType="NVarChar(50)")] string contractorLotNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SendDate", DbType="DateTime")] System.Nullable<System.DateTime> sendDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RequestedDelivaryDate", DbType="DateTime")] System.Nullable<System.DateTime> requestedDelivaryDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PlannedDelivaryDate", DbType="DateTime")] System.Nullable<System.DateTime> plannedDelivaryDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ActualDelivaryDate", DbType="DateTime")] System.Nullable<System.DateTime> actualDelivaryDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerPriority", DbType="Int")] System.Nullable<int> customerPriority, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Quantity", DbType="Decimal")] System.Nullable<decimal> quantity, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerCatalougeCode", DbType="NVarChar(50)")] string customerCatalougeCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductDescription", DbType="NVarChar(MAX)")] string productDescription, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TextFieldA", DbType="NVarChar(MAX)")] string textFieldA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TextFieldB", DbType="NVarChar(MAX)")] string textFieldB, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Remarks", DbType="NVarChar(MAX)")] string remarks, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNumber", DbType="NVarChar(50)")] string orderNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UpdateDate", DbType="DateTime")] System.Nullable<System.DateTime> updateDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DateCreated", DbType="DateTime")] System.Nullable<System.DateTime> dateCreated, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UpdateBy", DbType="Int")] System.Nullable<int> updateBy, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TotalSum", DbType="Float")] System.Nullable<double> totalSum, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContractorCatalogueCode", DbType="NVarChar(50)")] string contractorCatalogueCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DateFieldA", DbType="DateTime")] System.Nullable<System.DateTime> dateFieldA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DateFieldB", DbType="DateTime")] System.Nullable<System.DateTime> dateFieldB, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> originalWoForDist, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal")] System.Nullable<decimal> originalQuantity, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OriginalPlannedDeliveryDate", DbType="DateTime")] System.Nullable<System.DateTime> originalPlannedDeliveryDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OriginalRequestedDeliveryDate", DbType="DateTime")] System.Nullable<System.DateTime> originalRequestedDeliveryDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerOrderNumber", DbType="NVarChar(MAX)")] string customerOrderNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContractorOrganizationName", DbType="NVarChar(50)")] string contractorOrganizationName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerOrganizationName", DbType="NVarChar(50)")] string customerOrganizationName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TextFieldC", DbType="NVarChar(MAX)")] string textFieldC, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Project", DbType="NVarChar(50)")] string project, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> originalActualDeliveryDate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> disqualifyDate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> originalWOForDisqualify)
		{
			// ExecuteMethodCall reads the Function and Parameter attributes of the method passed
			// in, so passing GetCurrentMethod ties the command to this method's own mapping. The
			// values must follow the declared parameter order, because they are bound by position.
			// A null argument is sent as a database NULL.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), workOrderId, splitId, customerId, contractorId, customerWorkOrderNumber, contractorWorkOrderNumber, contractorLotNumber, sendDate, requestedDelivaryDate, plannedDelivaryDate, actualDelivaryDate, customerPriority, quantity, customerCatalougeCode, productDescription, textFieldA, textFieldB, remarks, orderNumber, updateDate, dateCreated, updateBy, totalSum, contractorCatalogueCode, dateFieldA, dateFieldB, originalWoForDist, originalQuantity, originalPlannedDeliveryDate, originalRequestedDeliveryDate, customerOrderNumber, contractorOrganizationName, customerOrganizationName, textFieldC, project, originalActualDeliveryDate, disqualifyDate, originalWOForDisqualify);
			// ReturnValue holds the procedure's RETURN status, an int that SQL Server sets to 0
			// when the procedure does not return a value explicitly. The cast unboxes it.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Maps this method to dbo.InsertWorkOrderView. Its parameters, their Name and DbType
		/// strings, and their order are identical to the delete wrapper, and InsertWorkOrdersView
		/// relies on that order.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.InsertWorkOrderView")]
		public int InsertWorkOrderView([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WorkOrderId", DbType="Int")] System.Nullable<int> workOrderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SplitId", DbType="Int")] System.Nullable<int> splitId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerId", DbType="Int")] System.Nullable<int> customerId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContractorId", DbType="Int")] System.Nullable<int> contractorId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerWorkOrderNumber", DbType="NVarChar(50)")] string customerWorkOrderNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContractorWorkOrderNumber", DbType="NVarChar(50)")] string contractorWorkOrderNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContractorLotNumber", DbType="NVarChar(50)")] string contractorLotNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SendDate", DbType="DateTime")] System.Nullable<System.DateTime> sendDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RequestedDelivaryDate", DbType="DateTime")] System.Nullable<System.DateTime> requestedDelivaryDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PlannedDelivaryDate", DbType="DateTime")] System.Nullable<System.DateTime> plannedDelivaryDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ActualDelivaryDate", DbType="DateTime")] System.Nullable<System.DateTime> actualDelivaryDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerPriority", DbType="Int")] System.Nullable<int> customerPriority, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Quantity", DbType="Decimal")] System.Nullable<decimal> quantity, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerCatalougeCode", DbType="NVarChar(50)")] string customerCatalougeCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductDescription", DbType="NVarChar(MAX)")] string productDescription, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TextFieldA", DbType="NVarChar(MAX)")] string textFieldA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TextFieldB", DbType="NVarChar(MAX)")] string textFieldB, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Remarks", DbType="NVarChar(MAX)")] string remarks, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNumber", DbType="NVarChar(50)")] string orderNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UpdateDate", DbType="DateTime")] System.Nullable<System.DateTime> updateDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DateCreated", DbType="DateTime")] System.Nullable<System.DateTime> dateCreated, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UpdateBy", DbType="Int")] System.Nullable<int> updateBy, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TotalSum", DbType="Float")] System.Nullable<double> totalSum, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContractorCatalogueCode", DbType="NVarChar(50)")] string contractorCatalogueCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DateFieldA", DbType="DateTime")] System.Nullable<System.DateTime> dateFieldA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DateFieldB", DbType="DateTime")] System.Nullable<System.DateTime> dateFieldB, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> originalWoForDist, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal")] System.Nullable<decimal> originalQuantity, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OriginalPlannedDeliveryDate", DbType="DateTime")] System.Nullable<System.DateTime> originalPlannedDeliveryDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OriginalRequestedDeliveryDate", DbType="DateTime")] System.Nullable<System.DateTime> originalRequestedDeliveryDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerOrderNumber", DbType="NVarChar(MAX)")] string customerOrderNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContractorOrganizationName", DbType="NVarChar(50)")] string contractorOrganizationName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerOrganizationName", DbType="NVarChar(50)")] string customerOrganizationName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TextFieldC", DbType="NVarChar(MAX)")] string textFieldC, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Project", DbType="NVarChar(50)")] string project, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> originalActualDeliveryDate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> disqualifyDate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> originalWOForDisqualify)
		{
			// Same binding as in the delete wrapper: the attributes of the current method define
			// the command, and the argument values are matched to parameters by position.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), workOrderId, splitId, customerId, contractorId, customerWorkOrderNumber, contractorWorkOrderNumber, contractorLotNumber, sendDate, requestedDelivaryDate, plannedDelivaryDate, actualDelivaryDate, customerPriority, quantity, customerCatalougeCode, productDescription, textFieldA, textFieldB, remarks, orderNumber, updateDate, dateCreated, updateBy, totalSum, contractorCatalogueCode, dateFieldA, dateFieldB, originalWoForDist, originalQuantity, originalPlannedDeliveryDate, originalRequestedDeliveryDate, customerOrderNumber, contractorOrganizationName, customerOrganizationName, textFieldC, project, originalActualDeliveryDate, disqualifyDate, originalWOForDisqualify);
			// Returns the procedure's status code. The private insert path ignores it, so it
			// reaches only direct callers of this method.
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// Maps this method to dbo.UpdateWorkOrderView, with the same 38 parameters in the same
		/// order as the insert and delete wrappers. This method can also be called directly,
		/// without going through SubmitChanges.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.UpdateWorkOrderView")]
		public int UpdateWorkOrderView([global::System.Data.Linq.Mapping.ParameterAttribute(Name="WorkOrderId", DbType="Int")] System.Nullable<int> workOrderId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SplitId", DbType="Int")] System.Nullable<int> splitId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerId", DbType="Int")] System.Nullable<int> customerId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContractorId", DbType="Int")] System.Nullable<int> contractorId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerWorkOrderNumber", DbType="NVarChar(50)")] string customerWorkOrderNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContractorWorkOrderNumber", DbType="NVarChar(50)")] string contractorWorkOrderNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContractorLotNumber", DbType="NVarChar(50)")] string contractorLotNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SendDate", DbType="DateTime")] System.Nullable<System.DateTime> sendDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RequestedDelivaryDate", DbType="DateTime")] System.Nullable<System.DateTime> requestedDelivaryDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="PlannedDelivaryDate", DbType="DateTime")] System.Nullable<System.DateTime> plannedDelivaryDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ActualDelivaryDate", DbType="DateTime")] System.Nullable<System.DateTime> actualDelivaryDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerPriority", DbType="Int")] System.Nullable<int> customerPriority, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Quantity", DbType="Decimal")] System.Nullable<decimal> quantity, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerCatalougeCode", DbType="NVarChar(50)")] string customerCatalougeCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ProductDescription", DbType="NVarChar(MAX)")] string productDescription, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TextFieldA", DbType="NVarChar(MAX)")] string textFieldA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TextFieldB", DbType="NVarChar(MAX)")] string textFieldB, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Remarks", DbType="NVarChar(MAX)")] string remarks, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OrderNumber", DbType="NVarChar(50)")] string orderNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UpdateDate", DbType="DateTime")] System.Nullable<System.DateTime> updateDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DateCreated", DbType="DateTime")] System.Nullable<System.DateTime> dateCreated, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="UpdateBy", DbType="Int")] System.Nullable<int> updateBy, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TotalSum", DbType="Float")] System.Nullable<double> totalSum, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContractorCatalogueCode", DbType="NVarChar(50)")] string contractorCatalogueCode, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DateFieldA", DbType="DateTime")] System.Nullable<System.DateTime> dateFieldA, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DateFieldB", DbType="DateTime")] System.Nullable<System.DateTime> dateFieldB, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> originalWoForDist, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Decimal")] System.Nullable<decimal> originalQuantity, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OriginalPlannedDeliveryDate", DbType="DateTime")] System.Nullable<System.DateTime> originalPlannedDeliveryDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OriginalRequestedDeliveryDate", DbType="DateTime")] System.Nullable<System.DateTime> originalRequestedDeliveryDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerOrderNumber", DbType="NVarChar(MAX)")] string customerOrderNumber, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContractorOrganizationName", DbType="NVarChar(50)")] string contractorOrganizationName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="CustomerOrganizationName", DbType="NVarChar(50)")] string customerOrganizationName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="TextFieldC", DbType="NVarChar(MAX)")] string textFieldC, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Project", DbType="NVarChar(50)")] string project, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> originalActualDeliveryDate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="DateTime")] System.Nullable<System.DateTime> disqualifyDate, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> originalWOForDisqualify)
		{
			// The command is built from this method's attributes, and the values are bound by
			// position, exactly as in the other two wrappers.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), workOrderId, splitId, customerId, contractorId, customerWorkOrderNumber, contractorWorkOrderNumber, contractorLotNumber, sendDate, requestedDelivaryDate, plannedDelivaryDate, actualDelivaryDate, customerPriority, quantity, customerCatalougeCode, productDescription, textFieldA, textFieldB, remarks, orderNumber, updateDate, dateCreated, updateBy, totalSum, contractorCatalogueCode, dateFieldA, dateFieldB, originalWoForDist, originalQuantity, originalPlannedDeliveryDate, originalRequestedDeliveryDate, customerOrderNumber, contractorOrganizationName, customerOrganizationName, textFieldC, project, originalActualDeliveryDate, disqualifyDate, originalWOForDisqualify);
			// Returns the procedure's RETURN status to a direct caller. When the call comes from
			// UpdateWorkOrdersView during SubmitChanges, the value is discarded.
			return ((int)(result.ReturnValue));
		}
	}
}
#pragma warning restore 1591
