/*
 * Maps one row of the Serie.LiaisonGenre table for LINQ to SQL, linking a Serie_Serie to an
 * Indexation_Genre with a byte Rang. The two Int columns together form the primary key and are
 * also the foreign keys. Each foreign key has an EntityRef, and the reference setters keep the
 * key, the object and the parent's Serie_LiaisonGenre collection in step. Every setter raises
 * PropertyChanging before it writes and PropertyChanged after it writes, so a DataContext tracking
 * this row sees the original value before the change.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.LiaisonGenre")]
	public class Serie_LiaisonGenre : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared argument is reused for every PropertyChanging raise, so no allocation is
		/// needed per change; the empty name means the entity as a whole is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _IdSerie;
		private int _IdGenre;
		private byte _Rang;
		/// <summary>
		/// Holds the genre object once it is loaded or assigned; from then on IdGenre may only
		/// change through the Indexation_Genre setter.
		/// </summary>
		private EntityRef<Indexation_Genre> _Indexation_Genre;
		private EntityRef<Serie_Serie> _Serie_Serie;
		public Serie_LiaisonGenre()
		{
			this._Indexation_Genre = default(EntityRef<Indexation_Genre>);
			this._Serie_Serie = default(EntityRef<Serie_Serie>);
		}
		/// <summary>
		/// Together with IdGenre this forms the composite key, so each series–genre pair maps to at
		/// most one row.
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
					// If the Serie_Serie reference is already loaded or assigned, changing the raw
					// key would make it disagree with the object, so the setter throws; assign
					// Serie_Serie instead.
					if (this._Serie_Serie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Raised before the write so change tracking can record the original value
					// first.
					this.SendPropertyChanging();
					this._IdSerie = value;
					this.SendPropertyChanged("IdSerie");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGenre", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdGenre
		{
			get
			{
				return this._IdGenre;
			}
			set
			{
				if ((this._IdGenre != value))
				{
					if (this._Indexation_Genre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdGenre = value;
					this.SendPropertyChanged("IdGenre");
				}
			}
		}
		/// <summary>
		/// This is a TinyInt column held as a byte, so its range is 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL")]
		public byte Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonGenre_Genre", Storage="_Indexation_Genre", ThisKey="IdGenre", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Genre Indexation_Genre
		{
			get
			{
				return this._Indexation_Genre.Entity;
			}
			set
			{
				Indexation_Genre previousValue = this._Indexation_Genre.Entity;
				// The second test lets an assignment run while nothing is loaded or assigned, even
				// when the value is null. Example: IdGenre was set to 5 directly and no object was
				// loaded; assigning null still enters this block and resets IdGenre to 0.
				if (((previousValue != value) 
							|| (this._Indexation_Genre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. If Remove calls back into this
						// setter with null, that call finds no previous value and an assigned
						// reference, so it does nothing.
						this._Indexation_Genre.Entity = null;
						previousValue.Serie_LiaisonGenre.Remove(this);
					}
					this._Indexation_Genre.Entity = value;
					if ((value != null))
					{
						value.Serie_LiaisonGenre.Add(this);
						// The setter writes the field, not IdGenre, so the foreign-key guard is
						// bypassed; only the Indexation_Genre event is raised, not one for
						// IdGenre.
						this._IdGenre = value.Id;
					}
					else
					{
						this._IdGenre = default(int);
					}
					this.SendPropertyChanged("Indexation_Genre");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonGenre_Serie", Storage="_Serie_Serie", ThisKey="IdSerie", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Serie_LiaisonGenre.Remove(this);
					}
					this._Serie_Serie.Entity = value;
					if ((value != null))
					{
						value.Serie_LiaisonGenre.Add(this);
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
		/// The method is virtual so a subclass can change how notifications go out; the null check
		/// skips raising the event when there are no subscribers.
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
