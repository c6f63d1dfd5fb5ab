/*
 * Maps one row of the Serie.Liaison table for LINQ to SQL, joining a series to a second series
 * together with a link type and a source. Each foreign key exists twice, as a raw id column and as
 * an EntityRef to the related entity. The id setters refuse changes once the matching reference is
 * loaded or assigned. The reference setters keep the id, the reference and the other entity's
 * collection in step. Every change raises PropertyChanging before the field is written and
 * PropertyChanged after it.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.Liaison")]
	public class Serie_Liaison : SynoVex.Welnolia.Refonte.DataLayer.Linq.EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by every row and every property, so PropertyChanging handlers
		/// learn that something will change but never which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		private int _Id;
		
		private int _IdSerie;
		
		private int _IdSerieLie;
		
		private short _IdTypeLiaison;
		
		private byte _IdSource;
		
		/// <summary>
		/// Serie_Serie is referenced twice: this ref backs IdSerie and the next one backs
		/// IdSerieLie, and each adds the row to a different collection on the series.
		/// </summary>
		private EntityRef<Serie_Serie> _Serie_Serie;
		
		private EntityRef<Serie_Serie> _IdSerieLieSerie_Serie;
		
		private EntityRef<Global_Source> _Global_Source;
		
		private EntityRef<Serie_TypeLiaison> _Serie_TypeLiaison;
		/// <summary>
		/// Each EntityRef starts empty and unloaded, so HasLoadedOrAssignedValue stays false until
		/// a related entity is read or assigned.
		/// </summary>
		public Serie_Liaison()
		{
			this._Serie_Serie = default(EntityRef<Serie_Serie>);
			this._IdSerieLieSerie_Serie = default(EntityRef<Serie_Serie>);
			this._Global_Source = default(EntityRef<Global_Source>);
			this._Serie_TypeLiaison = default(EntityRef<Serie_TypeLiaison>);
		}
		
		/// <summary>
		/// The database generates this identity, and AutoSync.OnInsert copies it back after the
		/// insert, so an unsaved row keeps 0 unless it is set by hand.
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
				// Assigning the current value is ignored, so no change events fire.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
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
					// Once Serie_Serie has been read or assigned, the id may only change through
					// that property, which keeps the id and the loaded series from disagreeing.
					if (this._Serie_Serie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSerie = value;
					this.SendPropertyChanged("IdSerie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSerieLie", DbType="Int NOT NULL")]
		public int IdSerieLie
		{
			get
			{
				return this._IdSerieLie;
			}
			set
			{
				if ((this._IdSerieLie != value))
				{
					// The same rule applies to the second series link, which is changed through
					// IdSerieLieSerie_Serie once that reference holds a value.
					if (this._IdSerieLieSerie_Serie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSerieLie = value;
					this.SendPropertyChanged("IdSerieLie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeLiaison", DbType="SmallInt NOT NULL")]
		public short IdTypeLiaison
		{
			get
			{
				return this._IdTypeLiaison;
			}
			set
			{
				if ((this._IdTypeLiaison != value))
				{
					if (this._Serie_TypeLiaison.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeLiaison = value;
					this.SendPropertyChanged("IdTypeLiaison");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSource", DbType="TinyInt NOT NULL")]
		public byte IdSource
		{
			get
			{
				return this._IdSource;
			}
			set
			{
				if ((this._IdSource != value))
				{
					if (this._Global_Source.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSource = value;
					this.SendPropertyChanged("IdSource");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Liaison_Serie", Storage="_Serie_Serie", ThisKey="IdSerie", OtherKey="Id", IsForeignKey=true)]
		public Serie_Serie Serie_Serie
		{
			get
			{
				return this._Serie_Serie.Entity;
			}
			set
			{
				// Reading Entity can trigger the deferred load of the related series, so
				// previousValue reflects the stored link.
				Serie_Serie previousValue = this._Serie_Serie.Entity;
				// The body also runs when the same value is assigned to a reference that was never
				// loaded or assigned. For example, a new row with IdSerie set to 5 followed by
				// Serie_Serie = null goes through and resets IdSerie to 0.
				if (((previousValue != value) 
							|| (this._Serie_Serie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old series drops this row, so any
						// call back into this setter from that removal finds null on both sides
						// and does nothing.
						this._Serie_Serie.Entity = null;
						previousValue.Serie_Liaison.Remove(this);
					}
					this._Serie_Serie.Entity = value;
					if ((value != null))
					{
						value.Serie_Liaison.Add(this);
						// The key field is written directly, bypassing the IdSerie setter and its
						// exception, so only "Serie_Serie" is announced.
						this._IdSerie = value.Id;
					}
					else
					{
						this._IdSerie = default(int);
					}
					this.SendPropertyChanged("Serie_Serie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Liaison_SerieLie", Storage="_IdSerieLieSerie_Serie", ThisKey="IdSerieLie", OtherKey="Id", IsForeignKey=true)]
		public Serie_Serie IdSerieLieSerie_Serie
		{
			get
			{
				return this._IdSerieLieSerie_Serie.Entity;
			}
			set
			{
				Serie_Serie previousValue = this._IdSerieLieSerie_Serie.Entity;
				if (((previousValue != value) 
							|| (this._IdSerieLieSerie_Serie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdSerieLieSerie_Serie.Entity = null;
						// The old second series removes this row from Liaison_SerieLie rather than
						// Serie_Liaison, which keeps the two series links in separate collections.
						previousValue.Liaison_SerieLie.Remove(this);
					}
					this._IdSerieLieSerie_Serie.Entity = value;
					if ((value != null))
					{
						value.Liaison_SerieLie.Add(this);
						this._IdSerieLie = value.Id;
					}
					else
					{
						this._IdSerieLie = default(int);
					}
					this.SendPropertyChanged("IdSerieLieSerie_Serie");
				}
			}
		}
		
		/// <summary>
		/// Global_Source and Serie_TypeLiaison follow the same pattern, each keeping this row in
		/// its own Serie_Liaison collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Liaison_Source", Storage="_Global_Source", ThisKey="IdSource", OtherKey="Id", IsForeignKey=true)]
		public Global_Source Global_Source
		{
			get
			{
				return this._Global_Source.Entity;
			}
			set
			{
				Global_Source previousValue = this._Global_Source.Entity;
				if (((previousValue != value) 
							|| (this._Global_Source.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Source.Entity = null;
						previousValue.Serie_Liaison.Remove(this);
					}
					this._Global_Source.Entity = value;
					if ((value != null))
					{
						value.Serie_Liaison.Add(this);
						this._IdSource = value.Id;
					}
					else
					{
						this._IdSource = default(byte);
					}
					this.SendPropertyChanged("Global_Source");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Liaison_TypeLiaison", Storage="_Serie_TypeLiaison", ThisKey="IdTypeLiaison", OtherKey="Id", IsForeignKey=true)]
		public Serie_TypeLiaison Serie_TypeLiaison
		{
			get
			{
				return this._Serie_TypeLiaison.Entity;
			}
			set
			{
				Serie_TypeLiaison previousValue = this._Serie_TypeLiaison.Entity;
				if (((previousValue != value) 
							|| (this._Serie_TypeLiaison.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Serie_TypeLiaison.Entity = null;
						previousValue.Serie_Liaison.Remove(this);
					}
					this._Serie_TypeLiaison.Entity = value;
					if ((value != null))
					{
						value.Serie_Liaison.Add(this);
						this._IdTypeLiaison = value.Id;
					}
					else
					{
						this._IdTypeLiaison = default(short);
					}
					this.SendPropertyChanged("Serie_TypeLiaison");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived class can change how notifications are raised; the null check skips
		/// the call when nobody is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new argument object is built each time because, unlike the changing event, it carries
		/// the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
