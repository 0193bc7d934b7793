/*
 * LINQ to SQL mapping for the dbo.LookupRolls table plus a data context that exposes it.
 * LookupRoll maps RollId as the integer primary key and RollDescription as an nvarchar(50). Its
 * setters raise PropertyChanging before and PropertyChanged after each real change, which lets the
 * context's change tracking record original values for SubmitChanges. lqLookupsDataContext
 * connects either through the configured LANVOVEXConnectionString or through a supplied
 * connection, and returns the table through LookupRolls.
 */
namespace LANVOVEX.Dal {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LookupRolls")]
	public partial class LookupRoll : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so nothing is allocated per set; listeners are not told which property is about
		/// to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _RollId;
		
		private string _RollDescription;

	#region Extensibility Method Definitions
		/// <summary>
		/// Partial hooks that another part of the class may implement; unimplemented ones cost
		/// nothing, because calls to them are removed.
		/// </summary>
		partial void OnCreated();
		partial void OnRollIdChanging(int value);
		partial void OnRollIdChanged();
		partial void OnRollDescriptionChanging(string value);
		partial void OnRollDescriptionChanged();
	#endregion

		public LookupRoll()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RollId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int RollId
		{
			get
			{
				return this._RollId;
			}
			set
			{
				// Assigning the current value does nothing: no hooks run, no events fire and the
				// context sees no change. Otherwise the order is hook, PropertyChanging, store,
				// PropertyChanged, hook.
				if ((this._RollId != value))
				{
					this.OnRollIdChanging(value);
					this.SendPropertyChanging();
					this._RollId = value;
					this.SendPropertyChanged("RollId");
					this.OnRollIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RollDescription", DbType="NVarChar(50)")]
		public string RollDescription
		{
			get
			{
				return this._RollDescription;
			}
			set
			{
				// String comparison is by value, so setting an equal string, or null over null, is
				// also ignored.
				if ((this._RollDescription != value))
				{
					this.OnRollDescriptionChanging(value);
					this.SendPropertyChanging();
					this._RollDescription = value;
					this.SendPropertyChanged("RollDescription");
					this.OnRollDescriptionChanged();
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
	}

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="LANVOVEX")]
	public partial class lqLookupsDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Attribute-based mapping read from the classes, shared by every instance built without an
		/// explicit mapping source.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
			
	#region Extensibility Method Definitions
		partial void OnCreated();
	#endregion

		/// <summary>
		/// Reads the LANVOVEXConnectionString entry from configuration; if the entry is absent, the
		/// indexer returns null and construction throws.
		/// </summary>
		public lqLookupsDataContext() : 
				base(new System.Data.SqlClient.SqlConnection(global::System.Configuration.ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString), mappingSource)
		{
			OnCreated();
		}
		
		public lqLookupsDataContext(string connection) : 
				base(new System.Data.SqlClient.SqlConnection(connection), mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// The given connection is used as is rather than wrapped in a new SqlConnection.
		/// </summary>
		public lqLookupsDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public lqLookupsDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(new System.Data.SqlClient.SqlConnection(connection), mappingSource)
		{
			OnCreated();
		}
		
		public lqLookupsDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// Returns the queryable table; a query reaches the database only when it is enumerated.
		/// </summary>
		public System.Data.Linq.Table<LookupRoll> LookupRolls
		{
			get
			{
				return this.GetTable<LookupRoll>();
			}
		}
	}
}
