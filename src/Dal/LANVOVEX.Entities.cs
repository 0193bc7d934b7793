#pragma warning disable 1591

namespace LANVOVEX.Dal
{
	using System.Collections.Generic;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Shared base for the entities. It holds the two change events and the one setter helper that
	/// every column property uses, so the events are raised the same way everywhere.
	/// </summary>
	public abstract class EntityBase : INotifyPropertyChanging, INotifyPropertyChanged
	{
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Passes an empty property name, so a listener learns only that this entity is about to
		/// change, not which member is changing.
		/// </summary>
		protected void SendPropertyChanging()
		{
			if (this.PropertyChanging != null) this.PropertyChanging(this, new PropertyChangingEventArgs(String.Empty));
		}

		protected void SendPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null) this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Compares with EqualityComparer&lt;T&gt;.Default and returns before any event when the
		/// values are equal. For strings this is an ordinal, case-sensitive comparison: setting
		/// "abc" over "abc" raises nothing, while setting "ABC" over "abc" raises both events. Two
		/// nulls on a nullable column also count as equal.
		/// </summary>
		protected void Set<T>(ref T field, T value, string propertyName)
		{
			if (EqualityComparer<T>.Default.Equals(field, value)) return;
			// Changing is raised while the field still holds its old value, so a listener that
			// copies the entity at this point sees the state from before the edit; Changed follows
			// only after the write.
			this.SendPropertyChanging();
			field = value;
			this.SendPropertyChanged(propertyName);
		}
	}

	[Table(Name="dbo.Dict")]
	public partial class Dict : EntityBase
	{
		/// <summary>
		/// Backing fields for the three Dict columns; the Column attributes below point at them
		/// through Storage.
		/// </summary>
		private string _DictTerm, _en, _he;
		/// <summary>
		/// DictTerm is the primary key and is mapped as not nullable, so each term has exactly one
		/// row, and that row's other columns hold its text.
		/// </summary>
		[Column(Storage="_DictTerm", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string DictTerm { get { return _DictTerm; } set { Set(ref _DictTerm, value, "DictTerm"); } }
		/// <summary>
		/// en and he are nullable NVarChar(MAX) columns, so a term can lack either text.
		/// </summary>
		[Column(Storage="_en", DbType="NVarChar(MAX)")]
		public string en { get { return _en; } set { Set(ref _en, value, "en"); } }
		[Column(Storage="_he", DbType="NVarChar(MAX)")]
		public string he { get { return _he; } set { Set(ref _he, value, "he"); } }
	}

	[Table(Name="dbo.logTbl")]
	public partial class logTbl : EntityBase
	{
		private int _Idx;
		private string _Message;
		private bool? _isError;
		private DateTime? _timeReceived;
		/// <summary>
		/// Idx is a primary key that the database does not generate, so the caller must set a
		/// unique value before inserting. Left unset, it is sent as 0, and a second row with 0
		/// collides with the first.
		/// </summary>
		[Column(Storage="_Idx", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Idx { get { return _Idx; } set { Set(ref _Idx, value, "Idx"); } }
		[Column(Storage="_Message", DbType="NVarChar(MAX)")]
		public string Message { get { return _Message; } set { Set(ref _Message, value, "Message"); } }
		[Column(Storage="_isError", DbType="Bit")]
		public bool? isError { get { return _isError; } set { Set(ref _isError, value, "isError"); } }
		[Column(Storage="_timeReceived", DbType="DateTime")]
		public DateTime? timeReceived { get { return _timeReceived; } set { Set(ref _timeReceived, value, "timeReceived"); } }
	}

	[Table(Name="dbo.Lookup_CsvFields")]
	public partial class Lookup_CsvField : EntityBase
	{
		private int _Idx;
		private string _CsvField_Name;
		private bool? _Required;
		/// <summary>
		/// The EntitySet is created inline, so the collection exists from construction on and never
		/// needs a null check before use.
		/// </summary>
		private EntitySet<TableCsvTemplateForUser> _TableCsvTemplateForUsers = new EntitySet<TableCsvTemplateForUser>();
		[Column(Storage="_Idx", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Idx { get { return _Idx; } set { Set(ref _Idx, value, "Idx"); } }
		[Column(Storage="_CsvField_Name", DbType="NVarChar(50)")]
		public string CsvField_Name { get { return _CsvField_Name; } set { Set(ref _CsvField_Name, value, "CsvField_Name"); } }
		[Column(Storage="_Required", DbType="Bit")]
		public bool? Required { get { return _Required; } set { Set(ref _Required, value, "Required"); } }
		/// <summary>
		/// Loads the TableCsvTemplateForUser rows whose CsvTemplate_FieldId equals this field's
		/// Idx. The setter calls Assign, which replaces the contents of the existing set instead of
		/// swapping in the caller's instance.
		/// </summary>
		[Association(Name="Lookup_CsvField_TableCsvTemplateForUser", Storage="_TableCsvTemplateForUsers", ThisKey="Idx", OtherKey="CsvTemplate_FieldId")]
		public EntitySet<TableCsvTemplateForUser> TableCsvTemplateForUsers { get { return _TableCsvTemplateForUsers; } set { _TableCsvTemplateForUsers.Assign(value); } }
	}

	[Table(Name="dbo.Lookup_Encodings")]
	public partial class Lookup_Encoding : EntityBase
	{
		private int _Idx;
		private string _Encoding_Name;
		/// <summary>
		/// Like the other lookup tables here, the key is not database-generated, so inserts must
		/// supply their own id.
		/// </summary>
		[Column(Storage="_Idx", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Idx { get { return _Idx; } set { Set(ref _Idx, value, "Idx"); } }
		[Column(Storage="_Encoding_Name", DbType="NVarChar(50)")]
		public string Encoding_Name { get { return _Encoding_Name; } set { Set(ref _Encoding_Name, value, "Encoding_Name"); } }
	}

	[Table(Name="dbo.LookupClassifications")]
	public partial class LookupClassification : EntityBase
	{
		private int _ClassificationId;
		private string _ClassificationDescription;
		[Column(Storage="_ClassificationId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ClassificationId { get { return _ClassificationId; } set { Set(ref _ClassificationId, value, "ClassificationId"); } }
		[Column(Storage="_ClassificationDescription", DbType="NVarChar(50)")]
		public string ClassificationDescription { get { return _ClassificationDescription; } set { Set(ref _ClassificationDescription, value, "ClassificationDescription"); } }
	}

	[Table(Name="dbo.LookupDataOwners")]
	public partial class LookupDataOwner : EntityBase
	{
		private int _DataOwnerId;
		private string _DataOwnerDescription;
		[Column(Storage="_DataOwnerId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int DataOwnerId { get { return _DataOwnerId; } set { Set(ref _DataOwnerId, value, "DataOwnerId"); } }
		[Column(Storage="_DataOwnerDescription", DbType="NVarChar(50)")]
		public string DataOwnerDescription { get { return _DataOwnerDescription; } set { Set(ref _DataOwnerDescription, value, "DataOwnerDescription"); } }
	}

	[Table(Name="dbo.LookupPaymentTypes")]
	public partial class LookupPaymentType : EntityBase
	{
		private int _PaymentTypeId;
		private string _PaymentTypeDescription;
		[Column(Storage="_PaymentTypeId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int PaymentTypeId { get { return _PaymentTypeId; } set { Set(ref _PaymentTypeId, value, "PaymentTypeId"); } }
		[Column(Storage="_PaymentTypeDescription", DbType="NVarChar(50)")]
		public string PaymentTypeDescription { get { return _PaymentTypeDescription; } set { Set(ref _PaymentTypeDescription, value, "PaymentTypeDescription"); } }
	}

	[Table(Name="dbo.Table_Attachments")]
	public partial class Table_Attachment : EntityBase
	{
		private int _ID;
		private EntityRef<TableWorkOrder> _TableWorkOrder;
		[Column(Storage="_ID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ID { get { return _ID; } set { Set(ref _ID, value, "ID"); } }
		/// <summary>
		/// ThisKey is ID, this row's own primary key, which is matched against
		/// TableWorkOrder.WorkOrderId; an attachment row therefore shares its key value with the
		/// work order it belongs to.
		/// </summary>
		[Association(Name="TableWorkOrder_Table_Attachment", Storage="_TableWorkOrder", ThisKey="ID", OtherKey="WorkOrderId", IsForeignKey=true)]
		public TableWorkOrder TableWorkOrder
		{
			get { return _TableWorkOrder.Entity; }
			// Raises Changing, replaces the referenced entity and copies its WorkOrderId into _ID,
			// then raises Changed for the association. The write to _ID bypasses Set, so no
			// separate event fires for ID. Assigning null leaves _ID holding its old value.
			set { this.SendPropertyChanging(); _TableWorkOrder.Entity = value; if (value != null) _ID = value.WorkOrderId; this.SendPropertyChanged("TableWorkOrder"); }
		}
	}

	[Table(Name="dbo.TableCsvTemplates")]
	public partial class TableCsvTemplate : EntityBase
	{
		private int _idx, _userId;
		private string _templateName;
		private DateTime? _dateAdded;
		private EntityRef<TableUser> _TableUser;
		private EntitySet<TableCsvTemplateForUser> _TableCsvTemplateForUsers = new EntitySet<TableCsvTemplateForUser>();
		/// <summary>
		/// idx is an IDENTITY column: LINQ to SQL leaves it out of the INSERT and, through
		/// AutoSync.OnInsert, reads the new value back into the object after SubmitChanges.
		/// </summary>
		[Column(Storage="_idx", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int idx { get { return _idx; } set { Set(ref _idx, value, "idx"); } }
		[Column(Storage="_userId", DbType="Int NOT NULL")]
		public int userId { get { return _userId; } set { Set(ref _userId, value, "userId"); } }
		[Column(Storage="_templateName", DbType="NVarChar(50)")]
		public string templateName { get { return _templateName; } set { Set(ref _templateName, value, "templateName"); } }
		[Column(Storage="_dateAdded", DbType="DateTime")]
		public DateTime? dateAdded { get { return _dateAdded; } set { Set(ref _dateAdded, value, "dateAdded"); } }
		/// <summary>
		/// Links this template to its owner by matching userId against TableUser.UserId.
		/// </summary>
		[Association(Name="TableUser_TableCsvTemplate", Storage="_TableUser", ThisKey="userId", OtherKey="UserId", IsForeignKey=true)]
		public TableUser TableUser
		{
			get { return _TableUser.Entity; }
			// Copies the user's UserId into _userId whenever a non-null user is assigned, so the
			// foreign-key column follows the association. Assigning null changes only the
			// reference.
			set { this.SendPropertyChanging(); _TableUser.Entity = value; if (value != null) _userId = value.UserId; this.SendPropertyChanged("TableUser"); }
		}
		/// <summary>
		/// The CSV template rows whose templateId equals this idx; each such row also points to one
		/// Lookup_CsvField through CsvTemplate_FieldId.
		/// </summary>
		[Association(Name="TableCsvTemplate_TableCsvTemplateForUser", Storage="_TableCsvTemplateForUsers", ThisKey="idx", OtherKey="templateId")]
		public EntitySet<TableCsvTemplateForUser> TableCsvTemplateForUsers { get { return _TableCsvTemplateForUsers; } set { _TableCsvTemplateForUsers.Assign(value); } }
	}

	[Table(Name="dbo.TableMailTemplates")]
	public partial class TableMailTemplate : EntityBase
	{
		private int _MailTemplateId;
		private string _TemplateHtml;
		/// <summary>
		/// MailTemplateId is assigned by the caller; only the HTML body is stored alongside it.
		/// </summary>
		[Column(Storage="_MailTemplateId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int MailTemplateId { get { return _MailTemplateId; } set { Set(ref _MailTemplateId, value, "MailTemplateId"); } }
		[Column(Storage="_TemplateHtml", DbType="NVarChar(MAX)")]
		public string TemplateHtml { get { return _TemplateHtml; } set { Set(ref _TemplateHtml, value, "TemplateHtml"); } }
	}

	[Table(Name="dbo.TableMessages")]
	public partial class TableMessage : EntityBase
	{
		private int _MsgId;
		/// <summary>
		/// These ids are nullable, so a message can be stored without an organization, a user or an
		/// editor.
		/// </summary>
		private int? _OrganizationId, _UserId, _UpdatedBy;
		private string _MsgTitle, _MsgText;
		private bool? _DisplayMsg;
		private DateTime? _ExpirationDate, _DateCreated, _UpdateDate;
		/// <summary>
		/// Database-generated identity, read back into MsgId after insert.
		/// </summary>
		[Column(Storage="_MsgId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int MsgId { get { return _MsgId; } set { Set(ref _MsgId, value, "MsgId"); } }
		[Column(Storage="_OrganizationId", DbType="Int")]
		public int? OrganizationId { get { return _OrganizationId; } set { Set(ref _OrganizationId, value, "OrganizationId"); } }
		[Column(Storage="_UserId", DbType="Int")]
		public int? UserId { get { return _UserId; } set { Set(ref _UserId, value, "UserId"); } }
		[Column(Storage="_MsgTitle", DbType="NVarChar(100)")]
		public string MsgTitle { get { return _MsgTitle; } set { Set(ref _MsgTitle, value, "MsgTitle"); } }
		[Column(Storage="_MsgText", DbType="NVarChar(MAX)")]
		public string MsgText { get { return _MsgText; } set { Set(ref _MsgText, value, "MsgText"); } }
		[Column(Storage="_DisplayMsg", DbType="Bit")]
		public bool? DisplayMsg { get { return _DisplayMsg; } set { Set(ref _DisplayMsg, value, "DisplayMsg"); } }
		[Column(Storage="_ExpirationDate", DbType="DateTime")]
		public DateTime? ExpirationDate { get { return _ExpirationDate; } set { Set(ref _ExpirationDate, value, "ExpirationDate"); } }
		[Column(Storage="_DateCreated", DbType="DateTime")]
		public DateTime? DateCreated { get { return _DateCreated; } set { Set(ref _DateCreated, value, "DateCreated"); } }
		[Column(Storage="_UpdateDate", DbType="DateTime")]
		public DateTime? UpdateDate { get { return _UpdateDate; } set { Set(ref _UpdateDate, value, "UpdateDate"); } }
		[Column(Storage="_UpdatedBy", DbType="Int")]
		public int? UpdatedBy { get { return _UpdatedBy; } set { Set(ref _UpdatedBy, value, "UpdatedBy"); } }
	}

	[Table(Name="dbo.TableMessagesRelations")]
	public partial class TableMessagesRelation : EntityBase
	{
		private int _MsgId, _OrganizationId;
		private bool? _DisplayMsg;
		private DateTime? _DateCreated, _UpdateDate;
		private int? _UpdatedBy;
		/// <summary>
		/// MsgId and OrganizationId together form the key, so a message links to a given
		/// organization at most once, each with its own display flag and dates.
		/// </summary>
		[Column(Storage="_MsgId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int MsgId { get { return _MsgId; } set { Set(ref _MsgId, value, "MsgId"); } }
		[Column(Storage="_OrganizationId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int OrganizationId { get { return _OrganizationId; } set { Set(ref _OrganizationId, value, "OrganizationId"); } }
		[Column(Storage="_DisplayMsg", DbType="Bit")]
		public bool? DisplayMsg { get { return _DisplayMsg; } set { Set(ref _DisplayMsg, value, "DisplayMsg"); } }
		[Column(Storage="_DateCreated", DbType="DateTime")]
		public DateTime? DateCreated { get { return _DateCreated; } set { Set(ref _DateCreated, value, "DateCreated"); } }
		[Column(Storage="_UpdateDate", DbType="DateTime")]
		public DateTime? UpdateDate { get { return _UpdateDate; } set { Set(ref _UpdateDate, value, "UpdateDate"); } }
		[Column(Storage="_UpdatedBy", DbType="Int")]
		public int? UpdatedBy { get { return _UpdatedBy; } set { Set(ref _UpdatedBy, value, "UpdatedBy"); } }
	}

	[Table(Name="dbo.TableOrganizationClassifications")]
	public partial class TableOrganizationClassification : EntityBase
	{
		private int _OrganizationId;
		private int? _ClassificationId;
		/// <summary>
		/// OrganizationId alone is the key, so an organization holds at most one classification,
		/// and that ClassificationId may be null.
		/// </summary>
		[Column(Storage="_OrganizationId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int OrganizationId { get { return _OrganizationId; } set { Set(ref _OrganizationId, value, "OrganizationId"); } }
		[Column(Storage="_ClassificationId", DbType="Int")]
		public int? ClassificationId { get { return _ClassificationId; } set { Set(ref _ClassificationId, value, "ClassificationId"); } }
	}

	[Table(Name="dbo.TableUsers")]
	public partial class TableUser : EntityBase
	{
		private int _UserId;
		private string _UserName, _Password, _FullName, _Address, _Email, _Phone, _Culture, _DefaultDateFormat;
		/// <summary>
		/// OrganiztionId keeps its spelling from the column name. Login turns a null value into
		/// organization 0 before it looks the organization up.
		/// </summary>
		private int? _OrganiztionId, _RollId, _DefaultLinesinGrid, _EncodingId, _UpdateBy;
		private DateTime? _DateCreated, _UpdateDate;
		/// <summary>
		/// Identity key generated on insert.
		/// </summary>
		[Column(Storage="_UserId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int UserId { get { return _UserId; } set { Set(ref _UserId, value, "UserId"); } }
		[Column(Storage="_UserName", DbType="NVarChar(50)")]
		public string UserName { get { return _UserName; } set { Set(ref _UserName, value, "UserName"); } }
		[Column(Storage="_Password", DbType="NVarChar(50)")]
		public string Password { get { return _Password; } set { Set(ref _Password, value, "Password"); } }
		[Column(Storage="_FullName", DbType="NVarChar(100)")]
		public string FullName { get { return _FullName; } set { Set(ref _FullName, value, "FullName"); } }
		[Column(Storage="_Address", DbType="NVarChar(100)")]
		public string Address { get { return _Address; } set { Set(ref _Address, value, "Address"); } }
		[Column(Storage="_Email", DbType="NVarChar(100)")]
		public string Email { get { return _Email; } set { Set(ref _Email, value, "Email"); } }
		[Column(Storage="_Phone", DbType="NVarChar(50)")]
		public string Phone { get { return _Phone; } set { Set(ref _Phone, value, "Phone"); } }
		/// <summary>
		/// At most 10 characters; Login copies this value into the session culture when a user
		/// signs in.
		/// </summary>
		[Column(Storage="_Culture", DbType="NVarChar(10)")]
		public string Culture { get { return _Culture; } set { Set(ref _Culture, value, "Culture"); } }
		[Column(Storage="_DefaultDateFormat", DbType="NVarChar(50)")]
		public string DefaultDateFormat { get { return _DefaultDateFormat; } set { Set(ref _DefaultDateFormat, value, "DefaultDateFormat"); } }
		[Column(Storage="_OrganiztionId", DbType="Int")]
		public int? OrganiztionId { get { return _OrganiztionId; } set { Set(ref _OrganiztionId, value, "OrganiztionId"); } }
		/// <summary>
		/// RollId is stored in the session as RoleId when the user logs in.
		/// </summary>
		[Column(Storage="_RollId", DbType="Int")]
		public int? RollId { get { return _RollId; } set { Set(ref _RollId, value, "RollId"); } }
		[Column(Storage="_DefaultLinesinGrid", DbType="Int")]
		public int? DefaultLinesinGrid { get { return _DefaultLinesinGrid; } set { Set(ref _DefaultLinesinGrid, value, "DefaultLinesinGrid"); } }
		[Column(Storage="_EncodingId", DbType="Int")]
		public int? EncodingId { get { return _EncodingId; } set { Set(ref _EncodingId, value, "EncodingId"); } }
		[Column(Storage="_DateCreated", DbType="DateTime")]
		public DateTime? DateCreated { get { return _DateCreated; } set { Set(ref _DateCreated, value, "DateCreated"); } }
		[Column(Storage="_UpdateDate", DbType="DateTime")]
		public DateTime? UpdateDate { get { return _UpdateDate; } set { Set(ref _UpdateDate, value, "UpdateDate"); } }
		[Column(Storage="_UpdateBy", DbType="Int")]
		public int? UpdateBy { get { return _UpdateBy; } set { Set(ref _UpdateBy, value, "UpdateBy"); } }
	}

	[Table(Name="dbo.TableUploadsLogs")]
	public partial class TableUploadsLog : EntityBase
	{
		private int _Idx, _UserId;
		private string _errors;
		private bool? _isError;
		private int? _received, _updated;
		private DateTime _ActivityDate;
		[Column(Storage="_Idx", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Idx { get { return _Idx; } set { Set(ref _Idx, value, "Idx"); } }
		[Column(Storage="_UserId", DbType="Int NOT NULL")]
		public int UserId { get { return _UserId; } set { Set(ref _UserId, value, "UserId"); } }
		[Column(Storage="_errors", DbType="NVarChar(MAX)")]
		public string errors { get { return _errors; } set { Set(ref _errors, value, "errors"); } }
		[Column(Storage="_isError", DbType="Bit")]
		public bool? isError { get { return _isError; } set { Set(ref _isError, value, "isError"); } }
		/// <summary>
		/// received and updated are nullable counts, so a log row may omit either one.
		/// </summary>
		[Column(Storage="_received", DbType="Int")]
		public int? received { get { return _received; } set { Set(ref _received, value, "received"); } }
		[Column(Storage="_updated", DbType="Int")]
		public int? updated { get { return _updated; } set { Set(ref _updated, value, "updated"); } }
		/// <summary>
		/// ActivityDate is filled in by the database. It is left out of the INSERT and read back
		/// after it, so any value set beforehand is never sent.
		/// </summary>
		[Column(Storage="_ActivityDate", AutoSync=AutoSync.OnInsert, DbType="DateTime NOT NULL", IsDbGenerated=true)]
		public DateTime ActivityDate { get { return _ActivityDate; } set { Set(ref _ActivityDate, value, "ActivityDate"); } }
	}

	[Table(Name="dbo.TableUserLogins")]
	public partial class TableUserLogin : EntityBase
	{
		private int _Idx, _UserId;
		private string _IPAddress;
		private DateTime _LoginDate;
		/// <summary>
		/// Identity key, so log rows need no id from the caller.
		/// </summary>
		[Column(Storage="_Idx", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Idx { get { return _Idx; } set { Set(ref _Idx, value, "Idx"); } }
		[Column(Storage="_UserId", DbType="Int NOT NULL")]
		public int UserId { get { return _UserId; } set { Set(ref _UserId, value, "UserId"); } }
		[Column(Storage="_IPAddress", DbType="NVarChar(50)")]
		public string IPAddress { get { return _IPAddress; } set { Set(ref _IPAddress, value, "IPAddress"); } }
		/// <summary>
		/// LoginDate is database-generated in the same way, which is why LogUserLogin in Login sets
		/// only the IP address and the user id.
		/// </summary>
		[Column(Storage="_LoginDate", AutoSync=AutoSync.OnInsert, DbType="DateTime NOT NULL", IsDbGenerated=true)]
		public DateTime LoginDate { get { return _LoginDate; } set { Set(ref _LoginDate, value, "LoginDate"); } }
	}

	[Table(Name="dbo.TableUserWorkOrderMarkings")]
	public partial class TableUserWorkOrderMarking : EntityBase
	{
		private int _UserId, _WorkOrderId;
		private EntityRef<WorkOrdersView> _WorkOrdersView;
		[Column(Storage="_UserId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int UserId { get { return _UserId; } set { Set(ref _UserId, value, "UserId"); } }
		/// <summary>
		/// UserId and WorkOrderId together form the key, so a user marks a given work order at most
		/// once.
		/// </summary>
		[Column(Storage="_WorkOrderId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int WorkOrderId { get { return _WorkOrderId; } set { Set(ref _WorkOrderId, value, "WorkOrderId"); } }
		/// <summary>
		/// Joins this row's WorkOrderId to WorkOrdersView.WorkOrderId and declares the association
		/// as the foreign-key side.
		/// </summary>
		[Association(Name="WorkOrdersView_TableUserWorkOrderMarking", Storage="_WorkOrdersView", ThisKey="WorkOrderId", OtherKey="WorkOrderId", IsForeignKey=true)]
		public WorkOrdersView WorkOrdersView
		{
			get { return _WorkOrdersView.Entity; }
			// Copies the view's WorkOrderId into _WorkOrderId when a non-null value is assigned;
			// the write bypasses Set, so no event fires for WorkOrderId itself.
			set { this.SendPropertyChanging(); _WorkOrdersView.Entity = value; if (value != null) _WorkOrderId = value.WorkOrderId; this.SendPropertyChanged("WorkOrdersView"); }
		}
	}

	public partial class TableWorkOrder
	{
		/// <summary>
		/// These two properties carry no Column attribute, so LINQ to SQL neither loads nor saves
		/// them; they hold values only in memory.
		/// </summary>
		public string contractorCode { get; set; }
		public string clientCode { get; set; }
	}
}
#pragma warning restore 1591
