/*
 * Maps a row of TitreForme.LiaisonCollectiviteOrganisatrice for LINQ to SQL change tracking; the
 * row links a TitreForme_Exposition to a Collectivite_Collectivite and carries a byte rank. The
 * pair of ids is the primary key, and each id mirrors an EntityRef. Setting a reference removes
 * this row from the previous entity's TitreForme_LiaisonCollectiviteOrganisatrice collection, adds
 * it to the new entity's collection and copies the new entity's Id into the key. The key setters
 * throw once their reference has been loaded or assigned.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq	
{
	[Table(Name="TitreForme.LiaisonCollectiviteOrganisatrice")]
	public class TitreForme_LiaisonCollectiviteOrganisatrice : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		private int 		_IdExposition;
		private int 		_IdCollectivite;
		private byte 		_RangCollectivite;
		private EntityRef<Collectivite_Collectivite> 	_Collectivite_Collectivite = default(EntityRef<Collectivite_Collectivite>);
		private EntityRef<TitreForme_Exposition> 		_TitreForme_Exposition = default(EntityRef<TitreForme_Exposition>);

		public TitreForme_LiaisonCollectiviteOrganisatrice()
		{
			_Collectivite_Collectivite = default(EntityRef<Collectivite_Collectivite>);
			_TitreForme_Exposition = default(EntityRef<TitreForme_Exposition>);
		}

		/// <summary>
		/// Composite key with IdCollectivite, so there is one row per pair of exposition id and
		/// collectivite id.
		/// </summary>
		[Column(Storage="_IdExposition", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdExposition
		{
			get
			{
				return this._IdExposition;
			}
			set
			{
				if ((this._IdExposition != value))
				{
					// Changing the key after the exposition reference has been loaded or assigned
					// would leave the two out of step, so the setter throws
					// ForeignKeyReferenceAlreadyHasValueException. Setting TitreForme_Exposition
					// instead updates the key itself.
					if (this._TitreForme_Exposition.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdExposition = value;
					this.SendPropertyChanged("IdExposition");
				}
			}
		}

		[Column(Storage="_IdCollectivite", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdCollectivite
		{
			get
			{
				return this._IdCollectivite;
			}
			set
			{
				if ((this._IdCollectivite != value))
				{
					if (this._Collectivite_Collectivite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCollectivite = value;
					this.SendPropertyChanged("IdCollectivite");
				}
			}
		}

		/// <summary>
		/// RangCollectivite is a byte stored as TinyInt, so it ranges from 0 to 255. It is not part
		/// of the key, so changing it never throws.
		/// </summary>
		[Column(Storage="_RangCollectivite", DbType="TinyInt NOT NULL")]
		public byte RangCollectivite
		{
			get
			{
				return this._RangCollectivite;
			}
			set
			{
				if ((this._RangCollectivite != value))
				{
					this.SendPropertyChanging();
					this._RangCollectivite = value;
					this.SendPropertyChanged("RangCollectivite");
				}
			}
		}

		[Association(Name="FK_LiaisonCollectiviteOrganisatrice_Collectivite", Storage="_Collectivite_Collectivite", ThisKey="IdCollectivite", OtherKey="Id", IsForeignKey=true)]
		public Collectivite_Collectivite Collectivite_Collectivite
		{
			get
			{
				return this._Collectivite_Collectivite.Entity;
			}
			set
			{
				Collectivite_Collectivite previousValue = this._Collectivite_Collectivite.Entity;
				// The body runs when the entity differs or when the reference was never loaded or
				// assigned. Re-assigning the same loaded collectivite does nothing and raises no
				// events.
				if (((previousValue != value) 
							|| (this._Collectivite_Collectivite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove is called, so any call back into
						// this setter with null finds previousValue already null and stops at the
						// guard.
						this._Collectivite_Collectivite.Entity = null;
						previousValue.TitreForme_LiaisonCollectiviteOrganisatrice.Remove(this);
					}
					this._Collectivite_Collectivite.Entity = value;
					if ((value != null))
					{
						value.TitreForme_LiaisonCollectiviteOrganisatrice.Add(this);
						// Example: assigning a collectivite whose Id is 17 sets IdCollectivite to
						// 17 directly, bypassing the IdCollectivite setter, which would now throw.
						// Assigning null resets the key to 0.
						this._IdCollectivite = value.Id;
					}
					else
					{
						this._IdCollectivite = default(int);
					}
					this.SendPropertyChanged("Collectivite_Collectivite");
				}
			}
		}

		[Association(Name="FK_LiaisonCollectiviteOrganisatrice_Exposition", Storage="_TitreForme_Exposition", ThisKey="IdExposition", OtherKey="Id", IsForeignKey=true)]
		public TitreForme_Exposition TitreForme_Exposition
		{
			get
			{
				return this._TitreForme_Exposition.Entity;
			}
			set
			{
				TitreForme_Exposition previousValue = this._TitreForme_Exposition.Entity;
				if (((previousValue != value) 
							|| (this._TitreForme_Exposition.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._TitreForme_Exposition.Entity = null;
						previousValue.TitreForme_LiaisonCollectiviteOrganisatrice.Remove(this);
					}
					this._TitreForme_Exposition.Entity = value;
					if ((value != null))
					{
						value.TitreForme_LiaisonCollectiviteOrganisatrice.Add(this);
						this._IdExposition = value.Id;
					}
					else
					{
						this._IdExposition = default(int);
					}
					this.SendPropertyChanged("TitreForme_Exposition");
				}
			}
		}

		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The event is raised with empty-name arguments shared by all instances, so listeners
		/// learn only that this entity is about to change.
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
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(string.Empty);
	}
}
