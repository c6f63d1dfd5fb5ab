/*
 * Maps a row of a change log for the item identified by IdOeuvre, with a reference to
 * Export_TypeChangementOeuvre giving the kind of change and Quand giving its time. The database
 * numbers the rows, and the kind key follows its reference once that reference is set. Each setter
 * raises PropertyChanging before and PropertyChanged after a real change, so LINQ to SQL tracks
 * the edit.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// One change of kind IdTypeChangementOeuvre recorded at Quand for export.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Export.IndexOeuvre")]
	public partial class Export_IndexOeuvre : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangementOeuvre;
		
		/// <summary>
		/// A plain int, unlike Enregistrement_RedactionTitre.IdOeuvre: it has no reference object
		/// and no null, and nothing here checks it against another row.
		/// </summary>
		private int _IdOeuvre;
		
		private System.DateTime _Quand;
		
		private EntityRef<Export_TypeChangementOeuvre> _Export_TypeChangementOeuvre;
		
		public Export_IndexOeuvre()
		{
			this._Export_TypeChangementOeuvre = default(EntityRef<Export_TypeChangementOeuvre>);
		}
		
		/// <summary>
		/// Identity column: the database fills Id on insert and LINQ to SQL copies it back, so
		/// before that a new row reads 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeChangementOeuvre", DbType="TinyInt NOT NULL")]
		public byte IdTypeChangementOeuvre
		{
			get
			{
				return this._IdTypeChangementOeuvre;
			}
			set
			{
				if ((this._IdTypeChangementOeuvre != value))
				{
					// Once Export_TypeChangementOeuvre is loaded or assigned, the key may change
					// only through that reference, so a direct change throws rather than let the
					// key and the object disagree.
					if (this._Export_TypeChangementOeuvre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeChangementOeuvre = value;
					this.SendPropertyChanged("IdTypeChangementOeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvre", DbType="Int NOT NULL")]
		public int IdOeuvre
		{
			get
			{
				return this._IdOeuvre;
			}
			set
			{
				if ((this._IdOeuvre != value))
				{
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quand", DbType="DateTime NOT NULL")]
		public System.DateTime Quand
		{
			get
			{
				return this._Quand;
			}
			set
			{
				if ((this._Quand != value))
				{
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexOeuvre_TypeChangementOeuvre", Storage="_Export_TypeChangementOeuvre", ThisKey="IdTypeChangementOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Export_TypeChangementOeuvre Export_TypeChangementOeuvre
		{
			get
			{
				return this._Export_TypeChangementOeuvre.Entity;
			}
			set
			{
				Export_TypeChangementOeuvre previousValue = this._Export_TypeChangementOeuvre.Entity;
				// The second condition runs the body on the first assignment even when old and new
				// are both null, so the reference becomes assigned.
				if (((previousValue != value) 
					|| (this._Export_TypeChangementOeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove, so a re-entrant null assignment during Remove
						// sees no change and stops.
						this._Export_TypeChangementOeuvre.Entity = null;
						previousValue.Export_IndexOeuvre.Remove(this);
					}
					this._Export_TypeChangementOeuvre.Entity = value;
					if ((value != null))
					{
						value.Export_IndexOeuvre.Add(this);
						// Example: assigning a kind with Id 2 gives IdTypeChangementOeuvre 2;
						// assigning null gives 0, the byte default.
						this._IdTypeChangementOeuvre = value.Id;
					}
					else
					{
						this._IdTypeChangementOeuvre = default(byte);
					}
					this.SendPropertyChanged("Export_TypeChangementOeuvre");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Skips the raise when nobody listens; the argument object is the shared one with an empty
		/// name.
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
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
