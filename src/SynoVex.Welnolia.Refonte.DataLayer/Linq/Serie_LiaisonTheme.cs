/*
 * Maps one row of the Serie.LiaisonTheme table, which links a Serie_Serie to an Indexation_Theme
 * with a byte Rang. IdSerie and IdTheme together form the primary key, so each series–theme pair
 * appears once. Each key is also a foreign key with an EntityRef. Assigning a reference moves this
 * row between the old and new parents' Serie_LiaisonTheme collections and copies the parent's Id
 * into the key. Every setter raises PropertyChanging before it writes and PropertyChanged after.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.LiaisonTheme")]
	public class Serie_LiaisonTheme : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is reused for every PropertyChanging raise, so no allocation is needed per
		/// change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _IdSerie;
		private int _IdTheme;
		private byte _Rang;
		/// <summary>
		/// Once this is loaded or assigned, IdSerie can only change through the Serie_Serie setter.
		/// </summary>
		private EntityRef<Serie_Serie> _Serie_Serie;
		private EntityRef<Indexation_Theme> _Indexation_Theme;
		public Serie_LiaisonTheme()
		{
			this._Serie_Serie = default(EntityRef<Serie_Serie>);
			this._Indexation_Theme = default(EntityRef<Indexation_Theme>);
		}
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
					// A loaded or assigned series object would disagree with a new raw key, so the
					// setter throws; reassign Serie_Serie instead.
					if (this._Serie_Serie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Raised before the field changes so a tracking DataContext can capture the
					// old value.
					this.SendPropertyChanging();
					this._IdSerie = value;
					this.SendPropertyChanged("IdSerie");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTheme", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdTheme
		{
			get
			{
				return this._IdTheme;
			}
			set
			{
				if ((this._IdTheme != value))
				{
					if (this._Indexation_Theme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTheme = value;
					this.SendPropertyChanged("IdTheme");
				}
			}
		}
		/// <summary>
		/// This is a TinyInt column stored as a byte, so its range is 0 to 255.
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
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTheme_Serie", Storage="_Serie_Serie", ThisKey="IdSerie", OtherKey="Id", IsForeignKey=true)]
		public Serie_Serie Serie_Serie
		{
			get
			{
				return this._Serie_Serie.Entity;
			}
			set
			{
				Serie_Serie previousValue = this._Serie_Serie.Entity;
				// The second test lets the setter run while nothing is loaded or assigned, even
				// for null. With IdSerie set to 12 directly and no series loaded, assigning null
				// resets IdSerie to 0.
				if (((previousValue != value) 
							|| (this._Serie_Serie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so a re-entrant call with null
						// from Remove sees no previous value and an assigned reference, and does
						// nothing.
						this._Serie_Serie.Entity = null;
						previousValue.Serie_LiaisonTheme.Remove(this);
					}
					this._Serie_Serie.Entity = value;
					if ((value != null))
					{
						value.Serie_LiaisonTheme.Add(this);
						// The setter writes the field, not IdSerie, to bypass the foreign-key
						// guard; no IdSerie event is raised, only the Serie_Serie event.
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
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTheme_Theme", Storage="_Indexation_Theme", ThisKey="IdTheme", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Theme Indexation_Theme
		{
			get
			{
				return this._Indexation_Theme.Entity;
			}
			set
			{
				Indexation_Theme previousValue = this._Indexation_Theme.Entity;
				if (((previousValue != value) 
							|| (this._Indexation_Theme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_Theme.Entity = null;
						previousValue.Serie_LiaisonTheme.Remove(this);
					}
					this._Indexation_Theme.Entity = value;
					if ((value != null))
					{
						value.Serie_LiaisonTheme.Add(this);
						// The key follows the new theme's Id. Detaching with null sets it to 0
						// instead.
						this._IdTheme = value.Id;
					}
					else
					{
						this._IdTheme = default(int);
					}
					this.SendPropertyChanged("Indexation_Theme");
				}
			}
		}
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// The method is virtual, and the null check means nothing is raised when there are no
		/// subscribers.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		/// <summary>
		/// A new argument is created per call because it carries the changed property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
