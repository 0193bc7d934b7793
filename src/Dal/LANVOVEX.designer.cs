#pragma warning disable 1591

namespace LANVOVEX.Dal
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System;

	[global::System.Runtime.Serialization.DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TableOrganizations")]
	public partial class TableOrganization : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _OrganizationId;
		
		private string _OrganizationName;
		
		private System.Nullable<bool> _IsClient;
		
		private System.Nullable<bool> _IsContractor;
		
		private string _Address;
		
		private string _ContactPerson;
		
		private string _ContactPersonPhone;
		
		private string _ContactPersonEmail;
		
		private System.Nullable<int> _PaymentTypeId;
		
		private string _Tag;
		
		private System.Nullable<decimal> _AnnualSum;
		
		private System.Nullable<int> _LicenseAmount;
		
		private System.Nullable<decimal> _PaymentForUpgrading;
		
		private string _ProffessionDescription;
		
		private System.Nullable<System.DateTime> _UpdateDate;
		
		private System.Nullable<System.DateTime> _DateCreated;
		
		private System.Nullable<int> _UpdateBy;
		
		private string _WebSite;
		
		private string _Remarks;
		
		private EntitySet<TableWorkOrder> _TableWorkOrders;
		
		private EntitySet<TableWorkOrder> _TableWorkOrders1;

        #region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnOrganizationIdChanging(int value);
		partial void OnOrganizationIdChanged();
		partial void OnOrganizationNameChanging(string value);
		partial void OnOrganizationNameChanged();
		partial void OnIsClientChanging(System.Nullable<bool> value);
		partial void OnIsClientChanged();
		partial void OnIsContractorChanging(System.Nullable<bool> value);
		partial void OnIsContractorChanged();
		partial void OnAddressChanging(string value);
		partial void OnAddressChanged();
		partial void OnContactPersonChanging(string value);
		partial void OnContactPersonChanged();
		partial void OnContactPersonPhoneChanging(string value);
		partial void OnContactPersonPhoneChanged();
		partial void OnContactPersonEmailChanging(string value);
		partial void OnContactPersonEmailChanged();
		partial void OnPaymentTypeIdChanging(System.Nullable<int> value);
		partial void OnPaymentTypeIdChanged();
		partial void OnTagChanging(string value);
		partial void OnTagChanged();
		partial void OnAnnualSumChanging(System.Nullable<decimal> value);
		partial void OnAnnualSumChanged();
		partial void OnLicenseAmountChanging(System.Nullable<int> value);
		partial void OnLicenseAmountChanged();
		partial void OnPaymentForUpgradingChanging(System.Nullable<decimal> value);
		partial void OnPaymentForUpgradingChanged();
		partial void OnProffessionDescriptionChanging(string value);
		partial void OnProffessionDescriptionChanged();
		partial void OnUpdateDateChanging(System.Nullable<System.DateTime> value);
		partial void OnUpdateDateChanged();
		partial void OnDateCreatedChanging(System.Nullable<System.DateTime> value);
		partial void OnDateCreatedChanged();
		partial void OnUpdateByChanging(System.Nullable<int> value);
		partial void OnUpdateByChanged();
		partial void OnWebSiteChanging(string value);
		partial void OnWebSiteChanged();
		partial void OnRemarksChanging(string value);
		partial void OnRemarksChanged();
		#endregion
		
		public TableOrganization()
		{
			this.Initialize();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrganizationId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		[global::System.Runtime.Serialization.DataMember(Order=1)]
		public int OrganizationId
		{
			get
			{
				return this._OrganizationId;
			}
			set
			{
				if ((this._OrganizationId != value))
				{
					this.OnOrganizationIdChanging(value);
					this.SendPropertyChanging();
					this._OrganizationId = value;
					this.SendPropertyChanged("OrganizationId");
					this.OnOrganizationIdChanged();
				}
			}
		}

		[global::System.Runtime.Serialization.DataMember(Order=2)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrganizationName", DbType="NVarChar(50)")]
		public string OrganizationName
		{
			get
			{
				return this._OrganizationName;
			}
			set
			{
				if ((this._OrganizationName != value))
				{
					this.OnOrganizationNameChanging(value);
					this.SendPropertyChanging();
					this._OrganizationName = value;
					this.SendPropertyChanged("OrganizationName");
					this.OnOrganizationNameChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=3)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsClient", DbType="Bit")]
		public System.Nullable<bool> IsClient
		{
			get
			{
				return this._IsClient;
			}
			set
			{
				if ((this._IsClient != value))
				{
					this.OnIsClientChanging(value);
					this.SendPropertyChanging();
					this._IsClient = value;
					this.SendPropertyChanged("IsClient");
					this.OnIsClientChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=4)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsContractor", DbType="Bit")]
		public System.Nullable<bool> IsContractor
		{
			get
			{
				return this._IsContractor;
			}
			set
			{
				if ((this._IsContractor != value))
				{
					this.OnIsContractorChanging(value);
					this.SendPropertyChanging();
					this._IsContractor = value;
					this.SendPropertyChanged("IsContractor");
					this.OnIsContractorChanged();
				}
			}
		}

		[global::System.Runtime.Serialization.DataMember(Order=5)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address", DbType="NVarChar(50)")]
		public string Address
		{
			get
			{
				return this._Address;
			}
			set
			{
				if ((this._Address != value))
				{
					this.OnAddressChanging(value);
					this.SendPropertyChanging();
					this._Address = value;
					this.SendPropertyChanged("Address");
					this.OnAddressChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=6)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactPerson", DbType="NVarChar(50)")]
		public string ContactPerson
		{
			get
			{
				return this._ContactPerson;
			}
			set
			{
				if ((this._ContactPerson != value))
				{
					this.OnContactPersonChanging(value);
					this.SendPropertyChanging();
					this._ContactPerson = value;
					this.SendPropertyChanged("ContactPerson");
					this.OnContactPersonChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=7)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactPersonPhone", DbType="NVarChar(50)")]
		public string ContactPersonPhone
		{
			get
			{
				return this._ContactPersonPhone;
			}
			set
			{
				if ((this._ContactPersonPhone != value))
				{
					this.OnContactPersonPhoneChanging(value);
					this.SendPropertyChanging();
					this._ContactPersonPhone = value;
					this.SendPropertyChanged("ContactPersonPhone");
					this.OnContactPersonPhoneChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=8)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactPersonEmail", DbType="NVarChar(MAX)")]
		public string ContactPersonEmail
		{
			get
			{
				return this._ContactPersonEmail;
			}
			set
			{
				if ((this._ContactPersonEmail != value))
				{
					this.OnContactPersonEmailChanging(value);
					this.SendPropertyChanging();
					this._ContactPersonEmail = value;
					this.SendPropertyChanged("ContactPersonEmail");
					this.OnContactPersonEmailChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=9)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentTypeId", DbType="Int")]
		public System.Nullable<int> PaymentTypeId
		{
			get
			{
				return this._PaymentTypeId;
			}
			set
			{
				if ((this._PaymentTypeId != value))
				{
					this.OnPaymentTypeIdChanging(value);
					this.SendPropertyChanging();
					this._PaymentTypeId = value;
					this.SendPropertyChanged("PaymentTypeId");
					this.OnPaymentTypeIdChanged();
				}
			}
		}

		[global::System.Runtime.Serialization.DataMember(Order=10)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tag", DbType="NVarChar(100)")]
		public string Tag
		{
			get
			{
				return this._Tag;
			}
			set
			{
				if ((this._Tag != value))
				{
					this.OnTagChanging(value);
					this.SendPropertyChanging();
					this._Tag = value;
					this.SendPropertyChanged("Tag");
					this.OnTagChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=11)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AnnualSum", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> AnnualSum
		{
			get
			{
				return this._AnnualSum;
			}
			set
			{
				if ((this._AnnualSum != value))
				{
					this.OnAnnualSumChanging(value);
					this.SendPropertyChanging();
					this._AnnualSum = value;
					this.SendPropertyChanged("AnnualSum");
					this.OnAnnualSumChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=12)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LicenseAmount", DbType="Int")]
		public System.Nullable<int> LicenseAmount
		{
			get
			{
				return this._LicenseAmount;
			}
			set
			{
				if ((this._LicenseAmount != value))
				{
					this.OnLicenseAmountChanging(value);
					this.SendPropertyChanging();
					this._LicenseAmount = value;
					this.SendPropertyChanged("LicenseAmount");
					this.OnLicenseAmountChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=13)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentForUpgrading", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> PaymentForUpgrading
		{
			get
			{
				return this._PaymentForUpgrading;
			}
			set
			{
				if ((this._PaymentForUpgrading != value))
				{
					this.OnPaymentForUpgradingChanging(value);
					this.SendPropertyChanging();
					this._PaymentForUpgrading = value;
					this.SendPropertyChanged("PaymentForUpgrading");
					this.OnPaymentForUpgradingChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=14)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProffessionDescription", DbType="NVarChar(50)")]
		public string ProffessionDescription
		{
			get
			{
				return this._ProffessionDescription;
			}
			set
			{
				if ((this._ProffessionDescription != value))
				{
					this.OnProffessionDescriptionChanging(value);
					this.SendPropertyChanging();
					this._ProffessionDescription = value;
					this.SendPropertyChanged("ProffessionDescription");
					this.OnProffessionDescriptionChanged();
				}
			}
		}

		[global::System.Runtime.Serialization.DataMember(Order=15)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateDate", DbType="DateTime")]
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
					this.OnUpdateDateChanging(value);
					this.SendPropertyChanging();
					this._UpdateDate = value;
					this.SendPropertyChanged("UpdateDate");
					this.OnUpdateDateChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=16)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreated", DbType="DateTime")]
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
					this.OnDateCreatedChanging(value);
					this.SendPropertyChanging();
					this._DateCreated = value;
					this.SendPropertyChanged("DateCreated");
					this.OnDateCreatedChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=17)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateBy", DbType="Int")]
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
					this.OnUpdateByChanging(value);
					this.SendPropertyChanging();
					this._UpdateBy = value;
					this.SendPropertyChanged("UpdateBy");
					this.OnUpdateByChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=18)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WebSite", DbType="NVarChar(50)")]
		public string WebSite
		{
			get
			{
				return this._WebSite;
			}
			set
			{
				if ((this._WebSite != value))
				{
					this.OnWebSiteChanging(value);
					this.SendPropertyChanging();
					this._WebSite = value;
					this.SendPropertyChanged("WebSite");
					this.OnWebSiteChanged();
				}
			}
		}

		[global::System.Runtime.Serialization.DataMember(Order=19)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Remarks", DbType="NVarChar(100)")]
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
					this.OnRemarksChanging(value);
					this.SendPropertyChanging();
					this._Remarks = value;
					this.SendPropertyChanged("Remarks");
					this.OnRemarksChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=20, EmitDefaultValue=false)]
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TableOrganization_TableWorkOrder", Storage="_TableWorkOrders", ThisKey="OrganizationId", OtherKey="CustomerId")]
		public EntitySet<TableWorkOrder> TableWorkOrders
		{
			get
			{
				if (this.serializing && !this._TableWorkOrders.HasLoadedOrAssignedValues) return null;
				return this._TableWorkOrders;
			}
			set
			{
				this._TableWorkOrders.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TableOrganization_TableWorkOrder1", Storage="_TableWorkOrders1", ThisKey="OrganizationId", OtherKey="ContractorId")]
		[global::System.Runtime.Serialization.DataMember(Order=21, EmitDefaultValue=false)]
		public EntitySet<TableWorkOrder> TableWorkOrders1
		{
			get
			{
				if (this.serializing && !this._TableWorkOrders1.HasLoadedOrAssignedValues) return null;
				return this._TableWorkOrders1;
			}
			set
			{
				this._TableWorkOrders1.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_TableWorkOrders(TableWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.TableOrganization = this;
		}
		
		private void detach_TableWorkOrders(TableWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.TableOrganization = null;
		}
		
		private void attach_TableWorkOrders1(TableWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.TableOrganization1 = this;
		}
		
		private void detach_TableWorkOrders1(TableWorkOrder entity)
		{
			this.SendPropertyChanging();
			entity.TableOrganization1 = null;
		}
        
        bool serializing;

        private void Initialize()
        {
            this._TableWorkOrders = new EntitySet<TableWorkOrder>(new Action<TableWorkOrder>(this.attach_TableWorkOrders), new Action<TableWorkOrder>(this.detach_TableWorkOrders));
            this._TableWorkOrders1 = new EntitySet<TableWorkOrder>(new Action<TableWorkOrder>(this.attach_TableWorkOrders1), new Action<TableWorkOrder>(this.detach_TableWorkOrders1));
            OnCreated();
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [global::System.Runtime.Serialization.OnDeserializing]
        public void OnDeserializing(StreamingContext context)
        {
            Initialize();
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [global::System.Runtime.Serialization.OnSerializing]
        public void OnSerializing(StreamingContext context)
        {
            this.serializing = true;
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [global::System.Runtime.Serialization.OnSerialized]
        public void OnSerialized(StreamingContext context)
        {
            this.serializing = false;
        }
	}

	[global::System.Runtime.Serialization.DataContractAttribute()]
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TableOrganizationRelations")]
	public partial class TableOrganizationRelation : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _RelationId;
		
		private System.Nullable<int> _CustomerId;
		
		private System.Nullable<int> _ContractorId;
		
		private string _CustomerCode;
		
		private string _ContarctorCode;
		
		private System.Nullable<decimal> _DefaultTimeDurationDays;
		
		private System.Nullable<int> _DefaultTimeDurationWeeks;
		
		private System.Nullable<int> _DefaultTimeDurationMonth;
		
		private System.Nullable<decimal> _DefaultCost;
		
		private System.Nullable<int> _DataOwnerId;

		private System.Nullable<int> _DefaultDeviationParameter;
		
		private System.Nullable<System.DateTime> _UpdateDate;
		
		private System.Nullable<System.DateTime> _DateCreated;
		
		private System.Nullable<int> _UpdateBy;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnRelationIdChanging(int value);
		partial void OnRelationIdChanged();
		partial void OnCustomerIdChanging(System.Nullable<int> value);
		partial void OnCustomerIdChanged();
		partial void OnContractorIdChanging(System.Nullable<int> value);
		partial void OnContractorIdChanged();
		partial void OnCustomerCodeChanging(string value);
		partial void OnCustomerCodeChanged();
		partial void OnContarctorCodeChanging(string value);
		partial void OnContarctorCodeChanged();
		partial void OnDefaultTimeDurationDaysChanging(System.Nullable<decimal> value);
		partial void OnDefaultTimeDurationDaysChanged();
		partial void OnDefaultTimeDurationWeeksChanging(System.Nullable<int> value);
		partial void OnDefaultTimeDurationWeeksChanged();
		partial void OnDefaultTimeDurationMonthChanging(System.Nullable<int> value);
		partial void OnDefaultTimeDurationMonthChanged();
		partial void OnDefaultCostChanging(System.Nullable<decimal> value);
		partial void OnDefaultCostChanged();
		partial void OnDataOwnerIdChanging(System.Nullable<int> value);
		partial void OnDataOwnerIdChanged();
		partial void OnDefaultDeviationParameterChanging(System.Nullable<int> value);
		partial void OnDefaultDeviationParameterChanged();
		partial void OnUpdateDateChanging(System.Nullable<System.DateTime> value);
		partial void OnUpdateDateChanged();
		partial void OnDateCreatedChanging(System.Nullable<System.DateTime> value);
		partial void OnDateCreatedChanged();
		partial void OnUpdateByChanging(System.Nullable<int> value);
		partial void OnUpdateByChanged();
		#endregion
		
		public TableOrganizationRelation()
		{
			this.Initialize();
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=1)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RelationId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int RelationId
		{
			get
			{
				return this._RelationId;
			}
			set
			{
				if ((this._RelationId != value))
				{
					this.OnRelationIdChanging(value);
					this.SendPropertyChanging();
					this._RelationId = value;
					this.SendPropertyChanged("RelationId");
					this.OnRelationIdChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=2)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerId", DbType="Int")]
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
					this.OnCustomerIdChanging(value);
					this.SendPropertyChanging();
					this._CustomerId = value;
					this.SendPropertyChanged("CustomerId");
					this.OnCustomerIdChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=3)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContractorId", DbType="Int")]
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
					this.OnContractorIdChanging(value);
					this.SendPropertyChanging();
					this._ContractorId = value;
					this.SendPropertyChanged("ContractorId");
					this.OnContractorIdChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=4)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CustomerCode", DbType="NVarChar(50)")]
		public string CustomerCode
		{
			get
			{
				return this._CustomerCode;
			}
			set
			{
				if ((this._CustomerCode != value))
				{
					this.OnCustomerCodeChanging(value);
					this.SendPropertyChanging();
					this._CustomerCode = value;
					this.SendPropertyChanged("CustomerCode");
					this.OnCustomerCodeChanged();
				}
			}
		}

		[global::System.Runtime.Serialization.DataMember(Order=5)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContarctorCode", DbType="NVarChar(50)")]
		public string ContarctorCode
		{
			get
			{
				return this._ContarctorCode;
			}
			set
			{
				if ((this._ContarctorCode != value))
				{
					this.OnContarctorCodeChanging(value);
					this.SendPropertyChanging();
					this._ContarctorCode = value;
					this.SendPropertyChanged("ContarctorCode");
					this.OnContarctorCodeChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=6)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultTimeDurationDays", DbType="decimal(10,4)")]
		public System.Nullable<decimal> DefaultTimeDurationDays
		{
			get
			{
				return this._DefaultTimeDurationDays;
			}
			set
			{
				if ((this._DefaultTimeDurationDays != value))
				{
					this.OnDefaultTimeDurationDaysChanging(value);
					this.SendPropertyChanging();
					this._DefaultTimeDurationDays = value;
					this.SendPropertyChanged("DefaultTimeDurationDays");
					this.OnDefaultTimeDurationDaysChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=7)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultTimeDurationWeeks", DbType="Int")]
		public System.Nullable<int> DefaultTimeDurationWeeks
		{
			get
			{
				return this._DefaultTimeDurationWeeks;
			}
			set
			{
				if ((this._DefaultTimeDurationWeeks != value))
				{
					this.OnDefaultTimeDurationWeeksChanging(value);
					this.SendPropertyChanging();
					this._DefaultTimeDurationWeeks = value;
					this.SendPropertyChanged("DefaultTimeDurationWeeks");
					this.OnDefaultTimeDurationWeeksChanged();
				}
			}
		}

		[global::System.Runtime.Serialization.DataMember(Order=8)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultTimeDurationMonth", DbType="Int")]
		public System.Nullable<int> DefaultTimeDurationMonth
		{
			get
			{
				return this._DefaultTimeDurationMonth;
			}
			set
			{
				if ((this._DefaultTimeDurationMonth != value))
				{
					this.OnDefaultTimeDurationMonthChanging(value);
					this.SendPropertyChanging();
					this._DefaultTimeDurationMonth = value;
					this.SendPropertyChanged("DefaultTimeDurationMonth");
					this.OnDefaultTimeDurationMonthChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=9)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultCost", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> DefaultCost
		{
			get
			{
				return this._DefaultCost;
			}
			set
			{
				if ((this._DefaultCost != value))
				{
					this.OnDefaultCostChanging(value);
					this.SendPropertyChanging();
					this._DefaultCost = value;
					this.SendPropertyChanged("DefaultCost");
					this.OnDefaultCostChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=10)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataOwnerId", DbType="Int")]
		public System.Nullable<int> DataOwnerId
		{
			get
			{
				return this._DataOwnerId;
			}
			set
			{
				if ((this._DataOwnerId != value))
				{
					this.OnDataOwnerIdChanging(value);
					this.SendPropertyChanging();
					this._DataOwnerId = value;
					this.SendPropertyChanged("DataOwnerId");
					this.OnDataOwnerIdChanged();
				}
			}
		}

		[global::System.Runtime.Serialization.DataMember(Order=11)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultDeviationParameter", DbType="Int")]
		public System.Nullable<int> DefaultDeviationParameter
		{
			get
			{
				return this._DefaultDeviationParameter;
			}
			set
			{
				if ((this._DefaultDeviationParameter != value))
				{
					this.OnDefaultDeviationParameterChanging(value);
					this.SendPropertyChanging();
					this._DefaultDeviationParameter = value;
					this.SendPropertyChanged("DefaultDeviationParameter");
					this.OnDefaultDeviationParameterChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=12)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateDate", DbType="DateTime")]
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
					this.OnUpdateDateChanging(value);
					this.SendPropertyChanging();
					this._UpdateDate = value;
					this.SendPropertyChanged("UpdateDate");
					this.OnUpdateDateChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=13)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreated", DbType="DateTime")]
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
					this.OnDateCreatedChanging(value);
					this.SendPropertyChanging();
					this._DateCreated = value;
					this.SendPropertyChanged("DateCreated");
					this.OnDateCreatedChanged();
				}
			}
		}
		
		[global::System.Runtime.Serialization.DataMember(Order=14)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateBy", DbType="Int")]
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
					this.OnUpdateByChanging(value);
					this.SendPropertyChanging();
					this._UpdateBy = value;
					this.SendPropertyChanged("UpdateBy");
					this.OnUpdateByChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        private void Initialize()
        {
            OnCreated();
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [global::System.Runtime.Serialization.OnDeserializing]
        public void OnDeserializing(StreamingContext context)
        {
            Initialize();
        }
	}
}
#pragma warning restore 1591
