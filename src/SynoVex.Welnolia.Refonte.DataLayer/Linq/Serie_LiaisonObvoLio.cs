/*
 * Maps the Serie.LiaisonObvoLio table for LINQ to SQL. The row is keyed by the series id alone and
 * carries the eight-character key of the ObvoLio_Serie record. Each side of the link is a single
 * reference rather than a collection, so the association setters swap the back references on both
 * entities instead of adding to or removing from sets. The id setters refuse changes once the
 * matching reference holds a value.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Links a series to a record in ObvoLio_Serie. Both association sides are single-valued, so this
	/// acts as a one-to-one link.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.LiaisonObvoLio")]
	public class Serie_LiaisonObvoLio : SynoVex.Welnolia.Refonte.DataLayer.Linq.EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance; PropertyChanging is raised without a property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		private int _IdSerie;
		
		/// <summary>
		/// A Char(8) column is fixed-length, so SQL Server pads values shorter than eight
		/// characters with trailing spaces.
		/// </summary>
		private string _IdObvoLio;
		
		private EntityRef<ObvoLio_Serie> _ObvoLio_Serie;
		
		private EntityRef<Serie_Serie> _Serie_Serie;
		public Serie_LiaisonObvoLio()
		{
			this._ObvoLio_Serie = default(EntityRef<ObvoLio_Serie>);
			this._Serie_Serie = default(EntityRef<Serie_Serie>);
		}
		
		/// <summary>
		/// IdSerie alone is the primary key, so a series has at most one such row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSerie", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					// Once Serie_Serie has been read or assigned, the series id may only change
					// through that property.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdObvoLio", DbType="Char(8) NOT NULL", CanBeNull=false)]
		public string IdObvoLio
		{
			get
			{
				return this._IdObvoLio;
			}
			set
			{
				if ((this._IdObvoLio != value))
				{
					// Once ObvoLio_Serie has been loaded or assigned, the record id can only change
					// through that property.
					if (this._ObvoLio_Serie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdObvoLio = value;
					this.SendPropertyChanged("IdObvoLio");
				}
			}
		}
		
		/// <summary>
		/// The join uses IdNoticeSerie on ObvoLio_Serie rather than an Id column, so the string key
		/// follows that field.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonObvoLio_ObvoLio", Storage="_ObvoLio_Serie", ThisKey="IdObvoLio", OtherKey="IdNoticeSerie", IsForeignKey=true)]
		public ObvoLio_Serie ObvoLio_Serie
		{
			get
			{
				return this._ObvoLio_Serie.Entity;
			}
			set
			{
				// Reading Entity can trigger the deferred load, so the comparison sees the stored
				// record.
				ObvoLio_Serie previousValue = this._ObvoLio_Serie.Entity;
				if (((previousValue != value) 
							|| (this._ObvoLio_Serie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ObvoLio_Serie.Entity = null;
						// The ObvoLio record holds a single reference back to this row and not a
						// collection, so the back reference is cleared rather than removed.
						previousValue.Serie_LiaisonObvoLio = null;
					}
					this._ObvoLio_Serie.Entity = value;
					if ((value != null))
					{
						value.Serie_LiaisonObvoLio = this;
						// The string key is copied from IdNoticeSerie; detaching below sets it to
						// null.
						this._IdObvoLio = value.IdNoticeSerie;
					}
					else
					{
						this._IdObvoLio = default(string);
					}
					this.SendPropertyChanged("ObvoLio_Serie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonObvoLio_Serie", Storage="_Serie_Serie", ThisKey="IdSerie", OtherKey="Id", IsForeignKey=true)]
		public Serie_Serie Serie_Serie
		{
			get
			{
				return this._Serie_Serie.Entity;
			}
			set
			{
				Serie_Serie previousValue = this._Serie_Serie.Entity;
				if (((previousValue != value) 
							|| (this._Serie_Serie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Serie_Serie.Entity = null;
						// The old series has its single link cleared, as on the ObvoLio side.
						previousValue.Serie_LiaisonObvoLio = null;
					}
					this._Serie_Serie.Entity = value;
					if ((value != null))
					{
						// The series holds a single Serie_LiaisonObvoLio, so assigning this row
						// replaces whatever link the series held before.
						value.Serie_LiaisonObvoLio = this;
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
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual and skipped when nobody subscribes; it is called before each field write.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after the field write with the property name used in the setter.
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
