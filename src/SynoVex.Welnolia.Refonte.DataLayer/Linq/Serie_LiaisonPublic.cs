/*
 * Maps one row of the Serie.LiaisonPublic table, a pure link between a Serie_Serie and an
 * Indexation_Public with no other data. IdSerie and IdPublic together form the primary key, so
 * each pair can exist only once. Each key is also a foreign key backed by an EntityRef, and the
 * reference setters keep the key, the object and the parent's Serie_LiaisonPublic collection in
 * step. All changes are announced through PropertyChanging before the write and PropertyChanged
 * after it.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.LiaisonPublic")]
	public class Serie_LiaisonPublic : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by all PropertyChanging raises; the empty name means the whole
		/// entity is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _IdSerie;
		private int _IdPublic;
		private EntityRef<Indexation_Public> _Indexation_Public;
		private EntityRef<Serie_Serie> _Serie_Serie;
		public Serie_LiaisonPublic()
		{
			this._Indexation_Public = default(EntityRef<Indexation_Public>);
			this._Serie_Serie = default(EntityRef<Serie_Serie>);
		}
		/// <summary>
		/// This is half of the composite key. Because there is no other column, the row's identity
		/// is just this pair.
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
					// If the series object is already loaded or assigned, a raw key change would
					// contradict it, so the setter throws; set Serie_Serie instead.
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
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPublic", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdPublic
		{
			get
			{
				return this._IdPublic;
			}
			set
			{
				if ((this._IdPublic != value))
				{
					// The same guard applies for the public side: once Indexation_Public is loaded
					// or assigned, IdPublic changes only through that reference.
					if (this._Indexation_Public.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPublic = value;
					this.SendPropertyChanged("IdPublic");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonPublic_Public", Storage="_Indexation_Public", ThisKey="IdPublic", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Public Indexation_Public
		{
			get
			{
				return this._Indexation_Public.Entity;
			}
			set
			{
				Indexation_Public previousValue = this._Indexation_Public.Entity;
				// The second test lets the setter run while nothing is loaded or assigned, even
				// for null. With IdPublic set to 3 and nothing loaded, assigning null resets
				// IdPublic to 0.
				if (((previousValue != value) 
							|| (this._Indexation_Public.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared first, so if Remove calls back here with null,
						// the call sees no previous value and an assigned reference, and does
						// nothing.
						this._Indexation_Public.Entity = null;
						previousValue.Serie_LiaisonPublic.Remove(this);
					}
					this._Indexation_Public.Entity = value;
					if ((value != null))
					{
						value.Serie_LiaisonPublic.Add(this);
						// The setter writes the field directly, so the IdPublic guard is skipped
						// and no IdPublic event is raised.
						this._IdPublic = value.Id;
					}
					else
					{
						this._IdPublic = default(int);
					}
					this.SendPropertyChanged("Indexation_Public");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonPublic_Serie", Storage="_Serie_Serie", ThisKey="IdSerie", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Serie_LiaisonPublic.Remove(this);
					}
					this._Serie_Serie.Entity = value;
					if ((value != null))
					{
						value.Serie_LiaisonPublic.Add(this);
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
		/// The method is virtual and fires only when a handler is attached; it runs before each
		/// write so change tracking can save the original values.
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
