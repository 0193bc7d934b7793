/*
 * Maps each row of the dbo.WorkOrdersView database view to one LINQ to SQL entity that can also be
 * serialized with DataContractSerializer. Each column has a private field and a property whose
 * setter acts only when the value differs. On a change it raises PropertyChanging, writes the
 * field, then raises PropertyChanged with the property name, so a DataContext's change tracking
 * and any data bindings see edits. The marking rows that share this row's WorkOrderId are held in
 * an EntitySet built in Initialize. Its attach and detach callbacks keep each marking's back
 * reference pointing at this row. Serialization hooks rebuild that set before deserialization and
 * raise a flag while serializing, so an unloaded set is left out of the output instead of being
 * fetched.
 */
#pragma warning disable 1591

namespace LANVOVEX.Dal
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// The Table attribute binds the class to dbo.WorkOrdersView, so a DataContext materializes
	/// each row of that view as one instance. Columns are matched to fields through each Column
	/// attribute's Storage name. Because of DataContract, only members marked DataMember are
	/// serialized, in their Order.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.WorkOrdersView")]
	[DataContract]
	public class WorkOrdersView : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// LINQ to SQL reads and writes these fields directly, because every Column attribute names
		/// its field in Storage. Renaming a field without changing that string breaks the mapping
		/// for that column.
		/// </summary>
		private string _ContractorOrganizationName;
		
		private string _CustomerOrganizationName;
		
		/// <summary>
		/// This is the primary key of the mapping and the ThisKey of the marking association. It is
		/// the value that identity tracking and the join to marking rows both use.
		/// </summary>
		private int _WorkOrderId;
		
		/// <summary>
		/// Nullable value-type fields mirror columns declared without NOT NULL. A database NULL
		/// arrives as a null Nullable, not as a default such as 0 or DateTime.MinValue.
		/// </summary>
		private System.Nullable<int> _SplitId;
		
		private System.Nullable<int> _CustomerId;
		
		private System.Nullable<int> _ContractorId;
		
		private string _CustomerWorkOrderNumber;
		
		private string _ContractorWorkOrderNumber;
		
		private string _ContractorLotNumber;
		
		private System.Nullable<System.DateTime> _SendDate;
		
		private System.Nullable<System.DateTime> _RequestedDelivaryDate;
		
		private System.Nullable<System.DateTime> _PlannedDelivaryDate;
		
		private System.Nullable<System.DateTime> _ActualDelivaryDate;
		
		private System.Nullable<int> _CustomerPriority;
		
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
		/// Only Initialize assigns this field. The public setter copies contents into this same set
		/// through Assign, so the attach and detach callbacks wired at construction stay in force.
		/// </summary>
		private EntitySet<TableUserWorkOrderMarking> _TableUserWorkOrderMarkings;

		private System.Nullable<int> _CurrentLifeCycleStage;

		private System.Nullable<int> _PreviousLifeCycleStage;

		/// <summary>
		/// Maps to a BIT NOT NULL column, so it is a plain bool, and a new instance holds false
		/// until a value is set.
		/// </summary>
		private bool _debate;
		
		/// <summary>
		/// The mapping declares this column CanBeNull=false. Even so, the field starts null on a
		/// new instance, and the setter accepts null like any other string property.
		/// </summary>
		private string _Project;

		private System.Nullable<System.DateTime> _originalActualDeliveryDate;

		private System.Nullable<System.DateTime> _disqualifyDate;

		private System.Nullable<int> _originalWOForDisqualify;
		
		/// <summary>
		/// Like _debate, this maps to a non-null bit column, so it is a plain bool that starts
		/// false.
		/// </summary>
		private bool _NewForAlert;
		
		/// <summary>
		/// True only between OnSerializing and OnSerialized. It is not a DataMember, so it is never
		/// written out, and it starts false on both constructed and deserialized instances.
		/// </summary>
		private bool serializing;
		
		/// <summary>
		/// The constructor only builds the marking set. DataContractSerializer creates objects
		/// without running constructors, which is why OnDeserializing calls Initialize as well.
		/// </summary>
		public WorkOrdersView()
		{
			this.Initialize();
		}
		
		/// <summary>
		/// Every mapped property follows one pattern. The getter returns the field; the setter
		/// compares old and new and, only on a difference, raises PropertyChanging, writes the
		/// field, then raises PropertyChanged with the property's own name. The order matters: LINQ
		/// to SQL change tracking records the original values when it hears PropertyChanging, which
		/// must be before the write.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractorOrganizationName", DbType="NVarChar(50)")]
        [DataMember(Order=1)]
		public string ContractorOrganizationName
		{
			get
			{
				return this._ContractorOrganizationName;
			}
			set
			{
				// String != compares by value, ordinally and case-sensitively. Assigning an equal
				// "ABC" from another instance raises nothing, while "abc" raises both events; null
				// over null also raises nothing.
				if ((this._ContractorOrganizationName != value))
				{
					this.SendPropertyChanging();
					this._ContractorOrganizationName = value;
					this.SendPropertyChanged("ContractorOrganizationName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerOrganizationName", DbType="NVarChar(50)")]
        [DataMember(Order=2)]
		public string CustomerOrganizationName
		{
			get
			{
				return this._CustomerOrganizationName;
			}
			set
			{
				if ((this._CustomerOrganizationName != value))
				{
					this.SendPropertyChanging();
					this._CustomerOrganizationName = value;
					this.SendPropertyChanged("CustomerOrganizationName");
				}
			}
		}
		
		/// <summary>
		/// Mapped with IsPrimaryKey=true and Int NOT NULL, so this is a plain int, and a new
		/// instance holds 0 until set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WorkOrderId", DbType="Int NOT NULL", IsPrimaryKey=true)]
        [DataMember(Order=3)]
		public int WorkOrderId
		{
			get
			{
				return this._WorkOrderId;
			}
			set
			{
				if ((this._WorkOrderId != value))
				{
					this.SendPropertyChanging();
					this._WorkOrderId = value;
					this.SendPropertyChanged("WorkOrderId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SplitId", DbType="Int")]
        [DataMember(Order=4)]
		public System.Nullable<int> SplitId
		{
			get
			{
				return this._SplitId;
			}
			set
			{
				// The != on Nullable<int> is lifted. Null against null counts as equal and raises
				// nothing; null against 5, or 5 against null, counts as different; 5 against 5
				// compares the values, so reassigning the same id raises no events.
				if ((this._SplitId != value))
				{
					this.SendPropertyChanging();
					this._SplitId = value;
					this.SendPropertyChanged("SplitId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerId", DbType="Int")]
        [DataMember(Order=5)]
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
					this.SendPropertyChanging();
					this._CustomerId = value;
					this.SendPropertyChanged("CustomerId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractorId", DbType="Int")]
        [DataMember(Order=6)]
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
					this.SendPropertyChanging();
					this._ContractorId = value;
					this.SendPropertyChanged("ContractorId");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(50) describes the column only. This setter accepts a string of any length, and
		/// the same holds for every other string property here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerWorkOrderNumber", DbType="NVarChar(50)")]
        [DataMember(Order=7)]
		public string CustomerWorkOrderNumber
		{
			get
			{
				return this._CustomerWorkOrderNumber;
			}
			set
			{
				if ((this._CustomerWorkOrderNumber != value))
				{
					this.SendPropertyChanging();
					this._CustomerWorkOrderNumber = value;
					this.SendPropertyChanged("CustomerWorkOrderNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractorWorkOrderNumber", DbType="NVarChar(50)")]
        [DataMember(Order=8)]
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
					this.SendPropertyChanged("ContractorWorkOrderNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractorLotNumber", DbType="NVarChar(50)")]
        [DataMember(Order=9)]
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
					this.SendPropertyChanged("ContractorLotNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SendDate", DbType="DateTime")]
        [DataMember(Order=10)]
		public System.Nullable<System.DateTime> SendDate
		{
			get
			{
				return this._SendDate;
			}
			set
			{
				// Nullable DateTime comparison uses DateTime equality, which looks only at ticks.
				// Two values with the same ticks but a different Kind count as equal, so assigning
				// one over the other raises no events and keeps the stored Kind.
				if ((this._SendDate != value))
				{
					this.SendPropertyChanging();
					this._SendDate = value;
					this.SendPropertyChanged("SendDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RequestedDelivaryDate", DbType="DateTime")]
        [DataMember(Order=11)]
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
					this.SendPropertyChanged("RequestedDelivaryDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PlannedDelivaryDate", DbType="DateTime")]
        [DataMember(Order=12)]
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
					this.SendPropertyChanged("PlannedDelivaryDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActualDelivaryDate", DbType="DateTime")]
        [DataMember(Order=13)]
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
					this.SendPropertyChanged("ActualDelivaryDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerPriority", DbType="Int")]
        [DataMember(Order=14)]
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
					this.SendPropertyChanged("CustomerPriority");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Decimal(18,2)")]
        [DataMember(Order=15)]
		public System.Nullable<decimal> Quantity
		{
			get
			{
				return this._Quantity;
			}
			set
			{
				// Decimal equality is numeric. If the field holds 1.5m, assigning 1.50m counts as
				// no change: no events fire, and the field keeps the scale of 1.5m.
				if ((this._Quantity != value))
				{
					this.SendPropertyChanging();
					this._Quantity = value;
					this.SendPropertyChanged("Quantity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerCatalougeCode", DbType="NVarChar(50)")]
        [DataMember(Order=16)]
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
					this.SendPropertyChanged("CustomerCatalougeCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductDescription", DbType="NVarChar(MAX)")]
        [DataMember(Order=17)]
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
					this.SendPropertyChanged("ProductDescription");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextFieldA", DbType="NVarChar(MAX)")]
        [DataMember(Order=18)]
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
					this.SendPropertyChanged("TextFieldA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextFieldB", DbType="NVarChar(MAX)")]
        [DataMember(Order=19)]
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
					this.SendPropertyChanged("TextFieldB");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Remarks", DbType="NVarChar(MAX)")]
        [DataMember(Order=20)]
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
					this.SendPropertyChanged("Remarks");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderNumber", DbType="NVarChar(50)")]
        [DataMember(Order=21)]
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
					this.SendPropertyChanged("OrderNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateDate", DbType="DateTime")]
        [DataMember(Order=22)]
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
					this.SendPropertyChanged("UpdateDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreated", DbType="DateTime")]
        [DataMember(Order=23)]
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
					this.SendPropertyChanged("DateCreated");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateBy", DbType="Int")]
        [DataMember(Order=24)]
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
					this.SendPropertyChanged("UpdateBy");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalSum", DbType="Float")]
        [DataMember(Order=25)]
		public System.Nullable<double> TotalSum
		{
			get
			{
				return this._TotalSum;
			}
			set
			{
				// NaN never equals itself, so assigning NaN raises both events every time, even
				// when the field already holds NaN. Null over null stays silent.
				if ((this._TotalSum != value))
				{
					this.SendPropertyChanging();
					this._TotalSum = value;
					this.SendPropertyChanged("TotalSum");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractorCatalogueCode", DbType="NVarChar(50)")]
        [DataMember(Order=26)]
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
					this.SendPropertyChanged("ContractorCatalogueCode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFieldA", DbType="DateTime")]
        [DataMember(Order=27)]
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
					this.SendPropertyChanged("DateFieldA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFieldB", DbType="DateTime")]
        [DataMember(Order=28)]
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
					this.SendPropertyChanged("DateFieldB");
				}
			}
		}
		
		/// <summary>
		/// The property name keeps its lowercase first letter, and that same spelling is passed to
		/// SendPropertyChanged. Bindings and listeners must therefore match "originalWoForDist"
		/// exactly.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_originalWoForDist", DbType="Int")]
        [DataMember(Order=29)]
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
					this.SendPropertyChanged("originalWoForDist");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_originalQuantity", DbType="Decimal(18,2)")]
        [DataMember(Order=30)]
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
					this.SendPropertyChanged("originalQuantity");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalPlannedDeliveryDate", DbType="DateTime")]
        [DataMember(Order=31)]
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
					this.SendPropertyChanged("OriginalPlannedDeliveryDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalRequestedDeliveryDate", DbType="DateTime")]
        [DataMember(Order=32)]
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
					this.SendPropertyChanged("OriginalRequestedDeliveryDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerOrderNumber", DbType="NVarChar(MAX)")]
        [DataMember(Order=33)]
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
					this.SendPropertyChanged("CustomerOrderNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TextFieldC", DbType="NVarChar(MAX)")]
        [DataMember(Order=34)]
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
					this.SendPropertyChanged("TextFieldC");
				}
			}
		}

		/// <summary>
		/// DataContractSerializer writes and expects members in ascending Order, so renumbering or
		/// inserting a member between existing numbers changes the element sequence that existing
		/// readers of this contract expect.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CurrentLifeCycleStage", DbType="int")]
		[DataMember(Order=35)]
		public System.Nullable<int> CurrentLifeCycleStage
		{
			get
			{
				return this._CurrentLifeCycleStage;
			}
			set
			{
				if ((this._CurrentLifeCycleStage != value))
				{
					this.SendPropertyChanging();
					this._CurrentLifeCycleStage = value;
					this.SendPropertyChanged("CurrentLifeCycleStage");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PreviousLifeCycleStage", DbType="INT")]
		[DataMember(Order=36)]
		public System.Nullable<int> PreviousLifeCycleStage
		{
			get
			{
				return this._PreviousLifeCycleStage;
			}
			set
			{
				if ((this._PreviousLifeCycleStage != value))
				{
					this.SendPropertyChanging();
					this._PreviousLifeCycleStage = value;
					this.SendPropertyChanged("PreviousLifeCycleStage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_debate", DbType="BIT NOT NULL")]
        [DataMember(Order=37)]
		public bool debate
		{
			get
			{
				return this._debate;
			}
			set
			{
				// Bool comparison means that reassigning the current value, such as false over
				// false, raises neither event.
				if ((this._debate != value))
				{
					this.SendPropertyChanging();
					this._debate = value;
					this.SendPropertyChanged("debate");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL the column holds no nulls. It places no check on this
		/// setter, so null can still be stored in the field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Project", DbType="NVarChar(50)", CanBeNull=false)]
        [DataMember(Order=38)]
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
					this.SendPropertyChanged("Project");
				}
			}
		}
		
		/// <summary>
		/// Here the nullability is part of the DbType text instead of being implied by the absence
		/// of NOT NULL. The Nullable&lt;DateTime&gt; field is what actually lets the value be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_originalActualDeliveryDate", DbType="datetime NULL")]
        [DataMember(Order=39)]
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
					this.SendPropertyChanged("originalActualDeliveryDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_disqualifyDate", DbType="datetime NULL")]
        [DataMember(Order=40)]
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
        [DataMember(Order=41)]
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
					this.SendPropertyChanged("originalWOForDisqualify");
				}
			}
		}
		
		/// <summary>
		/// Maps to a non-null bit column, so a row can never yield null here. A newly constructed
		/// instance reports false until a value is assigned or loaded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NewForAlert", DbType="bit not null")]
        [DataMember(Order=42)]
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
		/// A one-to-many association from this row's WorkOrderId to
		/// TableUserWorkOrderMarking.WorkOrderId. EmitDefaultValue=false means that a null returned
		/// by the getter during serialization is left out of the output, not written as a nil
		/// element.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WorkOrdersView_TableUserWorkOrderMarking", Storage="_TableUserWorkOrderMarkings", ThisKey="WorkOrderId", OtherKey="WorkOrderId")]
        [DataMember(Order=43, EmitDefaultValue=false)]
        public EntitySet<TableUserWorkOrderMarking> TableUserWorkOrderMarkings
		{
			get
			{
                // While serializing, a set that has neither loaded nor been assigned values is
                // reported as null. The serializer then does not enumerate it, which would start a
                // deferred database load, and writes nothing for it. Outside serialization the set
                // itself is returned, and enumerating it loads on demand.
                if (this.serializing && !this._TableUserWorkOrderMarkings.HasLoadedOrAssignedValues)
                    return null;
				return this._TableUserWorkOrderMarkings;
			}
			set
			{
				// Assign replaces the set's contents with the given entities instead of swapping
				// the reference. The attach and detach callbacks therefore run for markings added
				// and removed, and each marking's back reference is updated.
				this._TableUserWorkOrderMarkings.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The shared args carry an empty property name, so listeners learn only that this instance
		/// is about to change, not which property. That is all LINQ to SQL needs to record the
		/// original values.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call builds new args holding the exact name string the caller passed. A misspelled
		/// name reaches listeners unchanged.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The EntitySet calls this when a marking is added. It first signals a pending change on
		/// this row, then points the marking's WorkOrdersView at this instance, so both sides of
		/// the association agree.
		/// </summary>
		private void attach_TableUserWorkOrderMarkings(TableUserWorkOrderMarking entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrdersView = this;
		}
		
		/// <summary>
		/// This is the reverse of attach, run when a marking is removed. After signalling a pending
		/// change on this row, it sets the marking's WorkOrdersView to null.
		/// </summary>
		private void detach_TableUserWorkOrderMarkings(TableUserWorkOrderMarking entity)
		{
			this.SendPropertyChanging();
			entity.WorkOrdersView = null;
		}

        /// <summary>
        /// One instance serves every object and every call, with no allocation. Listeners can only
        /// read its empty name, so sharing it does not let one listener affect another.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Builds a fresh, empty, unloaded marking set whose callbacks are bound to this instance.
        /// Because those callbacks capture this, every instance needs its own set, which the
        /// constructor and OnDeserializing both create.
        /// </summary>
        private void Initialize()
        {
            this._TableUserWorkOrderMarkings = new EntitySet<TableUserWorkOrderMarking>(new Action<TableUserWorkOrderMarking>(this.attach_TableUserWorkOrderMarkings), new Action<TableUserWorkOrderMarking>(this.detach_TableUserWorkOrderMarkings));
        }

        #region Serialization support
        /// <summary>
        /// The serializer creates the object without running the constructor, so without this hook
        /// _TableUserWorkOrderMarkings would be null. The association setter, which calls Assign on
        /// that field, would then fail when member 43 is read.
        /// </summary>
        [OnDeserializing, EditorBrowsable(EditorBrowsableState.Never)]
        public void OnDeserializing(StreamingContext context)
        {
            this.Initialize();
        }

        /// <summary>
        /// Raises the flag before any member is read, so the association getter can withhold a set
        /// that was never loaded.
        /// </summary>
        [OnSerializing, EditorBrowsable(EditorBrowsableState.Never)]
        public void OnSerializing(StreamingContext context)
        {
            serializing = true;
        }

        /// <summary>
        /// Clears the flag once the object has been written. Later callers then get the set itself
        /// from the getter and its normal on-demand loading.
        /// </summary>
        [OnSerialized, EditorBrowsable(EditorBrowsableState.Never)]
        public void OnSerialized(StreamingContext context)
        {
            serializing = false;
        }
        #endregion
    }
}
#pragma warning restore 1591
