using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace LANVOVEX.Dict
{
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="CYBERIO")]
	public partial class lqDictDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion
		
		public lqDictDataContext() : 
				base(new System.Data.SqlClient.SqlConnection(global::System.Configuration.ConfigurationManager.ConnectionStrings["LANVOVEXConnectionString"].ConnectionString), mappingSource)
		{
			OnCreated();
		}
		
		public lqDictDataContext(string connection) : 
				base(new System.Data.SqlClient.SqlConnection(connection), mappingSource)
		{
			OnCreated();
		}
		
		public lqDictDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public lqDictDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(new System.Data.SqlClient.SqlConnection(connection), mappingSource)
		{
			OnCreated();
		}
		
		public lqDictDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<Dict> Dicts
		{
			get
			{
				return this.GetTable<Dict>();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Dict")]
	public partial class Dict : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _DictTerm;
		
		private string _en;
		
		private string _he;
		
		private string _ru;
		
		private System.Nullable<System.DateTime> _InsertDate;
		
    #region Extensibility Method Definitions
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnDictTermChanging(string value);
    partial void OnDictTermChanged();
    partial void OnenChanging(string value);
    partial void OnenChanged();
    partial void OnheChanging(string value);
    partial void OnheChanged();
    partial void OnruChanging(string value);
    partial void OnruChanged();
    partial void OnInsertDateChanging(System.Nullable<System.DateTime> value);
    partial void OnInsertDateChanged();
    #endregion
		
		public Dict()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DictTerm", DbType="NVarChar(255) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string DictTerm
		{
			get
			{
				return this._DictTerm;
			}
			set
			{
				if ((this._DictTerm != value))
				{
					this.OnDictTermChanging(value);
					this.SendPropertyChanging();
					this._DictTerm = value;
					this.SendPropertyChanged("DictTerm");
					this.OnDictTermChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_en", DbType="NVarChar(MAX)")]
		public string en
		{
			get
			{
				return this._en;
			}
			set
			{
				if ((this._en != value))
				{
					this.OnenChanging(value);
					this.SendPropertyChanging();
					this._en = value;
					this.SendPropertyChanged("en");
					this.OnenChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_he", DbType="NVarChar(MAX)")]
		public string he
		{
			get
			{
				return this._he;
			}
			set
			{
				if ((this._he != value))
				{
					this.OnheChanging(value);
					this.SendPropertyChanging();
					this._he = value;
					this.SendPropertyChanged("he");
					this.OnheChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ru", DbType="NVarChar(MAX)")]
		public string ru
		{
			get
			{
				return this._ru;
			}
			set
			{
				if ((this._ru != value))
				{
					this.OnruChanging(value);
					this.SendPropertyChanging();
					this._ru = value;
					this.SendPropertyChanged("ru");
					this.OnruChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InsertDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> InsertDate
		{
			get
			{
				return this._InsertDate;
			}
			set
			{
				if ((this._InsertDate != value))
				{
					this.OnInsertDateChanging(value);
					this.SendPropertyChanging();
					this._InsertDate = value;
					this.SendPropertyChanged("InsertDate");
					this.OnInsertDateChanged();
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
}
#pragma warning restore 1591
