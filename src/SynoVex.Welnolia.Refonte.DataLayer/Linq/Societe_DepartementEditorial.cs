/*
 * Maps one row of the Societe.DepartementEditorial table to an object for LINQ to SQL, with one
 * property per column and one per foreign-key link or child collection. Each column setter does
 * nothing when the value is unchanged, and otherwise raises PropertyChanging, writes the backing
 * field, then raises PropertyChanged, which lets the change tracker see every edit. Each reference
 * setter updates the entity ref, the other side's collection and the scalar key field in a fixed
 * order, so both ends agree without looping. Each child collection is built in the constructor
 * with attach and detach callbacks that repoint the child's back-reference.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// The table name binds this class to the Societe.DepartementEditorial table; every column
	/// below uses UpdateCheck.Never, so the Version column is what detects concurrent edits.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.DepartementEditorial")]
	public class Societe_DepartementEditorial : EntityBase, IEntityReservoir, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every instance, so raising PropertyChanging allocates nothing; its empty name
		/// means listeners learn that something is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdActeurJuridique;
		
		/// <summary>
		/// Held as text rather than a date, mapped to VarChar(10) NOT NULL, so no date format is
		/// enforced by the mapping.
		/// </summary>
		private string _DateDebut;
		
		private string _CnufEditeur;
		
		private System.Nullable<int> _IdAdressable;
		
		private System.Nullable<int> _IdContactable;
		
		private string _Commentaire;
		
		private string _CommentaireEditorial;
		
		private System.DateTime _QuandCreation;
		
		private int _IdUtilisateurCreation;
		
		private System.Nullable<System.DateTime> _QuandMiseAJour;
		
		private System.Nullable<int> _IdUtilisateurMiseAJour;
		
		/// <summary>
		/// Rowversion value the database sets on each write; LINQ to SQL compares it on update and
		/// delete to detect a row changed by someone else.
		/// </summary>
		private System.Data.Linq.Binary _Version;
		
		private System.Nullable<int> _Ingres_so_irefsocie;
		
		/// <summary>
		/// Child rows whose IdDepartementEditorial equals this Id; the set loads on first access
		/// and calls the attach and detach handlers below when edited.
		/// </summary>
		private EntitySet<Societe_AppellationDepartementEditorial> _Societe_AppellationDepartementEditorial;
		
		/// <summary>
		/// Holds the referenced Societe_ActeurJuridique once it is loaded or assigned; while it
		/// does, IdActeurJuridique can no longer be set directly.
		/// </summary>
		private EntityRef<Societe_ActeurJuridique> _Societe_ActeurJuridique;
		
		private EntityRef<MoyenDeLiaison_Adressable> _MoyenDeLiaison_Adressable;
		
		private EntityRef<Contact_Contactable> _Contact_Contactable;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		/// <summary>
		/// Second link to Systeme_Utilisateur, kept apart from _Systeme_Utilisateur because this
		/// one follows IdUtilisateurMiseAJour while the other follows IdUtilisateurCreation.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;
		
		private EntitySet<Societe_GestionDepartementEditorial> _Societe_GestionDepartementEditorial;

		private EntitySet<Societe_GestionLockDepartementEditorial> _Societe_GestionLockDepartementEditorial;
		
		private EntitySet<Societe_Marque> _Societe_Marque;

		/// <summary>
		/// Passes the current Id to the Constants helper; on an entity not yet inserted Id is still
		/// 0, because the identity value only arrives after the insert.
		/// </summary>
		public string NoCalipse()
		{
			return SynoVex.Welnolia.Refonte.Constants.Societe.DepartementEditorial.NoCalipse(Id);
		}

		/// <summary>
		/// The EntitySets get callbacks so that adding or removing a child repoints that child's
		/// back-reference; the EntityRefs start at default, meaning nothing loaded or assigned yet.
		/// </summary>
		public Societe_DepartementEditorial()
		{
			this._Societe_AppellationDepartementEditorial = new EntitySet<Societe_AppellationDepartementEditorial>(new Action<Societe_AppellationDepartementEditorial>(this.attach_Societe_AppellationDepartementEditorial), new Action<Societe_AppellationDepartementEditorial>(this.detach_Societe_AppellationDepartementEditorial));
			this._Societe_ActeurJuridique = default(EntityRef<Societe_ActeurJuridique>);
			this._MoyenDeLiaison_Adressable = default(EntityRef<MoyenDeLiaison_Adressable>);
			this._Contact_Contactable = default(EntityRef<Contact_Contactable>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._Societe_GestionDepartementEditorial = new EntitySet<Societe_GestionDepartementEditorial>(new Action<Societe_GestionDepartementEditorial>(this.attach_Societe_GestionDepartementEditorial), new Action<Societe_GestionDepartementEditorial>(this.detach_Societe_GestionDepartementEditorial));
			this._Societe_GestionLockDepartementEditorial = new EntitySet<Societe_GestionLockDepartementEditorial>(new Action<Societe_GestionLockDepartementEditorial>(this.attach_Societe_GestionLockDepartementEditorial), new Action<Societe_GestionLockDepartementEditorial>(this.detach_Societe_GestionLockDepartementEditorial));
			this._Societe_Marque = new EntitySet<Societe_Marque>(new Action<Societe_Marque>(this.attach_Societe_Marque), new Action<Societe_Marque>(this.detach_Societe_Marque));
		}

		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the database assigns Id and LINQ to SQL
		/// copies it back into _Id after SubmitChanges inserts the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// The equality guard keeps repeated assignments of the same value from raising
				// events or marking the entity as changed.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActeurJuridique", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// Once the Societe_ActeurJuridique reference is loaded or assigned, changing
					// the key alone would make it disagree with that object, so the setter throws;
					// change the link through the Societe_ActeurJuridique property instead.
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
		
		/// <summary>
		/// CanBeNull=false pairs with NOT NULL, so a null string here fails when the row is
		/// submitted, not when it is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDebut", DbType="VarChar(10) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string DateDebut
		{
			get
			{
				return this._DateDebut;
			}
			set
			{
				if ((this._DateDebut != value))
				{
					this.SendPropertyChanging();
					this._DateDebut = value;
					this.SendPropertyChanged("DateDebut");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(13) limits the stored length; longer values are not cut by this setter and fail
		/// only at the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CnufEditeur", DbType="NVarChar(13) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string CnufEditeur
		{
			get
			{
				return this._CnufEditeur;
			}
			set
			{
				if ((this._CnufEditeur != value))
				{
					this.SendPropertyChanging();
					this._CnufEditeur = value;
					this.SendPropertyChanged("CnufEditeur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAdressable", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdAdressable
		{
			get
			{
				return this._IdAdressable;
			}
			set
			{
				if ((this._IdAdressable != value))
				{
					// Same guard as for IdActeurJuridique: with the Adressable reference loaded or
					// assigned, only the MoyenDeLiaison_Adressable property may change this key.
					if (this._MoyenDeLiaison_Adressable.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAdressable = value;
					this.SendPropertyChanged("IdAdressable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdContactable", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdContactable
		{
			get
			{
				return this._IdContactable;
			}
			set
			{
				if ((this._IdContactable != value))
				{
					// Throws when Contact_Contactable is already loaded or assigned, keeping key
					// and object in step.
					if (this._Contact_Contactable.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdContactable = value;
					this.SendPropertyChanged("IdContactable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Commentaire", DbType="NVarChar(1024) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Commentaire
		{
			get
			{
				return this._Commentaire;
			}
			set
			{
				if ((this._Commentaire != value))
				{
					this.SendPropertyChanging();
					this._Commentaire = value;
					this.SendPropertyChanged("Commentaire");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommentaireEditorial", DbType="NVarChar(1024) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string CommentaireEditorial
		{
			get
			{
				return this._CommentaireEditorial;
			}
			set
			{
				if ((this._CommentaireEditorial != value))
				{
					this.SendPropertyChanging();
					this._CommentaireEditorial = value;
					this.SendPropertyChanged("CommentaireEditorial");
				}
			}
		}
		
		/// <summary>
		/// Nothing here fills QuandCreation; a new entity keeps DateTime's default value unless a
		/// caller sets it before submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandCreation", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime QuandCreation
		{
			get
			{
				return this._QuandCreation;
			}
			set
			{
				if ((this._QuandCreation != value))
				{
					this.SendPropertyChanging();
					this._QuandCreation = value;
					this.SendPropertyChanged("QuandCreation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurCreation", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdUtilisateurCreation
		{
			get
			{
				return this._IdUtilisateurCreation;
			}
			set
			{
				if ((this._IdUtilisateurCreation != value))
				{
					// The creation-user reference is _Systeme_Utilisateur, so that is the ref
					// checked here before the key may change.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurCreation = value;
					this.SendPropertyChanged("IdUtilisateurCreation");
				}
			}
		}
		
		/// <summary>
		/// Nullable column: null means the row has no recorded update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandMiseAJour", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandMiseAJour
		{
			get
			{
				return this._QuandMiseAJour;
			}
			set
			{
				if ((this._QuandMiseAJour != value))
				{
					this.SendPropertyChanging();
					this._QuandMiseAJour = value;
					this.SendPropertyChanged("QuandMiseAJour");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurMiseAJour", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurMiseAJour
		{
			get
			{
				return this._IdUtilisateurMiseAJour;
			}
			set
			{
				if ((this._IdUtilisateurMiseAJour != value))
				{
					// Checks the second user reference, the one for updates, not the creation one.
					if (this._IdUtilisateurMiseAJourSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurMiseAJour = value;
					this.SendPropertyChanged("IdUtilisateurMiseAJour");
				}
			}
		}
		
		/// <summary>
		/// AutoSync.Always reloads the new rowversion after both insert and update, so the next
		/// update compares against the current value; IsVersion makes this the concurrency column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				if ((this._Version != value))
				{
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_so_irefsocie", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Ingres_so_irefsocie
		{
			get
			{
				return this._Ingres_so_irefsocie;
			}
			set
			{
				if ((this._Ingres_so_irefsocie != value))
				{
					this.SendPropertyChanging();
					this._Ingres_so_irefsocie = value;
					this.SendPropertyChanged("Ingres_so_irefsocie");
				}
			}
		}
		
		/// <summary>
		/// Reverse side of the child table's key to this Id; with DeleteRule NO ACTION the database
		/// does not cascade deletes to these rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AppellationDepartementEditorial_DepartementEditorial", Storage="_Societe_AppellationDepartementEditorial", ThisKey="Id", OtherKey="IdDepartementEditorial", DeleteRule="NO ACTION")]
		public EntitySet<Societe_AppellationDepartementEditorial> Societe_AppellationDepartementEditorial
		{
			get
			{
				return this._Societe_AppellationDepartementEditorial;
			}
			set
			{
				// Assign replaces the set's contents with the given items, running the detach and
				// attach callbacks for the items that leave and join.
				this._Societe_AppellationDepartementEditorial.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementEditorial_ActeurJuridique", Storage="_Societe_ActeurJuridique", ThisKey="IdActeurJuridique", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActeurJuridique Societe_ActeurJuridique
		{
			get
			{
				return this._Societe_ActeurJuridique.Entity;
			}
			set
			{
				Societe_ActeurJuridique previousValue = this._Societe_ActeurJuridique.Entity;
				// Runs when the entity differs or when the ref was never loaded or assigned, so
				// assigning null to a fresh entity still marks the ref as assigned.
				if (((previousValue != value) 
							|| (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The ref is cleared before Remove because Remove runs the other side's detach
					// callback, which sets this property to null again; with Entity already null
					// and assigned, that nested call sees no change and returns, avoiding a loop.
					if ((previousValue != null))
					{
						this._Societe_ActeurJuridique.Entity = null;
						previousValue.Societe_DepartementEditorial.Remove(this);
					}
					// Entity is set before Add for the same reason: Add runs the other side's
					// attach callback, which assigns this property to value, and finds nothing to
					// do.
					this._Societe_ActeurJuridique.Entity = value;
					if ((value != null))
					{
						value.Societe_DepartementEditorial.Add(this);
						// Written to the field directly because the IdActeurJuridique setter would
						// throw now that the ref holds a value. For example, assigning an
						// ActeurJuridique with Id 42 leaves IdActeurJuridique at 42.
						this._IdActeurJuridique = value.Id;
					}
					else
					{
						// Clearing the link sets the non-nullable key to 0, not to null; that
						// value is what would be written if the row is submitted this way.
						this._IdActeurJuridique = default(int);
					}
					this.SendPropertyChanged("Societe_ActeurJuridique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementEditorial_Adressable", Storage="_MoyenDeLiaison_Adressable", ThisKey="IdAdressable", OtherKey="Id", IsForeignKey=true)]
		public MoyenDeLiaison_Adressable MoyenDeLiaison_Adressable
		{
			get
			{
				return this._MoyenDeLiaison_Adressable.Entity;
			}
			set
			{
				// Same sequence as Societe_ActeurJuridique: detach from the old Adressable, attach
				// to the new one, then copy its Id into the nullable key.
				MoyenDeLiaison_Adressable previousValue = this._MoyenDeLiaison_Adressable.Entity;
				if (((previousValue != value) 
							|| (this._MoyenDeLiaison_Adressable.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._MoyenDeLiaison_Adressable.Entity = null;
						previousValue.Societe_DepartementEditorial.Remove(this);
					}
					this._MoyenDeLiaison_Adressable.Entity = value;
					if ((value != null))
					{
						value.Societe_DepartementEditorial.Add(this);
						this._IdAdressable = value.Id;
					}
					else
					{
						// For this nullable key, clearing the link stores null rather than 0.
						this._IdAdressable = default(Nullable<int>);
					}
					this.SendPropertyChanged("MoyenDeLiaison_Adressable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementEditorial_Contactable", Storage="_Contact_Contactable", ThisKey="IdContactable", OtherKey="Id", IsForeignKey=true)]
		public Contact_Contactable Contact_Contactable
		{
			get
			{
				return this._Contact_Contactable.Entity;
			}
			set
			{
				// Follows the same detach, assign, attach, copy-key order, for the IdContactable
				// link.
				Contact_Contactable previousValue = this._Contact_Contactable.Entity;
				if (((previousValue != value) 
							|| (this._Contact_Contactable.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Contact_Contactable.Entity = null;
						previousValue.Societe_DepartementEditorial.Remove(this);
					}
					this._Contact_Contactable.Entity = value;
					if ((value != null))
					{
						value.Societe_DepartementEditorial.Add(this);
						this._IdContactable = value.Id;
					}
					else
					{
						this._IdContactable = default(Nullable<int>);
					}
					this.SendPropertyChanged("Contact_Contactable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementEditorial_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				// This link is the creation user, so the user's Societe_DepartementEditorial
				// collection is the one kept in step and IdUtilisateurCreation the key that is
				// copied.
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						previousValue.Societe_DepartementEditorial.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Societe_DepartementEditorial.Add(this);
						this._IdUtilisateurCreation = value.Id;
					}
					else
					{
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_DepartementEditorial_Utilisateur_MiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurMiseAJourSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity;
			}
			set
			{
				// The update user has its own collection on Systeme_Utilisateur,
				// DepartementEditorial_Utilisateur_MiseAJour, so the same user can be both creator
				// and updater without the two links mixing.
				Systeme_Utilisateur previousValue = this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurMiseAJourSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = null;
						previousValue.DepartementEditorial_Utilisateur_MiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.DepartementEditorial_Utilisateur_MiseAJour.Add(this);
						this._IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						// Clearing the update user leaves IdUtilisateurMiseAJour null, the same
						// state as a row never updated.
						this._IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}

		/// <summary>
		/// Children found by IdDepartementEditorial, handled like
		/// Societe_AppellationDepartementEditorial, with no cascading delete.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionDepartementEditorial_DepartementEditorial", Storage="_Societe_GestionDepartementEditorial", ThisKey="Id", OtherKey="IdDepartementEditorial", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionDepartementEditorial> Societe_GestionDepartementEditorial
		{
			get
			{
				return this._Societe_GestionDepartementEditorial;
			}
			set
			{
				this._Societe_GestionDepartementEditorial.Assign(value);
			}
		}

		/// <summary>
		/// Same pattern for the lock rows that reference this entity through
		/// IdDepartementEditorial.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLockDepartementEditorial_DepartementEditorial", Storage="_Societe_GestionLockDepartementEditorial", ThisKey="Id", OtherKey="IdDepartementEditorial", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionLockDepartementEditorial> Societe_GestionLockDepartementEditorial
		{
			get
			{
				return this._Societe_GestionLockDepartementEditorial;
			}
			set
			{
				this._Societe_GestionLockDepartementEditorial.Assign(value);
			}
		}
		
		/// <summary>
		/// Societe_Marque rows pointing at this entity; the setter replaces them through Assign.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_DepartementEditorial", Storage="_Societe_Marque", ThisKey="Id", OtherKey="IdDepartementEditorial", DeleteRule="NO ACTION")]
		public EntitySet<Societe_Marque> Societe_Marque
		{
			get
			{
				return this._Societe_Marque;
			}
			set
			{
				this._Societe_Marque.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before any field changes so that a listener such as the DataContext change
		/// tracker can capture the original values first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Reuses the shared empty-name args, so the property name is never passed to
				// PropertyChanging listeners.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the field is written; unlike PropertyChanging it carries the property name
		/// and builds new args on each call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Called by the EntitySet when an item is added; raises PropertyChanging on this entity
		/// and points the child's Societe_DepartementEditorial reference at this one.
		/// </summary>
		private void attach_Societe_AppellationDepartementEditorial(Societe_AppellationDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementEditorial = this;
		}
		
		/// <summary>
		/// Called by the EntitySet when an item is removed; sets the child's reference to null,
		/// leaving the child with no link to any entity of this type.
		/// </summary>
		private void detach_Societe_AppellationDepartementEditorial(Societe_AppellationDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementEditorial = null;
		}

		/// <summary>
		/// Same attach step for a GestionDepartementEditorial child joining the set.
		/// </summary>
		private void attach_Societe_GestionDepartementEditorial(Societe_GestionDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementEditorial = this;
		}
		
		/// <summary>
		/// Same detach step for a GestionDepartementEditorial child leaving the set.
		/// </summary>
		private void detach_Societe_GestionDepartementEditorial(Societe_GestionDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementEditorial = null;
		}

		/// <summary>
		/// Same attach step for a GestionLockDepartementEditorial child.
		/// </summary>
		private void attach_Societe_GestionLockDepartementEditorial(Societe_GestionLockDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementEditorial = this;
		}
		
		/// <summary>
		/// Same detach step for a GestionLockDepartementEditorial child.
		/// </summary>
		private void detach_Societe_GestionLockDepartementEditorial(Societe_GestionLockDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementEditorial = null;
		}
		
		/// <summary>
		/// Attach step for a Societe_Marque added to Societe_Marque.
		/// </summary>
		private void attach_Societe_Marque(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementEditorial = this;
		}
		
		/// <summary>
		/// Detach step for a Societe_Marque removed from Societe_Marque; its back-reference becomes
		/// null.
		/// </summary>
		private void detach_Societe_Marque(Societe_Marque entity)
		{
			this.SendPropertyChanging();
			entity.Societe_DepartementEditorial = null;
		}
	}
}
