/*
 * Maps one row of dbo.TableWorkOrder to a LINQ to SQL entity that also serves as a WCF data
 * contract. Each column property reads and writes the private field named in its Storage
 * attribute. Its setter raises PropertyChanging before a real change and PropertyChanged after it,
 * so a change tracker can record the edit. Customer and contractor links appear twice: as nullable
 * id columns and as EntityRef associations to TableOrganization. The association setters keep the
 * id fields and the other side's collections in step, and the id setters refuse changes once a
 * reference is loaded or assigned. Serialization callbacks rebuild the EntityRef fields, and ToStr
 * builds a one-line dump of the column values.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace LANVOVEX.Dal
{
	[Table(Name="dbo.TableWorkOrder")]
	[DataContract()]
	public partial class TableWorkOrder : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance is passed with every PropertyChanging event. Its property name is
		/// empty, so listeners learn only that this entity is about to change, not which member is
		/// changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key produced by the database identity column. It stays zero on a new entity
		/// until an insert synchronizes the generated value back.
		/// </summary>
		private int _WorkOrderId;
		/// <summary>
		/// These constants are the labels ToStr prints and, in most setters, the name passed to
		/// SendPropertyChanged. A few setters pass a string literal instead.
		/// </summary>
		public const string cnWorkOrderId = "WorkOrderId";
		
		private System.Nullable<int> _SplitId;
		public const string cnCustomerPriority = "CustomerPriority";
		public const string cnSplitId = "SplitId";
		public const string cnTextFieldA = "TextFieldA";
		public const string cnTextFieldB = "TextFieldB";
		public const string cnTextFieldC = "TextFieldC";
		public const string cnDateFieldA = "DateFieldA";
		public const string cnDateFieldB = "DateFieldB";
		public const string cnCustomerWorkOrderNumber = "CustomerWorkOrderNumber";
		public const string cnSendDate = "SendDate";
		public const string cnRequestedDelivaryDate = "RequestedDelivaryDate";
		public const string cnContractorCatalogueCode = "ContractorCatalogueCode";
		public const string cnContractorWorkOrderNumber = "ContractorWorkOrderNumber";
		public const string cnRemarks = "Remarks";
		public const string cnOrderNumber = "OrderNumber";
		public const string cnActualDelivaryDate = "ActualDelivaryDate";
		public const string cnPlannedDelivaryDate = "PlannedDelivaryDate";
		public const string cnContractorLotNumber = "ContractorLotNumber";
		public const string cnQuantity = "Quantity";
		public const string cnCustomerCatalougeCode = "CustomerCatalougeCode";
		public const string cnProductDescription = "ProductDescription";
		public const string cnCustomerId = "CustomerId";
		public const string cnContractorId = "ContractorId";
		public const string cnUpdateDate = "UpdateDate";
		public const string cnDateCreated = "DateCreated";
		public const string cnUpdateBy = "UpdateBy";
		public const string cnTotalSum = "TotalSum";
		public const string cnOriginalWoForDist = "originalWoForDist";
		public const string cnOriginalQuantity = "originalQuantity";
		public const string cnOriginalPlannedDeliveryDate = "OriginalPlannedDeliveryDate";
		public const string cnOriginalRequestedDeliveryDate = "OriginalRequestedDeliveryDate";
		public const string cnCustomerOrderNumber = "CustomerOrderNumber";
		public const string cnDebate = "debate";
		public const string cnProject = "Project";
		/// <summary>
		/// Unlike the property originalActualDeliveryDate, this value starts with a capital letter.
		/// ToStr prints this spelling, while that property's setter raises PropertyChanged with the
		/// lower-case literal.
		/// </summary>
		public const string cnoriginalActualDeliveryDate = "OriginalActualDeliveryDate";
		/// <summary>
		/// Capitalized unlike the property disqualifyDate; the setter of that property raises its
		/// notification with the literal "disqualifyDate", not with this constant.
		/// </summary>
		public const string cndisqualifyDate = "DisqualifyDate";
		public const string cnoriginalWOForDisqualify = "originalWOForDisqualify";
		
		/// <summary>
		/// Foreign-key value for the customer association. The TableOrganization setter writes it
		/// directly, so the id and the reference carry the same organization.
		/// </summary>
		private System.Nullable<int> _CustomerId;
		
		/// <summary>
		/// Foreign-key value for the contractor association, written directly by the
		/// TableOrganization1 setter.
		/// </summary>
		private System.Nullable<int> _ContractorId;
		
		private string _CustomerWorkOrderNumber;
		
		private string _ContractorWorkOrderNumber;
		
		private string _ContractorLotNumber;
		
		private System.Nullable<System.DateTime> _SendDate;
		
		private System.Nullable<System.DateTime> _RequestedDelivaryDate;
		
		private System.Nullable<System.DateTime> _PlannedDelivaryDate;
		
		private System.Nullable<System.DateTime> _ActualDelivaryDate;
		
		private System.Nullable<int> _CustomerPriority;
		
		/// <summary>
		/// Stored as Decimal(18,2), like originalQuantity, so the database keeps two fractional
		/// digits.
		/// </summary>
		private System.Nullable<decimal> _Quantity;
		
		private string _CustomerCatalougeCode;
		
		private string _ProductDescription;
		
		private string _TextFieldA;
		
		private string _TextFieldB;
		
		private string _Remarks;
		
		private string _OrderNumber;
		
		private System.Nullable<System.DateTime> _UpdateDate;
		
		private System.Nullable<System.DateTime> _DateCreated;
		
		private System.Nullable<int> _UpdateBy;
		
		/// <summary>
		/// Mapped to a SQL Float column, which is why it is a double rather than a decimal like the
		/// quantities.
		/// </summary>
		private System.Nullable<double> _TotalSum;
		
		private string _ContractorCatalogueCode;
		
		private System.Nullable<System.DateTime> _DateFieldA;
		
		private System.Nullable<System.DateTime> _DateFieldB;
		
		private System.Nullable<int> _originalWoForDist;
		
		private System.Nullable<decimal> _originalQuantity;
		
		private System.Nullable<System.DateTime> _OriginalPlannedDeliveryDate;
		
		private System.Nullable<System.DateTime> _OriginalRequestedDeliveryDate;
		
		private string _CustomerOrderNumber;
		
		private string _TextFieldC;
		
		/// <summary>
		/// Backs a non-nullable bit column; a newly constructed entity starts at false.
		/// </summary>
		private bool _debate;
		
		private string _Project;
		
		private System.Nullable<System.DateTime> _originalActualDeliveryDate;
		
		private System.Nullable<System.DateTime> _disqualifyDate;
		
		private System.Nullable<int> _originalWOForDisqualify;

		/// <summary>
		/// Backs a non-nullable bit column; a newly constructed entity starts at false.
		/// </summary>
		private bool _NewForAlert;

        /// <summary>
        /// One-to-one link to the attachment row whose ID equals this WorkOrderId. The EntityRef
        /// loads it lazily on first access unless a value has already been assigned.
        /// </summary>
        private EntityRef<Table_Attachment> _Table_Attachment;
		
		/// <summary>
		/// Reference to the customer organization, matched through CustomerId.
		/// </summary>
		private EntityRef<TableOrganization> _TableOrganization;
		
		/// <summary>
		/// Second reference to the same organization table, matched through ContractorId.
		/// </summary>
		private EntityRef<TableOrganization> _TableOrganization1;
		
		
		public TableWorkOrder()
		{
			// Sets the three EntityRef fields to empty values. OnDeserializing repeats this,
			// because the data contract serializer creates the object without running this
			// constructor.
			this.Initialize();
		}
		
		/// <summary>
		/// With IsDbGenerated and AutoSync.OnInsert, the database assigns the identity value on
		/// insert and LINQ to SQL copies it back into _WorkOrderId.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		[DataMember(Order = 1)]
		public int WorkOrderId
		{
			get
			{
				return this._WorkOrderId;
			}
			set
			{
				// Pattern shared by the column setters: compare, raise PropertyChanging, write the
				// field, raise PropertyChanged. Assigning an equal value raises nothing, so
				// listeners have nothing to record.
				if ((this._WorkOrderId != value))
				{
					this.SendPropertyChanging();
                    this._WorkOrderId = value;
					this.SendPropertyChanged(TableWorkOrder.cnWorkOrderId);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SplitId", DbType="Int")]
		[DataMember(Order = 2)]
		public System.Nullable<int> SplitId
		{
			get
			{
				return this._SplitId;
			}
			set
			{
				// Lifted comparison on nullable ints treats null and null as equal but null and 0
				// as different. So clearing a set value, or setting a cleared one, both raise
				// notifications.
				if ((this._SplitId != value))
				{
					this.SendPropertyChanging();
					this._SplitId = value;
					this.SendPropertyChanged(TableWorkOrder.cnSplitId);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerId", DbType="Int")]
		[DataMember(Order = 3)]
		public System.Nullable<int> CustomerId
		{
			get
			{
				return this._CustomerId;
			}
			set
			{
				if ((this._CustomerId != value))
				{
					// Once the TableOrganization reference is loaded or assigned, the customer can
					// change only through that reference. A direct CustomerId assignment then
					// throws ForeignKeyReferenceAlreadyHasValueException instead of letting the id
					// and the reference disagree.
					if (this._TableOrganization.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CustomerId = value;
					this.SendPropertyChanged(TableWorkOrder.cnCustomerId);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractorId", DbType="Int")]
		[DataMember(Order = 4)]
		public System.Nullable<int> ContractorId
		{
			get
			{
				return this._ContractorId;
			}
			set
			{
				if ((this._ContractorId != value))
				{
					// Same guard as CustomerId, applied to the contractor reference
					// TableOrganization1.
					if (this._TableOrganization1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ContractorId = value;
					this.SendPropertyChanged(TableWorkOrder.cnContractorId);
				}
			}
		}
		
		/// <summary>
		/// The 50-character limit exists only in the mapping; the setter accepts a string of any
		/// length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerWorkOrderNumber", DbType="NVarChar(50)")]
		[DataMember(Order = 5)]
		public string CustomerWorkOrderNumber
		{
			get
			{
				return this._CustomerWorkOrderNumber;
			}
			set
			{
				// String != compares by value, so assigning an equal string taken from another
				// source raises no events.
				if ((this._CustomerWorkOrderNumber != value))
				{
					this.SendPropertyChanging();
					this._CustomerWorkOrderNumber = value;
					this.SendPropertyChanged(TableWorkOrder.cnCustomerWorkOrderNumber);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractorWorkOrderNumber", DbType="NVarChar(50)")]
		[DataMember(Order = 6)]
		public string ContractorWorkOrderNumber
		{
			get
			{
				return this._ContractorWorkOrderNumber;
			}
			set
			{
				if ((this._ContractorWorkOrderNumber != value))
				{
					this.SendPropertyChanging();
					this._ContractorWorkOrderNumber = value;
					this.SendPropertyChanged(TableWorkOrder.cnContractorWorkOrderNumber);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractorLotNumber", DbType="NVarChar(50)")]
		[DataMember(Order = 7)]
		public string ContractorLotNumber
		{
			get
			{
				return this._ContractorLotNumber;
			}
			set
			{
				if ((this._ContractorLotNumber != value))
				{
					this.SendPropertyChanging();
					this._ContractorLotNumber = value;
					this.SendPropertyChanged(TableWorkOrder.cnContractorLotNumber);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SendDate", DbType="DateTime")]
		[DataMember(Order = 8)]
		public System.Nullable<System.DateTime> SendDate
		{
			get
			{
				return this._SendDate;
			}
			set
			{
                // Nullable DateTime comparison compares ticks, so a value that differs only by
                // milliseconds still counts as a change.
                if ((this._SendDate != value))
				{
					this.SendPropertyChanging();
					this._SendDate = value;
					this.SendPropertyChanged(TableWorkOrder.cnSendDate);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestedDelivaryDate", DbType="DateTime")]
		[DataMember(Order = 9)]
		public System.Nullable<System.DateTime> RequestedDelivaryDate
		{
			get
			{
				return this._RequestedDelivaryDate;
			}
			set
			{
				if ((this._RequestedDelivaryDate != value))
				{
					this.SendPropertyChanging();
					this._RequestedDelivaryDate = value;
					this.SendPropertyChanged(TableWorkOrder.cnRequestedDelivaryDate);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PlannedDelivaryDate", DbType="DateTime")]
		[DataMember(Order = 10)]
		public System.Nullable<System.DateTime> PlannedDelivaryDate
		{
			get
			{
				return this._PlannedDelivaryDate;
			}
			set
			{
				if ((this._PlannedDelivaryDate != value))
				{
					this.SendPropertyChanging();
					this._PlannedDelivaryDate = value;
					this.SendPropertyChanged(TableWorkOrder.cnPlannedDelivaryDate);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActualDelivaryDate", DbType="DateTime")]
		[DataMember(Order = 11)]
		public System.Nullable<System.DateTime> ActualDelivaryDate
		{
			get
			{
				return this._ActualDelivaryDate;
			}
			set
			{
				if ((this._ActualDelivaryDate != value))
				{
					this.SendPropertyChanging();
					this._ActualDelivaryDate = value;
					this.SendPropertyChanged(TableWorkOrder.cnActualDelivaryDate);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerPriority", DbType="Int")]
		[DataMember(Order = 12)]
		public System.Nullable<int> CustomerPriority
		{
			get
			{
				return this._CustomerPriority;
			}
			set
			{
				if ((this._CustomerPriority != value))
				{
					this.SendPropertyChanging();
					this._CustomerPriority = value;
					this.SendPropertyChanged(TableWorkOrder.cnCustomerPriority);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Decimal(18,2)")]
		[DataMember(Order = 13)]
		public System.Nullable<decimal> Quantity
		{
			get
			{
				return this._Quantity;
			}
			set
			{
				if ((this._Quantity != value))
				{
					this.SendPropertyChanging();
					this._Quantity = value;
					this.SendPropertyChanged(TableWorkOrder.cnQuantity);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerCatalougeCode", DbType="NVarChar(50)")]
		[DataMember(Order = 14)]
		public string CustomerCatalougeCode
		{
			get
			{
				return this._CustomerCatalougeCode;
			}
			set
			{
				if ((this._CustomerCatalougeCode != value))
				{
					this.SendPropertyChanging();
					this._CustomerCatalougeCode = value;
					this.SendPropertyChanged(TableWorkOrder.cnCustomerCatalougeCode);
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) columns declare no length limit in the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductDescription", DbType="NVarChar(MAX)")]
		[DataMember(Order = 15)]
		public string ProductDescription
		{
			get
			{
				return this._ProductDescription;
			}
			set
			{
				if ((this._ProductDescription != value))
				{
					this.SendPropertyChanging();
					this._ProductDescription = value;
					this.SendPropertyChanged(TableWorkOrder.cnProductDescription);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextFieldA", DbType="NVarChar(MAX)")]
		[DataMember(Order = 16)]
		public string TextFieldA
		{
			get
			{
				return this._TextFieldA;
			}
			set
			{
				if ((this._TextFieldA != value))
				{
					this.SendPropertyChanging();
					this._TextFieldA = value;
					this.SendPropertyChanged(TableWorkOrder.cnTextFieldA);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextFieldB", DbType="NVarChar(MAX)")]
		[DataMember(Order = 17)]
		public string TextFieldB
		{
			get
			{
				return this._TextFieldB;
			}
			set
			{
				if ((this._TextFieldB != value))
				{
					this.SendPropertyChanging();
					this._TextFieldB = value;
					this.SendPropertyChanged(TableWorkOrder.cnTextFieldB);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Remarks", DbType="NVarChar(MAX)")]
		[DataMember(Order = 18)]
		public string Remarks
		{
			get
			{
				return this._Remarks;
			}
			set
			{
				if ((this._Remarks != value))
				{
					this.SendPropertyChanging();
					this._Remarks = value;
					this.SendPropertyChanged(TableWorkOrder.cnRemarks);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderNumber", DbType="NVarChar(50)")]
		[DataMember(Order = 19)]
		public string OrderNumber
		{
			get
			{
				return this._OrderNumber;
			}
			set
			{
				if ((this._OrderNumber != value))
				{
					this.SendPropertyChanging();
					this._OrderNumber = value;
					this.SendPropertyChanged(TableWorkOrder.cnOrderNumber);
				}
			}
		}
		
		/// <summary>
		/// UpdateDate and UpdateBy are plain columns. Nothing in this class sets them, so any audit
		/// values have to be assigned by callers.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateDate", DbType="DateTime")]
		[DataMember(Order = 20)]
		public System.Nullable<System.DateTime> UpdateDate
		{
			get
			{
				return this._UpdateDate;
			}
			set
			{
				if ((this._UpdateDate != value))
				{
					this.SendPropertyChanging();
					this._UpdateDate = value;
					this.SendPropertyChanged(TableWorkOrder.cnUpdateDate);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreated", DbType="DateTime")]
		[DataMember(Order = 21)]
		public System.Nullable<System.DateTime> DateCreated
		{
			get
			{
				return this._DateCreated;
			}
			set
			{
				if ((this._DateCreated != value))
				{
					this.SendPropertyChanging();
					this._DateCreated = value;
					this.SendPropertyChanged(TableWorkOrder.cnDateCreated);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateBy", DbType="Int")]
		[DataMember(Order = 22)]
		public System.Nullable<int> UpdateBy
		{
			get
			{
				return this._UpdateBy;
			}
			set
			{
				if ((this._UpdateBy != value))
				{
					this.SendPropertyChanging();
					this._UpdateBy = value;
					this.SendPropertyChanged(TableWorkOrder.cnUpdateBy);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalSum", DbType="Float")]
		[DataMember(Order = 23)]
		public System.Nullable<double> TotalSum
		{
			get
			{
				return this._TotalSum;
			}
			set
			{
				if ((this._TotalSum != value))
				{
					this.SendPropertyChanging();
					this._TotalSum = value;
					this.SendPropertyChanged(TableWorkOrder.cnTotalSum);
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractorCatalogueCode", DbType="NVarChar(50)")]
		[DataMember(Order = 24)]
		public string ContractorCatalogueCode
		{
			get
			{
				return this._ContractorCatalogueCode;
			}
			set
			{
				if ((this._ContractorCatalogueCode != value))
				{
					this.SendPropertyChanging();
					this._ContractorCatalogueCode = value;
					this.SendPropertyChanged(TableWorkOrder.cnContractorCatalogueCode);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFieldA", DbType="DateTime")]
		[DataMember(Order = 25)]
		public System.Nullable<System.DateTime> DateFieldA
		{
			get
			{
				return this._DateFieldA;
			}
			set
			{
				if ((this._DateFieldA != value))
				{
					this.SendPropertyChanging();
					this._DateFieldA = value;
					this.SendPropertyChanged(TableWorkOrder.cnDateFieldA);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFieldB", DbType="DateTime")]
		[DataMember(Order = 26)]
		public System.Nullable<System.DateTime> DateFieldB
		{
			get
			{
				return this._DateFieldB;
			}
			set
			{
				if ((this._DateFieldB != value))
				{
					this.SendPropertyChanging();
					this._DateFieldB = value;
					this.SendPropertyChanged(TableWorkOrder.cnDateFieldB);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_originalWoForDist", DbType="Int")]
		[DataMember(Order = 27)]
		public System.Nullable<int> originalWoForDist
		{
			get
			{
				return this._originalWoForDist;
			}
			set
			{
				if ((this._originalWoForDist != value))
				{
					this.SendPropertyChanging();
					this._originalWoForDist = value;
					this.SendPropertyChanged(TableWorkOrder.cnOriginalWoForDist);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_originalQuantity", DbType="Decimal(18,2)")]
		[DataMember(Order = 28)]
		public System.Nullable<decimal> originalQuantity
		{
			get
			{
				return this._originalQuantity;
			}
			set
			{
				if ((this._originalQuantity != value))
				{
					this.SendPropertyChanging();
					this._originalQuantity = value;
					this.SendPropertyChanged(TableWorkOrder.cnOriginalQuantity);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalPlannedDeliveryDate", DbType="DateTime")]
		[DataMember(Order = 29)]
		public System.Nullable<System.DateTime> OriginalPlannedDeliveryDate
		{
			get
			{
				return this._OriginalPlannedDeliveryDate;
			}
			set
			{
				if ((this._OriginalPlannedDeliveryDate != value))
				{
					this.SendPropertyChanging();
					this._OriginalPlannedDeliveryDate = value;
					this.SendPropertyChanged(TableWorkOrder.cnOriginalPlannedDeliveryDate);
					// Runs after PropertyChanged, so listeners see the assigned value before the
					// hook may replace it. The hook can assign this property again and re-enter
					// this setter.
					this.OnOriginalPlannedDeliveryDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalRequestedDeliveryDate", DbType="DateTime")]
		[DataMember(Order = 30)]
		public System.Nullable<System.DateTime> OriginalRequestedDeliveryDate
		{
			get
			{
				return this._OriginalRequestedDeliveryDate;
			}
			set
			{
				if ((this._OriginalRequestedDeliveryDate != value))
				{
					this.SendPropertyChanging();
					this._OriginalRequestedDeliveryDate = value;
					this.SendPropertyChanged(TableWorkOrder.cnOriginalRequestedDeliveryDate);
					// Runs after PropertyChanged and may re-enter this setter by copying
					// RequestedDelivaryDate in.
					this.OnOriginalRequestedDeliveryDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerOrderNumber", DbType="NVarChar(MAX)")]
		[DataMember(Order = 31)]
		public string CustomerOrderNumber
		{
			get
			{
				return this._CustomerOrderNumber;
			}
			set
			{
				if ((this._CustomerOrderNumber != value))
				{
					this.SendPropertyChanging();
					this._CustomerOrderNumber = value;
					this.SendPropertyChanged(TableWorkOrder.cnCustomerOrderNumber);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextFieldC", DbType="NVarChar(MAX)")]
		[DataMember(Order = 32)]
		public string TextFieldC
		{
			get
			{
				return this._TextFieldC;
			}
			set
			{
				if ((this._TextFieldC != value))
				{
					this.SendPropertyChanging();
					this._TextFieldC = value;
					this.SendPropertyChanged(TableWorkOrder.cnTextFieldC);
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_debate", DbType="BIT NOT NULL")]
		[DataMember(Order = 33)]
		public bool debate
		{
			get
			{
				return this._debate;
			}
			set
			{
				if ((this._debate != value))
				{
					this.SendPropertyChanging();
					this._debate = value;
					this.SendPropertyChanged(TableWorkOrder.cnDebate);
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the column non-nullable in the mapping. The setter itself does not
		/// reject null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Project", DbType="NVarChar(50)", CanBeNull=false)]
		[DataMember(Order = 34)]
		public string Project
		{
			get
			{
				return this._Project;
			}
			set
			{
				if ((this._Project != value))
				{
					this.SendPropertyChanging();
					this._Project = value;
					this.SendPropertyChanged(TableWorkOrder.cnProject);
				}
			}
		}
		
		/// <summary>
		/// The lower-case "datetime NULL" DbType describes the same nullable DateTime column type
		/// as the other date properties.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_originalActualDeliveryDate", DbType="datetime NULL")]
		[DataMember(Order = 35)]
		public System.Nullable<System.DateTime> originalActualDeliveryDate
		{
			get
			{
				return this._originalActualDeliveryDate;
			}
			set
			{
				if ((this._originalActualDeliveryDate != value))
				{
					this.SendPropertyChanging();
					this._originalActualDeliveryDate = value;
					// Notifies with a literal property name rather than one of the constants.
					this.SendPropertyChanged("originalActualDeliveryDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_disqualifyDate", DbType="datetime NULL")]
		[DataMember(Order = 36)]
		public System.Nullable<System.DateTime> disqualifyDate
		{
			get
			{
				return this._disqualifyDate;
			}
			set
			{
				if ((this._disqualifyDate != value))
				{
					this.SendPropertyChanging();
					this._disqualifyDate = value;
					this.SendPropertyChanged("disqualifyDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_originalWOForDisqualify", DbType="int")]
		[DataMember(Order = 37)]
		public System.Nullable<int> originalWOForDisqualify
		{
			get
			{
				return this._originalWOForDisqualify;
			}
			set
			{
				if ((this._originalWOForDisqualify != value))
				{
					this.SendPropertyChanging();
					this._originalWOForDisqualify = value;
					this.SendPropertyChanged(TableWorkOrder.cnoriginalWOForDisqualify);
				}
			}
		}

        /// <summary>
        /// Non-nullable bit column; a newly constructed entity starts at false.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_NewForAlert", DbType = "bit not null")]
        [DataMember(Order = 38)]
        public bool NewForAlert
        {
            get
            {
                return this._NewForAlert;
            }
            set
            {
                if ((this._NewForAlert != value))
                {
                    this.SendPropertyChanging();
                    this._NewForAlert = value;
                    this.SendPropertyChanged("NewForAlert");
                }
            }
        }
		
		/// <summary>
		/// IsForeignKey=false means the attachment side holds the key (its ID). This side therefore
		/// has no id field to update, and its setter manages only the back-reference.
		/// EmitDefaultValue=false leaves a null attachment out of serialized output.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TableWorkOrder_Table_Attachment", Storage="_Table_Attachment", ThisKey="WorkOrderId", OtherKey="ID", IsUnique=true, IsForeignKey=false)]
		[DataMember(EmitDefaultValue = false, Order = 39)]
		public Table_Attachment Table_Attachment
		{
			get
			{
				// While serializing, an attachment that was never loaded or assigned is reported
				// as null without touching Entity. Reading Entity would start a deferred database
				// load in the middle of serialization.
				if ((serializing && (this._Table_Attachment.HasLoadedOrAssignedValue == false)))
					return null;
				return this._Table_Attachment.Entity;
			}
			set
			{
				Table_Attachment previousValue = this._Table_Attachment.Entity;
				// The setter also proceeds when the reference was never loaded, even if both
				// values are null. So assigning null marks the reference as assigned and prevents
				// a later lazy load.
				if (((previousValue != value) 
							|| (this._Table_Attachment.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Detach order: this side is emptied first, then the old attachment's
					// back-reference is cleared, and finally the new attachment is pointed at this
					// entity.
					if ((previousValue != null))
					{
						this._Table_Attachment.Entity = null;
						previousValue.TableWorkOrder = null;
					}
					this._Table_Attachment.Entity = value;
					if ((value != null))
					{
						value.TableWorkOrder = this;
					}
					this.SendPropertyChanged("Table_Attachment");
				}
			}
		}
		
		/// <summary>
		/// This property has no DataMember attribute, and neither does TableOrganization1, so
		/// neither organization object is serialized. Only the CustomerId and ContractorId values
		/// travel in the data contract.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TableOrganization_TableWorkOrder", Storage="_TableOrganization", ThisKey="CustomerId", OtherKey="OrganizationId", IsForeignKey=true)]
		public TableOrganization TableOrganization
		{
			get
			{
				return this._TableOrganization.Entity;
			}
			set
			{
				TableOrganization previousValue = this._TableOrganization.Entity;
				// As with the attachment, an unloaded reference is processed even when the values
				// are equal, so an explicit null assignment counts as assigned.
				if (((previousValue != value) 
							|| (this._TableOrganization.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TableOrganization.Entity = null;
						// Keeps the organization collections consistent: the entity leaves the old
						// customer's TableWorkOrders before joining the new one.
						previousValue.TableWorkOrders.Remove(this);
					}
					this._TableOrganization.Entity = value;
					if ((value != null))
					{
						value.TableWorkOrders.Add(this);
						// Writes the backing field directly, because the CustomerId setter would
						// throw now that the reference is assigned. No CustomerId change event is
						// raised here. For example, assigning an organization whose OrganizationId
						// is 7 leaves CustomerId at 7.
						this._CustomerId = value.OrganizationId;
					}
					else
					{
						// Clearing the reference through this setter also clears the id, so
						// CustomerId reads null afterwards.
						this._CustomerId = default(Nullable<int>);
					}
					this.SendPropertyChanged("TableOrganization");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TableOrganization_TableWorkOrder1", Storage="_TableOrganization1", ThisKey="ContractorId", OtherKey="OrganizationId", IsForeignKey=true)]
		public TableOrganization TableOrganization1
		{
			get
			{
				return this._TableOrganization1.Entity;
			}
			set
			{
				TableOrganization previousValue = this._TableOrganization1.Entity;
				if (((previousValue != value) 
							|| (this._TableOrganization1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TableOrganization1.Entity = null;
						// Contractor links use the separate TableWorkOrders1 collection, so one
						// organization can list this entity as a customer order and as a
						// contractor order.
						previousValue.TableWorkOrders1.Remove(this);
					}
					this._TableOrganization1.Entity = value;
					if ((value != null))
					{
						value.TableWorkOrders1.Add(this);
						// Direct field write, for the same reason as in the customer setter: the
						// ContractorId setter would throw once the reference is assigned.
						this._ContractorId = value.OrganizationId;
					}
					else
					{
						this._ContractorId = default(Nullable<int>);
					}
					this.SendPropertyChanged("TableOrganization1");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			// Runs before any field write. Because the args are the shared empty-named instance, a
			// handler cannot tell which property is about to change.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// Allocates new arguments that carry the property name on each call; nothing happens
			// when there are no subscribers.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void Initialize()
		{
			// Default EntityRef values have neither a loaded nor an assigned entity, so the id
			// setters accept changes until a reference is set or loaded.
			this._Table_Attachment = default(EntityRef<Table_Attachment>);
			this._TableOrganization = default(EntityRef<TableOrganization>);
			this._TableOrganization1 = default(EntityRef<TableOrganization>);
		}

		/// <summary>
		/// True only between OnSerializing and OnSerialized, and read only by the Table_Attachment
		/// getter. It is an instance field, so each entity tracks its own serialization.
		/// </summary>
		bool serializing = false;
		[OnDeserializing, EditorBrowsable(EditorBrowsableState.Never)]
		public void OnDeserializing(StreamingContext context)
		{
			// The constructor is skipped during deserialization, so the EntityRef fields are
			// prepared here before members are read in.
			this.Initialize();
		}

		[OnSerializing, EditorBrowsable(EditorBrowsableState.Never)]
		public void OnSerializing(StreamingContext context)
		{
			// Makes the Table_Attachment getter return null for an unloaded attachment instead of
			// triggering a database load.
			this.serializing = true;
		}

		[EditorBrowsable(EditorBrowsableState.Never), OnSerialized]
		public void OnSerialized(StreamingContext context)
		{
			// Restores normal lazy loading once this entity has been written out.
			this.serializing = false;
		}


		#region Methods

		/// <summary>
		/// Formats one labelled value followed by the given separator. A boxed null Nullable
		/// arrives as null and prints as "SplitId is null, "; any other value uses its ToString, as
		/// in "Quantity: 12.5, ".
		/// </summary>
		private string FieldToStr(string fieldName, object value, string comma)
		{
			if (value == null) return String.Format("{0} is null{1}", fieldName, comma);
			else return String.Format("{0}: {1}{2}", fieldName, value, comma);
		}

		public string ToStr()
		{
			// Appends the column values in the order listed here, which differs from the
			// DataMember order: TextFieldC follows TextFieldB, and DateFieldA and DateFieldB come
			// after originalQuantity. A new entity with only customer 3 set starts "WorkOrderId:
			// 0, SplitId is null, CustomerId: 3, ", and the final field also ends with ", ".
			string str = FieldToStr(cnWorkOrderId, WorkOrderId, ", ");
			str += FieldToStr(cnSplitId, SplitId, ", ");
			str += FieldToStr(cnCustomerId, CustomerId, ", ");
			str += FieldToStr(cnContractorId, ContractorId, ", ");
			str += FieldToStr(cnCustomerWorkOrderNumber, CustomerWorkOrderNumber, ", ");
			str += FieldToStr(cnContractorWorkOrderNumber, ContractorWorkOrderNumber, ", ");
			str += FieldToStr(cnContractorLotNumber, ContractorLotNumber, ", ");
			str += FieldToStr(cnSendDate, SendDate, ", ");
			str += FieldToStr(cnRequestedDelivaryDate, RequestedDelivaryDate, ", ");
			str += FieldToStr(cnPlannedDelivaryDate, PlannedDelivaryDate, ", ");
			str += FieldToStr(cnActualDelivaryDate, ActualDelivaryDate, ", ");
			str += FieldToStr(cnCustomerPriority, CustomerPriority, ", ");
			str += FieldToStr(cnQuantity, Quantity, ", ");
			str += FieldToStr(cnCustomerCatalougeCode, CustomerCatalougeCode, ", ");
			str += FieldToStr(cnProductDescription, ProductDescription, ", ");
			str += FieldToStr(cnTextFieldA, TextFieldA, ", ");
			str += FieldToStr(cnTextFieldB, TextFieldB, ", ");
			str += FieldToStr(cnTextFieldC, TextFieldC, ", ");
			str += FieldToStr(cnRemarks, Remarks, ", ");
			str += FieldToStr(cnOrderNumber, OrderNumber, ", ");
			str += FieldToStr(cnUpdateDate, UpdateDate, ", ");
			str += FieldToStr(cnDateCreated, DateCreated, ", ");
			str += FieldToStr(cnUpdateBy, UpdateBy, ", ");
			str += FieldToStr(cnTotalSum, TotalSum, ", ");
			str += FieldToStr(cnContractorCatalogueCode, ContractorCatalogueCode, ", ");
			str += FieldToStr(cnOriginalWoForDist, originalWoForDist, ", ");
			str += FieldToStr(cnOriginalQuantity, originalQuantity, ", ");
			str += FieldToStr(cnDateFieldA, DateFieldA, ", ");
			str += FieldToStr(cnDateFieldB, DateFieldB, ", ");
			str += FieldToStr(cnOriginalPlannedDeliveryDate, OriginalPlannedDeliveryDate, ", ");
			str += FieldToStr(cnOriginalRequestedDeliveryDate, OriginalRequestedDeliveryDate, ", ");
			str += FieldToStr(cnCustomerOrderNumber, CustomerOrderNumber, ", ");
			// debate is converted to a string first, so it prints as True or False.
			str += FieldToStr(cnDebate, debate.ToString(), ", ");
			str += FieldToStr(cnProject, Project, ", ");
			str += FieldToStr(cnoriginalActualDeliveryDate, originalActualDeliveryDate, ", ");
			str += FieldToStr(cndisqualifyDate, disqualifyDate, ", ");
			str += FieldToStr(cnoriginalWOForDisqualify, originalWOForDisqualify, ", ");
			return str;
		}


		private void OnOriginalPlannedDeliveryDateChanged()
		{
			// Acts only when the original date has just been cleared. Assigning
			// PlannedDelivaryDate re-enters the property setter once, and on that call either
			// HasValue is true or the value is still null and the setter's equality check stops
			// it. Example: clearing it while PlannedDelivaryDate holds D leaves it at D.
			if (!OriginalPlannedDeliveryDate.HasValue) OriginalPlannedDeliveryDate = PlannedDelivaryDate;
		}

		private void OnOriginalRequestedDeliveryDateChanged()
		{
			// Mirrors the planned-date hook. Clearing OriginalRequestedDeliveryDate refills it
			// from RequestedDelivaryDate, or leaves it null when that is null too.
			if (!OriginalRequestedDeliveryDate.HasValue) OriginalRequestedDeliveryDate = RequestedDelivaryDate;
		}

		#endregion
	}
}
