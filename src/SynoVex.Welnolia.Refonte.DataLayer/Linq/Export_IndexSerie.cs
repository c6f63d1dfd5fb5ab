/*
 * Maps each row of Export.IndexSerie to an object a LINQ to SQL DataContext can track: a setter
 * given a different value raises PropertyChanging, stores it, then raises PropertyChanged.
 * IdTypeChangementSerie and the Export_TypeChangementSerie reference hold the same link twice.
 * Setting the reference rewrites the key and moves this row between the types' Export_IndexSerie
 * collections. Writing the key directly is refused once the reference is loaded or assigned.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// One change of kind IdTypeChangementSerie recorded at Quand for export.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Export.IndexSerie")]
	public partial class Export_IndexSerie : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One static args object with an empty name is shared by every instance, since
		/// PropertyChanging here never names the property about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdTypeChangementSerie;
		
		private int _IdSerie;
		
		private System.DateTime _Quand;
		
		private EntityRef<Export_TypeChangementSerie> _Export_TypeChangementSerie;
		
		public Export_IndexSerie()
		{
			this._Export_TypeChangementSerie = default(EntityRef<Export_TypeChangementSerie>);
		}
		
		/// <summary>
		/// IsDbGenerated keeps Id out of the INSERT, and AutoSync.OnInsert copies the identity back
		/// into _Id afterwards, so any Id set before insert is replaced.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeChangementSerie", DbType="TinyInt NOT NULL")]
		public byte IdTypeChangementSerie
		{
			get
			{
				return this._IdTypeChangementSerie;
			}
			set
			{
				if ((this._IdTypeChangementSerie != value))
				{
					// Once the reference is loaded or assigned, the key may only change through
					// Export_TypeChangementSerie, which keeps key and entity equal; a direct write
					// throws before any event is raised.
					if (this._Export_TypeChangementSerie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeChangementSerie = value;
					this.SendPropertyChanged("IdTypeChangementSerie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSerie", DbType="Int NOT NULL")]
		public int IdSerie
		{
			get
			{
				return this._IdSerie;
			}
			set
			{
				if ((this._IdSerie != value))
				{
					this.SendPropertyChanging();
					this._IdSerie = value;
					this.SendPropertyChanged("IdSerie");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexSerie_TypeChangementSerie", Storage="_Export_TypeChangementSerie", ThisKey="IdTypeChangementSerie", OtherKey="Id", IsForeignKey=true)]
		public Export_TypeChangementSerie Export_TypeChangementSerie
		{
			get
			{
				return this._Export_TypeChangementSerie.Entity;
			}
			set
			{
				Export_TypeChangementSerie previousValue = this._Export_TypeChangementSerie.Entity;
				// Runs for a different entity, and also for the same one while the reference has
				// never been loaded or assigned.
				if (((previousValue != value) 
					|| (this._Export_TypeChangementSerie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before Remove, so a removal callback that sets
						// this property to null finds previousValue already null and stops instead
						// of recursing.
						this._Export_TypeChangementSerie.Entity = null;
						previousValue.Export_IndexSerie.Remove(this);
					}
					this._Export_TypeChangementSerie.Entity = value;
					if ((value != null))
					{
						value.Export_IndexSerie.Add(this);
						// The key follows the entity: a type with Id 4 sets IdTypeChangementSerie
						// to 4, and null resets it to 0, with no separate event for the key.
						this._IdTypeChangementSerie = value.Id;
					}
					else
					{
						this._IdTypeChangementSerie = default(byte);
					}
					this.SendPropertyChanged("Export_TypeChangementSerie");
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
