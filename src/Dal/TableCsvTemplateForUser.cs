/*
 * A LINQ to SQL entity for one row of dbo.TableCsvTemplateForUser: one field of a CSV template,
 * with its lookup field, order, mapped column name, key flag and file column name. Every setter
 * that really changes a value raises PropertyChanging before the write and PropertyChanged after
 * it, which lets a DataContext track the edit. Two EntityRef associations link the row to a
 * Lookup_CsvField and a TableCsvTemplate. Setting either one updates the parent's
 * TableCsvTemplateForUsers collection and the matching foreign key column together. DataMember
 * orders fix the serialized layout, and Initialize runs both on construction and before
 * deserialization.
 */
namespace LANVOVEX.Dal
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using System.Xml.Serialization;
	using System.Runtime.Serialization;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.TableCsvTemplateForUser")]
	[DataContract]
	public class TableCsvTemplateForUser : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty name serves every setter, since the changing event
		/// never names the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _Idx;
		private int _templateId;
		private System.Nullable<int> _CsvTemplate_FieldId;
		private System.Nullable<int> _CsvTemplate_FieldOrder;
		private string _MappedColName;
		private System.Nullable<bool> _IsKey;
		private string _FileColumnName;
		/// <summary>
		/// Lookup_CsvField and TableCsvTemplate hold the associated entities;
		/// HasLoadedOrAssignedValue reports whether each has been loaded or set, and the key
		/// setters check it.
		/// </summary>
		private EntityRef<Lookup_CsvField> _Lookup_CsvField;
		private EntityRef<TableCsvTemplate> _TableCsvTemplate;
		public TableCsvTemplateForUser()
		{
			this.Initialize();
		}
		/// <summary>
		/// The identity value comes from the database, and AutoSync.OnInsert copies it back into
		/// the entity after an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Idx", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true), DataMember(Order = 1)]
		public int Idx
		{
			get
			{
				return this._Idx;
			}
			set
			{
				if ((this._Idx != value))
				{
					this.SendPropertyChanging();
					this._Idx = value;
					this.SendPropertyChanged("Idx");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_templateId", DbType="Int NOT NULL"), DataMember(Order = 2)]
		public int templateId
		{
			get
			{
				return this._templateId;
			}
			set
			{
				if ((this._templateId != value))
				{
					// Once the template reference is loaded or assigned, the raw key cannot be
					// changed on its own, because it would then disagree with the reference;
					// change it through the TableCsvTemplate property instead.
					if (this._TableCsvTemplate.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._templateId = value;
					this.SendPropertyChanged("templateId");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CsvTemplate_FieldId", DbType="Int"), DataMember(Order = 3)]
		public System.Nullable<int> CsvTemplate_FieldId
		{
			get
			{
				return this._CsvTemplate_FieldId;
			}
			set
			{
				if ((this._CsvTemplate_FieldId != value))
				{
					// Same guard as templateId: with the lookup reference loaded or set,
					// CsvTemplate_FieldId must change through Lookup_CsvField.
					if (this._Lookup_CsvField.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CsvTemplate_FieldId = value;
					this.SendPropertyChanged("CsvTemplate_FieldId");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CsvTemplate_FieldOrder", DbType="Int"), DataMember(Order = 4)]
		public System.Nullable<int> CsvTemplate_FieldOrder
		{
			get
			{
				return this._CsvTemplate_FieldOrder;
			}
			set
			{
				if ((this._CsvTemplate_FieldOrder != value))
				{
					this.SendPropertyChanging();
					this._CsvTemplate_FieldOrder = value;
					this.SendPropertyChanged("CsvTemplate_FieldOrder");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MappedColName", DbType="NVarChar(50)"), DataMember(Order = 5)]
		public string MappedColName
		{
			get
			{
				return this._MappedColName;
			}
			set
			{
				if ((this._MappedColName != value))
				{
					this.SendPropertyChanging();
					this._MappedColName = value;
					this.SendPropertyChanged("MappedColName");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsKey", DbType="Bit"), DataMember(Order = 6)]
		public System.Nullable<bool> IsKey
		{
			get
			{
				return this._IsKey;
			}
			set
			{
				if ((this._IsKey != value))
				{
					this.SendPropertyChanging();
					this._IsKey = value;
					this.SendPropertyChanged("IsKey");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FileColumnName", DbType="NVarChar(50)"), DataMember(Order = 7)]
		public string FileColumnName
		{
			get
			{
				return this._FileColumnName;
			}
			set
			{
				if ((this._FileColumnName != value))
				{
					this.SendPropertyChanging();
					this._FileColumnName = value;
					this.SendPropertyChanged("FileColumnName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Lookup_CsvField_TableCsvTemplateForUser", Storage="_Lookup_CsvField", ThisKey="CsvTemplate_FieldId", OtherKey="Idx", IsForeignKey=true)]
		public Lookup_CsvField Lookup_CsvField
		{
			get
			{
				return this._Lookup_CsvField.Entity;
			}
			set
			{
				Lookup_CsvField previousValue = this._Lookup_CsvField.Entity;
				// The second test lets the first assignment run even when the value equals the
				// current one, such as null, so the reference is still marked as assigned.
				if (((previousValue != value) 
							|| (this._Lookup_CsvField.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Entity is set to null before Remove, so if the removal re-enters this
					// setter, it finds null and the check above stops it.
					if ((previousValue != null))
					{
						this._Lookup_CsvField.Entity = null;
						previousValue.TableCsvTemplateForUsers.Remove(this);
					}
					this._Lookup_CsvField.Entity = value;
					if ((value != null))
					{
						value.TableCsvTemplateForUsers.Add(this);
						// The key field is written directly because the CsvTemplate_FieldId setter
						// would throw now that a reference is held. For example, assigning a
						// lookup with Idx 5 sets the key to 5, and assigning null sets it to null.
						this._CsvTemplate_FieldId = value.Idx;
					}
					else
					{
						this._CsvTemplate_FieldId = default(Nullable<int>);
					}
					this.SendPropertyChanged("Lookup_CsvField");
				}
			}
		}
		
		/// <summary>
		/// With DeleteOnNull, setting this reference to null marks the row for deletion on the next
		/// SubmitChanges, not just unlinked.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="TableCsvTemplate_TableCsvTemplateForUser", Storage="_TableCsvTemplate", ThisKey="templateId", OtherKey="idx", IsForeignKey=true, DeleteRule="CASCADE", DeleteOnNull=true)]
		public TableCsvTemplate TableCsvTemplate
		{
			get
			{
				return this._TableCsvTemplate.Entity;
			}
			set
			{
				TableCsvTemplate previousValue = this._TableCsvTemplate.Entity;
				if (((previousValue != value) 
							|| (this._TableCsvTemplate.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TableCsvTemplate.Entity = null;
						previousValue.TableCsvTemplateForUsers.Remove(this);
					}
					this._TableCsvTemplate.Entity = value;
					if ((value != null))
					{
						value.TableCsvTemplateForUsers.Add(this);
						this._templateId = value.idx;
					}
					else
					{
						// templateId is a non-nullable int, so clearing the template leaves the
						// key at 0, not null.
						this._templateId = default(int);
					}
					this.SendPropertyChanged("TableCsvTemplate");
				}
			}
		}

		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each write, with no property name, so the change tracker can record the
		/// original state.
		/// </summary>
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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The data contract serializer does not run the constructor, so the EntityRef fields are
		/// reset here before the members are filled.
		/// </summary>
		[global::System.Runtime.Serialization.OnDeserializing()]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void OnDeserializing(StreamingContext context)
		{
			this.Initialize();
		}
		private void Initialize()
		{
			// A default EntityRef holds no entity and has no loaded or assigned value.
			this._Lookup_CsvField = default(EntityRef<Lookup_CsvField>);
			this._TableCsvTemplate = default(EntityRef<TableCsvTemplate>);
		}
	}
}
#pragma warning restore 1591
