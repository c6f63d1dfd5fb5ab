/*
 * Maps three history tables for LINQ to SQL, one row per recorded change: when it happened
 * (Quand), which user made it, which parent record it concerns (an Oeuvre, a
 * Societe_ActeurJuridique or a Societe_Marque), and an optional Etat and Statut. Each link is
 * stored twice: as a scalar key column and as an EntityRef association. The setters keep the two
 * consistent. Once an association is loaded or assigned, writing its key column directly throws.
 * Assigning the association copies the related entity's Id into the key field and moves this row
 * between the old and new parent's collections. Every setter raises PropertyChanging before
 * writing and PropertyChanged after, which a DataContext's change tracking relies on.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System;

	/// <summary>
	/// Each instance is one row of Oeuvre.Historique. The underscore-prefixed scalar fields hold
	/// raw column values. The EntityRef fields hold the related entities once they are loaded or
	/// assigned.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.Historique")]
	public class Oeuvre_Historique : EntityBase, IEntityReservoirHistoriqueWithEtatStatut, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Backing field for the identity key; it stays 0 on a new instance until the database
		/// assigns a value on insert.
		/// </summary>
		private int _Id;
		
		private int _IdOeuvre;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		/// <summary>
		/// Nullable tinyint key: null means no Etat is recorded for this row, and a byte limits
		/// usable ids to 0–255.
		/// </summary>
		private System.Nullable<byte> _IdEtat;
		
		private System.Nullable<byte> _IdStatut;
		
		private EntityRef<Global_Etat> _Global_Etat;
		
		private EntityRef<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;
		
		private EntityRef<Global_Statut> _Global_Statut;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// EntityRef&lt;T&gt; is a struct, so default() gives a reference with no entity that is
		/// not marked as loaded or assigned. The scalar key setters therefore work freely until an
		/// association is set.
		/// </summary>
		public Oeuvre_Historique()
		{
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Oeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
			this._Global_Statut = default(EntityRef<Global_Statut>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// The database generates this value. AutoSync.OnInsert makes LINQ to SQL read it back
		/// through the _Id storage field after insert, so callers normally never set it.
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
				// The equality guard means rewriting an unchanged value raises neither
				// notification.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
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
					// Once Oeuvre_Oeuvre holds a loaded or assigned entity, the key may only
					// change through that association. Changing the raw id would put the two out
					// of step, so the exception is thrown before any event fires or the field is
					// written.
					if (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
				}
			}
		}
		
		/// <summary>
		/// Timestamp of the recorded change, stored as a non-null SQL DateTime; the setter only
		/// notifies and stores, with no range check.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int NOT NULL")]
		public int IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if ((this._IdUtilisateur != value))
				{
					// Same guard as IdOeuvre, here tied to Systeme_Utilisateur: once the user
					// entity is set, change the user through that property instead.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt")]
		public System.Nullable<byte> IdEtat
		{
			get
			{
				return this._IdEtat;
			}
			set
			{
				// Lifted != on Nullable<byte>: null against null counts as equal and skips
				// everything, while null against 5 differs, so the guard and events run.
				if ((this._IdEtat != value))
				{
					if (this._Global_Etat.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEtat = value;
					this.SendPropertyChanged("IdEtat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdStatut", DbType="TinyInt")]
		public System.Nullable<byte> IdStatut
		{
			get
			{
				return this._IdStatut;
			}
			set
			{
				if ((this._IdStatut != value))
				{
					if (this._Global_Statut.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdStatut = value;
					this.SendPropertyChanged("IdStatut");
				}
			}
		}
		
		/// <summary>
		/// IdEtat on this row matches Id on Global_Etat. The setter updates the reference, both
		/// sides' collections and the scalar key in one step.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
		public Global_Etat Global_Etat
		{
			get
			{
				return this._Global_Etat.Entity;
			}
			set
			{
				Global_Etat previousValue = this._Global_Etat.Entity;
				// The second test lets a first assignment through even when both old and new
				// values are null. Setting Entity still marks the reference as assigned, so after
				// Global_Etat = null on a fresh row, a later change to IdEtat throws.
				if (((previousValue != value) 
							|| (this._Global_Etat.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old parent's collection is updated,
						// so during that Remove call this row no longer points at the old parent.
						this._Global_Etat.Entity = null;
						previousValue.Oeuvre_Historique.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						// After joining the new Etat's collection, the key is copied straight into
						// _IdEtat, bypassing the IdEtat setter, which would now throw. Example: an
						// Etat with Id 4 makes IdEtat 4, and only "Global_Etat" is announced,
						// never "IdEtat".
						value.Oeuvre_Historique.Add(this);
						this._IdEtat = value.Id;
					}
					else
					{
						// Clearing the association also clears the nullable key, so the column
						// becomes NULL rather than a stale id.
						this._IdEtat = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}
		
		/// <summary>
		/// Unlike Etat and Statut, this link uses a non-nullable key, so every row must name an
		/// Oeuvre.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Oeuvre", Storage="_Oeuvre_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Oeuvre Oeuvre_Oeuvre
		{
			get
			{
				return this._Oeuvre_Oeuvre.Entity;
			}
			set
			{
				Oeuvre_Oeuvre previousValue = this._Oeuvre_Oeuvre.Entity;
				if (((previousValue != value) 
							|| (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Oeuvre_Oeuvre.Entity = null;
						previousValue.Oeuvre_Historique.Remove(this);
					}
					this._Oeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_Historique.Add(this);
						this._IdOeuvre = value.Id;
					}
					else
					{
						// An int key cannot be null, so clearing Oeuvre_Oeuvre leaves IdOeuvre at
						// 0 until another parent is assigned.
						this._IdOeuvre = default(int);
					}
					this.SendPropertyChanged("Oeuvre_Oeuvre");
				}
			}
		}
		
		/// <summary>
		/// Mirrors Global_Etat: a nullable tinyint key, and clearing the association sets IdStatut
		/// to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
		public Global_Statut Global_Statut
		{
			get
			{
				return this._Global_Statut.Entity;
			}
			set
			{
				Global_Statut previousValue = this._Global_Statut.Entity;
				if (((previousValue != value) 
							|| (this._Global_Statut.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Statut.Entity = null;
						previousValue.Oeuvre_Historique.Remove(this);
					}
					this._Global_Statut.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_Historique.Add(this);
						this._IdStatut = value.Id;
					}
					else
					{
						this._IdStatut = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Global_Statut");
				}
			}
		}
		
		/// <summary>
		/// Required link to the user who made the change, through the non-nullable IdUtilisateur.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						previousValue.Oeuvre_Historique.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_Historique.Add(this);
						// Example: assigning a user whose Id is 12 sets _IdUtilisateur to 12
						// without passing through the IdUtilisateur setter.
						this._IdUtilisateur = value.Id;
					}
					else
					{
						this._IdUtilisateur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// A single args object per class, shared by every instance and property, so raising
        /// PropertyChanging allocates nothing. Unlike PropertyChanged, it carries no specific
        /// property name.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Called by each setter before its field changes, so listeners can capture the old state.
		/// Without subscribers the null check makes it a no-op.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after the write with the property's name, creating a new args object each time.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Each instance is one row of Societe.HistoriqueActeurJuridique. Its fields, guards and
	/// notifications follow the same scheme as Oeuvre_Historique, with Societe_ActeurJuridique as
	/// the parent.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.HistoriqueActeurJuridique")]
	public class Societe_HistoriqueActeurJuridique : EntityBase, IEntityReservoirHistoriqueWithEtatStatut, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _Id;
		
		/// <summary>
		/// Non-null key of the Societe_ActeurJuridique this history row belongs to.
		/// </summary>
		private int _IdActeurJuridique;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		/// <summary>
		/// Optional Etat key. Null means none, and the byte type bounds ids to 0–255.
		/// </summary>
		private System.Nullable<byte> _IdEtat;
		
		private System.Nullable<byte> _IdStatut;
		
		private EntityRef<Societe_ActeurJuridique> _Societe_ActeurJuridique;
		
		private EntityRef<Global_Etat> _Global_Etat;
		
		private EntityRef<Global_Statut> _Global_Statut;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// All four references start empty and unassigned, so key columns can be set directly on a
		/// freshly built row.
		/// </summary>
		public Societe_HistoriqueActeurJuridique()
		{
			this._Societe_ActeurJuridique = default(EntityRef<Societe_ActeurJuridique>);
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Global_Statut = default(EntityRef<Global_Statut>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// The identity value is produced by the database and synchronised back on insert.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActeurJuridique", DbType="Int NOT NULL")]
		public int IdActeurJuridique
		{
			get
			{
				return this._IdActeurJuridique;
			}
			set
			{
				if ((this._IdActeurJuridique != value))
				{
					// Writing the raw key is refused once the Societe_ActeurJuridique reference is
					// loaded or assigned; reassign the entity instead.
					if (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdActeurJuridique = value;
					this.SendPropertyChanged("IdActeurJuridique");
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
				// DateTime comparison is by value, so assigning the same instant again raises
				// nothing.
				if ((this._Quand != value))
				{
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int NOT NULL")]
		public int IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if ((this._IdUtilisateur != value))
				{
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt")]
		public System.Nullable<byte> IdEtat
		{
			get
			{
				return this._IdEtat;
			}
			set
			{
				// The guard runs only when the nullable value actually differs, including null to
				// a value and back.
				if ((this._IdEtat != value))
				{
					if (this._Global_Etat.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEtat = value;
					this.SendPropertyChanged("IdEtat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdStatut", DbType="TinyInt")]
		public System.Nullable<byte> IdStatut
		{
			get
			{
				return this._IdStatut;
			}
			set
			{
				if ((this._IdStatut != value))
				{
					if (this._Global_Statut.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdStatut = value;
					this.SendPropertyChanged("IdStatut");
				}
			}
		}
		
		/// <summary>
		/// IdActeurJuridique on this row matches Id on Societe_ActeurJuridique. The parent tracks
		/// its rows through its Societe_HistoriqueActeurJuridique collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueActeurJuridique_ActeurJuridique", Storage="_Societe_ActeurJuridique", ThisKey="IdActeurJuridique", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActeurJuridique Societe_ActeurJuridique
		{
			get
			{
				return this._Societe_ActeurJuridique.Entity;
			}
			set
			{
				Societe_ActeurJuridique previousValue = this._Societe_ActeurJuridique.Entity;
				if (((previousValue != value) 
							|| (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_ActeurJuridique.Entity = null;
						// Detaching from the previous actor happens before attaching to the new
						// one, so the row never sits in both collections at once.
						previousValue.Societe_HistoriqueActeurJuridique.Remove(this);
					}
					this._Societe_ActeurJuridique.Entity = value;
					if ((value != null))
					{
						value.Societe_HistoriqueActeurJuridique.Add(this);
						this._IdActeurJuridique = value.Id;
					}
					else
					{
						// With no actor the int key falls back to 0, since the column is not
						// nullable.
						this._IdActeurJuridique = default(int);
					}
					this.SendPropertyChanged("Societe_ActeurJuridique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueActeurJuridique_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
		public Global_Etat Global_Etat
		{
			get
			{
				return this._Global_Etat.Entity;
			}
			set
			{
				Global_Etat previousValue = this._Global_Etat.Entity;
				// Re-entry is allowed when the reference has never been assigned, even if both
				// values are null.
				if (((previousValue != value) 
							|| (this._Global_Etat.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Etat.Entity = null;
						previousValue.Societe_HistoriqueActeurJuridique.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Societe_HistoriqueActeurJuridique.Add(this);
						// Example: an Etat whose Id is 2 sets _IdEtat to 2 directly, so no
						// "IdEtat" notification is raised.
						this._IdEtat = value.Id;
					}
					else
					{
						this._IdEtat = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueActeurJuridique_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
		public Global_Statut Global_Statut
		{
			get
			{
				return this._Global_Statut.Entity;
			}
			set
			{
				Global_Statut previousValue = this._Global_Statut.Entity;
				if (((previousValue != value) 
							|| (this._Global_Statut.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Statut.Entity = null;
						previousValue.Societe_HistoriqueActeurJuridique.Remove(this);
					}
					this._Global_Statut.Entity = value;
					if ((value != null))
					{
						value.Societe_HistoriqueActeurJuridique.Add(this);
						this._IdStatut = value.Id;
					}
					else
					{
						this._IdStatut = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Global_Statut");
				}
			}
		}
		
		/// <summary>
		/// Required user link. Each of the three reference types keeps a
		/// Societe_HistoriqueActeurJuridique collection of these rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueActeurJuridique_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						previousValue.Societe_HistoriqueActeurJuridique.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Societe_HistoriqueActeurJuridique.Add(this);
						// The user's Id is copied into the raw key, keeping IdUtilisateur equal to
						// Systeme_Utilisateur.Id.
						this._IdUtilisateur = value.Id;
					}
					else
					{
						this._IdUtilisateur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Shared, allocation-free args for PropertyChanging, as in the other classes.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Raised before each write; a no-op when nobody has subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after each write, with the changed property's name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
	
	/// <summary>
	/// Each instance is one row of Societe.HistoriqueMarque, using the same scheme again with
	/// Societe_Marque as the parent record.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.HistoriqueMarque")]
	public class Societe_HistoriqueMarque : EntityBase, IEntityReservoirHistoriqueWithEtatStatut, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _Id;
		
		/// <summary>
		/// Non-null key of the Societe_Marque whose change this row records.
		/// </summary>
		private int _IdMarque;
		
		private System.DateTime _Quand;
		
		private int _IdUtilisateur;
		
		private System.Nullable<byte> _IdEtat;
		
		private System.Nullable<byte> _IdStatut;
		
		private EntityRef<Global_Etat> _Global_Etat;
		
		private EntityRef<Societe_Marque> _Societe_Marque;
		
		private EntityRef<Global_Statut> _Global_Statut;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// References start unassigned, so setting IdMarque, IdEtat, IdStatut or IdUtilisateur
		/// directly is allowed until an association is set.
		/// </summary>
		public Societe_HistoriqueMarque()
		{
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Societe_Marque = default(EntityRef<Societe_Marque>);
			this._Global_Statut = default(EntityRef<Global_Statut>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Normally written only by the insert synchronisation of the identity column; the
				// guard skips notifications for an unchanged value.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMarque", DbType="Int NOT NULL")]
		public int IdMarque
		{
			get
			{
				return this._IdMarque;
			}
			set
			{
				if ((this._IdMarque != value))
				{
					// Throws once Societe_Marque is loaded or assigned, before any notification,
					// so the row is left untouched.
					if (this._Societe_Marque.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMarque = value;
					this.SendPropertyChanged("IdMarque");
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
				// No conversion or validation: the DateTime is stored as given.
				if ((this._Quand != value))
				{
					this.SendPropertyChanging();
					this._Quand = value;
					this.SendPropertyChanged("Quand");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int NOT NULL")]
		public int IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if ((this._IdUtilisateur != value))
				{
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt")]
		public System.Nullable<byte> IdEtat
		{
			get
			{
				return this._IdEtat;
			}
			set
			{
				if ((this._IdEtat != value))
				{
					// Direct Etat key edits are only accepted while Global_Etat has never been
					// loaded or assigned.
					if (this._Global_Etat.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEtat = value;
					this.SendPropertyChanged("IdEtat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdStatut", DbType="TinyInt")]
		public System.Nullable<byte> IdStatut
		{
			get
			{
				return this._IdStatut;
			}
			set
			{
				if ((this._IdStatut != value))
				{
					// Same rule for Statut: once Global_Statut is loaded or assigned, the raw key
					// is read-only.
					if (this._Global_Statut.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdStatut = value;
					this.SendPropertyChanged("IdStatut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueMarque_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
		public Global_Etat Global_Etat
		{
			get
			{
				return this._Global_Etat.Entity;
			}
			set
			{
				Global_Etat previousValue = this._Global_Etat.Entity;
				if (((previousValue != value) 
							|| (this._Global_Etat.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Etat.Entity = null;
						previousValue.Societe_HistoriqueMarque.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Societe_HistoriqueMarque.Add(this);
						this._IdEtat = value.Id;
					}
					else
					{
						this._IdEtat = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}
		
		/// <summary>
		/// IdMarque on this row matches Id on Societe_Marque. The association setter is the only
		/// way to change the parent once it is loaded.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueMarque_Marque", Storage="_Societe_Marque", ThisKey="IdMarque", OtherKey="Id", IsForeignKey=true)]
		public Societe_Marque Societe_Marque
		{
			get
			{
				return this._Societe_Marque.Entity;
			}
			set
			{
				Societe_Marque previousValue = this._Societe_Marque.Entity;
				if (((previousValue != value) 
							|| (this._Societe_Marque.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_Marque.Entity = null;
						// The reference is nulled before leaving the old Marque's collection, so
						// that call sees the row already detached.
						previousValue.Societe_HistoriqueMarque.Remove(this);
					}
					this._Societe_Marque.Entity = value;
					if ((value != null))
					{
						value.Societe_HistoriqueMarque.Add(this);
						this._IdMarque = value.Id;
					}
					else
					{
						// Clearing the Marque resets IdMarque to 0 because the key column cannot
						// hold null.
						this._IdMarque = default(int);
					}
					this.SendPropertyChanged("Societe_Marque");
				}
			}
		}
		
		/// <summary>
		/// Optional Statut link; the key stays null when no Statut is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueMarque_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
		public Global_Statut Global_Statut
		{
			get
			{
				return this._Global_Statut.Entity;
			}
			set
			{
				Global_Statut previousValue = this._Global_Statut.Entity;
				if (((previousValue != value) 
							|| (this._Global_Statut.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Statut.Entity = null;
						previousValue.Societe_HistoriqueMarque.Remove(this);
					}
					this._Global_Statut.Entity = value;
					if ((value != null))
					{
						value.Societe_HistoriqueMarque.Add(this);
						this._IdStatut = value.Id;
					}
					else
					{
						// Nulling the association writes a null key rather than keeping the
						// previous Statut's id.
						this._IdStatut = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Global_Statut");
				}
			}
		}
		
		/// <summary>
		/// The acting user is a required link; assigning an entity syncs IdUtilisateur and its
		/// Societe_HistoriqueMarque collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueMarque_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						previousValue.Societe_HistoriqueMarque.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Societe_HistoriqueMarque.Add(this);
						this._IdUtilisateur = value.Id;
					}
					else
					{
						// Example: clearing a user with Id 7 drops _IdUtilisateur from 7 to 0.
						this._IdUtilisateur = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Created once per class and reused for every PropertyChanging raised by any instance.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Sends the changed property's name after the value is stored; setters call it only after
		/// a real change.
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
#pragma warning restore 1591
