/*
 * Maps one row of the Enregistrement.Distribution table for LINQ to SQL and links it to a market,
 * an availability, an optional distributor and a set of prices. Scalar columns live in private
 * fields. Each foreign-key column has a matching EntityRef, and the association setters write the
 * key field directly so the key and the reference agree. Every setter that changes a value calls
 * its partial On…Changing hook, raises PropertyChanging, writes the field, raises PropertyChanged
 * and calls On…Changed, in that order. Once a reference has been loaded or assigned, its key
 * column can only change through the reference property.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.Distribution")]
	public partial class Enregistrement_Distribution : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Equal to the NVarChar(15) size declared on CodeDistributeur; the setter does not trim or
		/// check a longer string.
		/// </summary>
		public const int CodeDistributeur_DbMaxLength = 15;
		
		/// <summary>
		/// Mirrors CanBeNull=false on the CodeDistributeur column; the setter itself still accepts
		/// null.
		/// </summary>
		public const bool CodeDistributeur_DbCanBeNull = false;
		
		/// <summary>
		/// Equal to the NVarChar(15) size declared on Gencod.
		/// </summary>
		public const int Gencod_DbMaxLength = 15;

		/// <summary>
		/// One shared instance with an empty property name is sent with every PropertyChanging
		/// event, so no arguments object is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private int _IdMarche;

		/// <summary>
		/// Nullable because the column is declared Int without NOT NULL; it holds the
		/// IdActeurJuridique of the linked distributor.
		/// </summary>
		private System.Nullable<int> _IdDistributeur;

		private byte _IdDisponibilite;

		private string _CodeDistributeur;

		private string _Gencod;

		private System.Nullable<bool> _Exclusif;

		private EntityRef<Enregistrement_Disponibilite> _Enregistrement_Disponibilite;

		private EntityRef<Societe_DepartementCommercial> _Societe_DepartementCommercial;

		private EntityRef<Enregistrement_Marche> _Enregistrement_Marche;

		private EntitySet<Enregistrement_Prix> _Enregistrement_Prix;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnIdMarcheChanging(int value);
    partial void OnIdMarcheChanged();
    partial void OnIdDistributeurChanging(System.Nullable<int> value);
    partial void OnIdDistributeurChanged();
    partial void OnIdDisponibiliteChanging(byte value);
    partial void OnIdDisponibiliteChanged();
    partial void OnCodeDistributeurChanging(string value);
    partial void OnCodeDistributeurChanged();
    partial void OnGencodChanging(string value);
    partial void OnGencodChanged();
    partial void OnExclusifChanging(System.Nullable<bool> value);
    partial void OnExclusifChanged();
    #endregion

		public Enregistrement_Distribution()
		{
			this._Enregistrement_Disponibilite = default(EntityRef<Enregistrement_Disponibilite>);
			this._Societe_DepartementCommercial = default(EntityRef<Societe_DepartementCommercial>);
			this._Enregistrement_Marche = default(EntityRef<Enregistrement_Marche>);
			// Adding a price to this set calls attach_Enregistrement_Prix and removing one calls
			// detach_Enregistrement_Prix, which point the price's back reference at this row or
			// clear it.
			this._Enregistrement_Prix = new EntitySet<Enregistrement_Prix>(new Action<Enregistrement_Prix>(this.attach_Enregistrement_Prix), new Action<Enregistrement_Prix>(this.detach_Enregistrement_Prix));
			
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this identity value, and AutoSync.OnInsert makes LINQ to SQL read
		/// it back after an insert, so a new object holds 0 until then.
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMarche", DbType="Int NOT NULL")]
		public int IdMarche
		{
			get
			{
				return this._IdMarche;
			}
			set
			{
				if ((this._IdMarche != value))
				{
					// Once Enregistrement_Marche is loaded or assigned, a raw key change would
					// leave the key naming a different market than the reference, so the setter
					// throws; change the market through Enregistrement_Marche instead.
					if (this._Enregistrement_Marche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdMarcheChanging(value);
					this.SendPropertyChanging();
					this._IdMarche = value;
					this.SendPropertyChanged("IdMarche");
					this.OnIdMarcheChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDistributeur", DbType="Int")]
		public System.Nullable<int> IdDistributeur
		{
			get
			{
				return this._IdDistributeur;
			}
			set
			{
				if ((this._IdDistributeur != value))
				{
					// Same rule as IdMarche: with the distributor reference loaded or assigned,
					// only Societe_DepartementCommercial may change this key.
					if (this._Societe_DepartementCommercial.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdDistributeurChanging(value);
					this.SendPropertyChanging();
					this._IdDistributeur = value;
					this.SendPropertyChanged("IdDistributeur");
					this.OnIdDistributeurChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDisponibilite", DbType="TinyInt NOT NULL")]
		public byte IdDisponibilite
		{
			get
			{
				return this._IdDisponibilite;
			}
			set
			{
				if ((this._IdDisponibilite != value))
				{
					if (this._Enregistrement_Disponibilite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdDisponibiliteChanging(value);
					this.SendPropertyChanging();
					this._IdDisponibilite = value;
					this.SendPropertyChanged("IdDisponibilite");
					this.OnIdDisponibiliteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeDistributeur", DbType="NVarChar(15) NOT NULL", CanBeNull=false)]
		public string CodeDistributeur
		{
			get
			{
				return this._CodeDistributeur;
			}
			set
			{
				// String != compares contents, so assigning an equal string raises no events and
				// calls no hooks.
				if ((this._CodeDistributeur != value))
				{
					this.OnCodeDistributeurChanging(value);
					this.SendPropertyChanging();
					this._CodeDistributeur = value;
					this.SendPropertyChanged("CodeDistributeur");
					this.OnCodeDistributeurChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Gencod", DbType="NVarChar(15) NOT NULL", CanBeNull=false)]
		public string Gencod
		{
			get
			{
				return this._Gencod;
			}
			set
			{
				if ((this._Gencod != value))
				{
					this.OnGencodChanging(value);
					this.SendPropertyChanging();
					this._Gencod = value;
					this.SendPropertyChanged("Gencod");
					this.OnGencodChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Exclusif", DbType="Bit")]
		public System.Nullable<bool> Exclusif
		{
			get
			{
				return this._Exclusif;
			}
			set
			{
				// The lifted != treats null as different from any value, so going from null to
				// false counts as a change.
				if ((this._Exclusif != value))
				{
					this.OnExclusifChanging(value);
					this.SendPropertyChanging();
					this._Exclusif = value;
					this.SendPropertyChanged("Exclusif");
					this.OnExclusifChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Distribution_Disponibilite", Storage="_Enregistrement_Disponibilite", ThisKey="IdDisponibilite", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Disponibilite Enregistrement_Disponibilite
		{
			get
			{
				return this._Enregistrement_Disponibilite.Entity;
			}
			set
			{
				Enregistrement_Disponibilite previousValue = this._Enregistrement_Disponibilite.Entity;
				// Runs on a real change, or on the first assignment even of the current value or
				// null, which marks the reference as assigned and from then on locks
				// IdDisponibilite against direct writes.
				if (((previousValue != value) 
							|| (this._Enregistrement_Disponibilite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row leaves the old availability's
						// collection; if that removal sets this property back to null, the guard
						// above sees no change and the call stops there.
						this._Enregistrement_Disponibilite.Entity = null;
						previousValue.Enregistrement_Distribution.Remove(this);
					}
					this._Enregistrement_Disponibilite.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Distribution.Add(this);
						// The key field is written directly, skipping the IdDisponibilite setter
						// that would throw now that the reference is assigned; an availability
						// with Id 3 gives IdDisponibilite 3.
						this._IdDisponibilite = value.Id;
					}
					else
					{
						// Clearing the reference sets the byte key to 0, since the field cannot
						// hold null.
						this._IdDisponibilite = default(byte);
					}
					this.SendPropertyChanged("Enregistrement_Disponibilite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Distribution_Distributeur", Storage="_Societe_DepartementCommercial", ThisKey="IdDistributeur", OtherKey="IdActeurJuridique", IsForeignKey=true)]
		public Societe_DepartementCommercial Societe_DepartementCommercial
		{
			get
			{
				return this._Societe_DepartementCommercial.Entity;
			}
			set
			{
				Societe_DepartementCommercial previousValue = this._Societe_DepartementCommercial.Entity;
				if (((previousValue != value) 
							|| (this._Societe_DepartementCommercial.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_DepartementCommercial.Entity = null;
						previousValue.Enregistrement_Distribution.Remove(this);
					}
					this._Societe_DepartementCommercial.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Distribution.Add(this);
						// The distributor is matched on IdActeurJuridique, not Id; a distributor
						// with IdActeurJuridique 42 sets IdDistributeur to 42.
						this._IdDistributeur = value.IdActeurJuridique;
					}
					else
					{
						// Unlike the byte and int keys, this key becomes null when the distributor
						// is cleared.
						this._IdDistributeur = default(Nullable<int>);
					}
					this.SendPropertyChanged("Societe_DepartementCommercial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Distribution_Marche", Storage="_Enregistrement_Marche", ThisKey="IdMarche", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Marche Enregistrement_Marche
		{
			get
			{
				return this._Enregistrement_Marche.Entity;
			}
			set
			{
				Enregistrement_Marche previousValue = this._Enregistrement_Marche.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Marche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Marche.Entity = null;
						previousValue.Enregistrement_Distribution.Remove(this);
					}
					this._Enregistrement_Marche.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_Distribution.Add(this);
						this._IdMarche = value.Id;
					}
					else
					{
						// Clearing the market sets IdMarche to 0.
						this._IdMarche = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Marche");
				}
			}
		}
		
		/// <summary>
		/// Here this row is the parent (ThisKey Id), so adding prices changes no key field of this
		/// class; CASCADE records the rule of the database foreign key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Prix_Distribution", Storage="_Enregistrement_Prix", ThisKey="Id", OtherKey="IdDistribution", DeleteRule="CASCADE")]
		public EntitySet<Enregistrement_Prix> Enregistrement_Prix
		{
			get
			{
				return this._Enregistrement_Prix;
			}
			set
			{
				// Assign replaces the set's contents with the given prices, so removed ones pass
				// through detach and added ones through attach.
				this._Enregistrement_Prix.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// A listener learns that this entity is about to change, but the empty name does not say
		/// which property.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Raised after the field is written, with a new arguments object carrying the property
		/// name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// PropertyChanging is raised on this row first so a listener sees it before the price's
		/// reference is set.
		/// </summary>
		private void attach_Enregistrement_Prix(Enregistrement_Prix entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Distribution = this;
		}

		/// <summary>
		/// Clears the price's back reference when it leaves the set.
		/// </summary>
		private void detach_Enregistrement_Prix(Enregistrement_Prix entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_Distribution = null;
		}
	}
}
