/*
 * Maps one row of the TitreForme.TitreForme table to an object that LINQ to SQL can read, track
 * and write. Column properties hold the scalar values, EntitySet fields hold child rows whose
 * IdTitreForme points at this Id, and EntityRef fields hold the parent rows this row points to.
 * Each column setter raises PropertyChanging before the write and PropertyChanged after it, and
 * only when the value really differs. Parent-reference setters keep three things in step: the
 * EntityRef, the parent's collection and the scalar key field. The child collections call the
 * attach and detach handlers at the end of the file, which point each child back at this row or
 * clear that link.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>Formes de titre</summary>

	[global::System.Data.Linq.Mapping.TableAttribute(Name="TitreForme.TitreForme")]
	public class TitreForme_TitreForme : EntityBase, IEntityReservoirWithEtat, IEntityReservoir, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every instance and every change notification, so PropertyChanging never names
		/// which property is about to change; it is created once rather than on each write.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdCategorie;
		
		private System.Nullable<int> _IdCollectiviteAccueil;
		
		private string _Ville;
		
		private string _Date;
		
		private System.Nullable<int> _IdPersonne;
		
		private byte _IdEtat;
		
		private System.DateTime _QuandCreation;
		
		private int _IdUtilisateurCreation;
		
		private System.Nullable<System.DateTime> _QuandMiseAJour;
		
		private System.Nullable<int> _IdUtilisateurMiseAJour;
		
		/// <summary>
		/// Row-version token filled by the database; it is the column mapped with IsVersion further
		/// down.
		/// </summary>
		private System.Data.Linq.Binary _Version;

		private System.Nullable<decimal> _Ingres_au_cnonotice;
		
		/// <summary>
		/// Child collections start empty and unloaded; the constructor wires each one to its attach
		/// and detach handlers.
		/// </summary>
		private EntitySet<Enregistrement_LiaisonTitreForme> _Enregistrement_LiaisonTitreForme;
		
		private EntitySet<Enregistrement_RedactionLiaisonTitreForme> _Enregistrement_RedactionLiaisonTitreForme;
		
		private EntitySet<TitreForme_GestionLockTitreForme> _TitreForme_GestionLockTitreForme;
		
		private EntitySet<TitreForme_GestionTitreForme> _TitreForme_GestionTitreForme;
		
		private EntitySet<TitreForme_HistoriqueTitreForme> _TitreForme_HistoriqueTitreForme;
		
		/// <summary>
		/// Parent references; while one holds a loaded or assigned entity, the matching scalar key
		/// setter throws instead of changing the key.
		/// </summary>
		private EntityRef<TitreForme_Categorie> _TitreForme_Categorie;
		
		private EntityRef<Collectivite_Collectivite> _Collectivite_Collectivite;
		
		private EntityRef<Global_Etat> _Global_Etat;
		
		private EntityRef<Personne_Personne> _Personne_Personne;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// Second reference to the same user type as _Systeme_Utilisateur, but tied to
		/// IdUtilisateurMiseAJour rather than IdUtilisateurCreation.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;
		
		public TitreForme_TitreForme()
		{
			// Passing the handlers makes Add and Remove on each collection run the attach or
			// detach method, so the child's reference to this row follows membership.
			this._Enregistrement_LiaisonTitreForme = new EntitySet<Enregistrement_LiaisonTitreForme>(new Action<Enregistrement_LiaisonTitreForme>(this.attach_Enregistrement_LiaisonTitreForme), new Action<Enregistrement_LiaisonTitreForme>(this.detach_Enregistrement_LiaisonTitreForme));
			this._Enregistrement_RedactionLiaisonTitreForme = new EntitySet<Enregistrement_RedactionLiaisonTitreForme>(new Action<Enregistrement_RedactionLiaisonTitreForme>(this.attach_Enregistrement_RedactionLiaisonTitreForme), new Action<Enregistrement_RedactionLiaisonTitreForme>(this.detach_Enregistrement_RedactionLiaisonTitreForme));
			this._TitreForme_GestionLockTitreForme = new EntitySet<TitreForme_GestionLockTitreForme>(new Action<TitreForme_GestionLockTitreForme>(this.attach_TitreForme_GestionLockTitreForme), new Action<TitreForme_GestionLockTitreForme>(this.detach_TitreForme_GestionLockTitreForme));
			this._TitreForme_GestionTitreForme = new EntitySet<TitreForme_GestionTitreForme>(new Action<TitreForme_GestionTitreForme>(this.attach_TitreForme_GestionTitreForme), new Action<TitreForme_GestionTitreForme>(this.detach_TitreForme_GestionTitreForme));
			this._TitreForme_HistoriqueTitreForme = new EntitySet<TitreForme_HistoriqueTitreForme>(new Action<TitreForme_HistoriqueTitreForme>(this.attach_TitreForme_HistoriqueTitreForme), new Action<TitreForme_HistoriqueTitreForme>(this.detach_TitreForme_HistoriqueTitreForme));
			// A default EntityRef has nothing loaded or assigned, so the scalar key properties can
			// be set freely until a parent object is attached.
			this._TitreForme_Categorie = default(EntityRef<TitreForme_Categorie>);
			this._Collectivite_Collectivite = default(EntityRef<Collectivite_Collectivite>);
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Personne_Personne = default(EntityRef<Personne_Personne>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// Identity key produced by the database on insert; AutoSync OnInsert copies the generated
		/// value back into _Id after the insert, so before that it stays at its default.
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
				// Skipping equal values means no notification is raised and change tracking sees
				// no edit when a caller writes back the same Id.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Like every other column here, UpdateCheck.Never keeps it out of the
		/// optimistic-concurrency comparison on update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCategorie", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdCategorie
		{
			get
			{
				return this._IdCategorie;
			}
			set
			{
				if ((this._IdCategorie != value))
				{
					// Once TitreForme_Categorie holds an object, the key can only change through
					// that reference; writing the raw key would let the two disagree, so it throws
					// instead.
					if (this._TitreForme_Categorie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCategorie = value;
					this.SendPropertyChanged("IdCategorie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCollectiviteAccueil", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdCollectiviteAccueil
		{
			get
			{
				return this._IdCollectiviteAccueil;
			}
			set
			{
				// Comparison on Nullable<int> is lifted: null to null counts as equal and does
				// nothing, while null to 5 counts as a change.
				if ((this._IdCollectiviteAccueil != value))
				{
					if (this._Collectivite_Collectivite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCollectiviteAccueil = value;
					this.SendPropertyChanged("IdCollectiviteAccueil");
				}
			}
		}
		
		/// <summary>
		/// String inequality compares contents, so assigning an equal but separate string raises no
		/// notification; the column allows up to 200 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ville", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string Ville
		{
			get
			{
				return this._Ville;
			}
			set
			{
				if ((this._Ville != value))
				{
					this.SendPropertyChanging();
					this._Ville = value;
					this.SendPropertyChanged("Ville");
				}
			}
		}
		
		/// <summary>
		/// Held as text of at most ten characters; nothing here parses or checks it as a date.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string Date
		{
			get
			{
				return this._Date;
			}
			set
			{
				if ((this._Date != value))
				{
					this.SendPropertyChanging();
					this._Date = value;
					this.SendPropertyChanged("Date");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPersonne", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdPersonne
		{
			get
			{
				return this._IdPersonne;
			}
			set
			{
				if ((this._IdPersonne != value))
				{
					if (this._Personne_Personne.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPersonne = value;
					this.SendPropertyChanged("IdPersonne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdEtat
		{
			get
			{
				return this._IdEtat;
			}
			set
			{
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
		
		/// <summary>
		/// Set by callers, not by the database: it carries neither IsDbGenerated nor AutoSync.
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
		/// rowversion column refreshed by AutoSync Always after every insert and update; as the
		/// IsVersion member it serves as the row's concurrency token, so it should come from the
		/// database, not from code.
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

		/// <summary>
		/// Decimal(10,0) keeps no fractional digits, so any fraction in the value is not kept by
		/// the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_au_cnonotice", DbType="Decimal(10,0)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Ingres_au_cnonotice
		{
			get
			{
				return this._Ingres_au_cnonotice;
			}
			set
			{
				if ((this._Ingres_au_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Ingres_au_cnonotice = value;
					this.SendPropertyChanged("Ingres_au_cnonotice");
				}
			}
		}
		
		/// <summary>
		/// One-to-many link: children whose IdTitreForme equals this Id; DeleteRule NO ACTION means
		/// deleting this row does not cascade to them.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTitreForme_TitreForme", Storage="_Enregistrement_LiaisonTitreForme", ThisKey="Id", OtherKey="IdTitreForme", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonTitreForme> Enregistrement_LiaisonTitreForme
		{
			get
			{
				return this._Enregistrement_LiaisonTitreForme;
			}
			set
			{
				// Assign replaces the collection's contents with the given sequence instead of
				// swapping the EntitySet instance, so the attach and detach handlers stay in
				// place.
				this._Enregistrement_LiaisonTitreForme.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionLiaisonTitreForme_TitreForme", Storage="_Enregistrement_RedactionLiaisonTitreForme", ThisKey="Id", OtherKey="IdTitreForme", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RedactionLiaisonTitreForme> Enregistrement_RedactionLiaisonTitreForme
		{
			get
			{
				return this._Enregistrement_RedactionLiaisonTitreForme;
			}
			set
			{
				this._Enregistrement_RedactionLiaisonTitreForme.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLockTitreForme_TitreForme", Storage="_TitreForme_GestionLockTitreForme", ThisKey="Id", OtherKey="IdTitreForme", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_GestionLockTitreForme> TitreForme_GestionLockTitreForme
		{
			get
			{
				return this._TitreForme_GestionLockTitreForme;
			}
			set
			{
				this._TitreForme_GestionLockTitreForme.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionTitreForme_TitreForme", Storage="_TitreForme_GestionTitreForme", ThisKey="Id", OtherKey="IdTitreForme", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_GestionTitreForme> TitreForme_GestionTitreForme
		{
			get
			{
				return this._TitreForme_GestionTitreForme;
			}
			set
			{
				this._TitreForme_GestionTitreForme.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueTitreForme_TitreForme", Storage="_TitreForme_HistoriqueTitreForme", ThisKey="Id", OtherKey="IdTitreForme", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_HistoriqueTitreForme> TitreForme_HistoriqueTitreForme
		{
			get
			{
				return this._TitreForme_HistoriqueTitreForme;
			}
			set
			{
				this._TitreForme_HistoriqueTitreForme.Assign(value);
			}
		}
		
		/// <summary>
		/// Many-to-one link from IdCategorie to the category's Id; IsForeignKey marks this row as
		/// the side that holds the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TitreForme_Categorie", Storage="_TitreForme_Categorie", ThisKey="IdCategorie", OtherKey="Id", IsForeignKey=true)]
		public TitreForme_Categorie TitreForme_Categorie
		{
			get
			{
				return this._TitreForme_Categorie.Entity;
			}
			set
			{
				TitreForme_Categorie previousValue = this._TitreForme_Categorie.Entity;
				// The second condition lets a first assignment run even when it equals the current
				// Entity, for example null onto an unloaded reference, so the reference becomes
				// marked as assigned.
				if (((previousValue != value) 
							|| (this._TitreForme_Categorie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before leaving the old parent's collection; if
						// that removal re-enters this setter with null, previousValue already
						// equals value and the reference counts as assigned, so the nested call
						// does nothing.
						this._TitreForme_Categorie.Entity = null;
						previousValue.TitreForme_TitreForme.Remove(this);
					}
					this._TitreForme_Categorie.Entity = value;
					if ((value != null))
					{
						// The new parent's collection gains this row, keeping both sides of the
						// link in step.
						value.TitreForme_TitreForme.Add(this);
						// The field is written directly because the IdCategorie setter would now
						// throw, the reference having just been assigned; for a category with Id 3
						// the key becomes 3.
						this._IdCategorie = value.Id;
					}
					else
					{
						// Clearing the reference resets the key to 0, not to a nullable empty
						// value, because the column is a non-null byte.
						this._IdCategorie = default(byte);
					}
					this.SendPropertyChanged("TitreForme_Categorie");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as TitreForme_Categorie, tied to the nullable IdCollectiviteAccueil key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TitreForme_Collectivite", Storage="_Collectivite_Collectivite", ThisKey="IdCollectiviteAccueil", OtherKey="Id", IsForeignKey=true)]
		public Collectivite_Collectivite Collectivite_Collectivite
		{
			get
			{
				return this._Collectivite_Collectivite.Entity;
			}
			set
			{
				Collectivite_Collectivite previousValue = this._Collectivite_Collectivite.Entity;
				if (((previousValue != value) 
							|| (this._Collectivite_Collectivite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Collectivite_Collectivite.Entity = null;
						previousValue.TitreForme_TitreForme.Remove(this);
					}
					this._Collectivite_Collectivite.Entity = value;
					if ((value != null))
					{
						value.TitreForme_TitreForme.Add(this);
						this._IdCollectiviteAccueil = value.Id;
					}
					else
					{
						// Because this key is nullable, removing the reference sets it to null
						// rather than to 0.
						this._IdCollectiviteAccueil = default(Nullable<int>);
					}
					this.SendPropertyChanged("Collectivite_Collectivite");
				}
			}
		}
		
		/// <summary>
		/// Same pattern, tied to IdEtat; a null assignment resets IdEtat to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TitreForme_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.TitreForme_TitreForme.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.TitreForme_TitreForme.Add(this);
						this._IdEtat = value.Id;
					}
					else
					{
						this._IdEtat = default(byte);
					}
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}
		
		/// <summary>
		/// Same pattern, tied to the nullable IdPersonne key; a null assignment leaves IdPersonne
		/// null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TitreForme_Personne", Storage="_Personne_Personne", ThisKey="IdPersonne", OtherKey="Id", IsForeignKey=true)]
		public Personne_Personne Personne_Personne
		{
			get
			{
				return this._Personne_Personne.Entity;
			}
			set
			{
				Personne_Personne previousValue = this._Personne_Personne.Entity;
				if (((previousValue != value) 
							|| (this._Personne_Personne.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Personne_Personne.Entity = null;
						previousValue.TitreForme_TitreForme.Remove(this);
					}
					this._Personne_Personne.Entity = value;
					if ((value != null))
					{
						value.TitreForme_TitreForme.Add(this);
						this._IdPersonne = value.Id;
					}
					else
					{
						this._IdPersonne = default(Nullable<int>);
					}
					this.SendPropertyChanged("Personne_Personne");
				}
			}
		}
		
		/// <summary>
		/// Creator link through IdUtilisateurCreation; on the user side this row is tracked in that
		/// user's TitreForme_TitreForme collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TitreForme_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.TitreForme_TitreForme.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.TitreForme_TitreForme.Add(this);
						this._IdUtilisateurCreation = value.Id;
					}
					else
					{
						// The key is a non-null int, so clearing the creator sets it to 0.
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// Last-updater link through IdUtilisateurMiseAJour, kept apart from the creator link so
		/// that one user can be creator and updater of different rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TitreForme_Utilisateur_MiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurMiseAJourSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurMiseAJourSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = null;
						// This link uses the user's TitreForme_Utilisateur_MiseAJour collection,
						// not TitreForme_TitreForme, so creator and updater memberships are kept
						// in separate collections on the user.
						previousValue.TitreForme_Utilisateur_MiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.TitreForme_Utilisateur_MiseAJour.Add(this);
						this._IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						this._IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before each write, so a listener such as a change tracker can capture the row's
		/// state before the edit; overriding it changes what every setter and handler announces.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Always sends the shared empty-name arguments, so listeners cannot tell which
				// property is about to change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this one names the property, with fresh arguments on each
		/// call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when an entity joins this row's collection; the notification goes out first, then
		/// the child's reference is pointed at this row.
		/// </summary>
		private void attach_Enregistrement_LiaisonTitreForme(Enregistrement_LiaisonTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_TitreForme = this;
		}
		
		/// <summary>
		/// Runs on removal from the collection; the child's reference to this row is set to null,
		/// after the same prior notification.
		/// </summary>
		private void detach_Enregistrement_LiaisonTitreForme(Enregistrement_LiaisonTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_TitreForme = null;
		}
		
		private void attach_Enregistrement_RedactionLiaisonTitreForme(Enregistrement_RedactionLiaisonTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_TitreForme = this;
		}
		
		private void detach_Enregistrement_RedactionLiaisonTitreForme(Enregistrement_RedactionLiaisonTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_TitreForme = null;
		}
		
		private void attach_TitreForme_GestionLockTitreForme(TitreForme_GestionLockTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_TitreForme = this;
		}
		
		private void detach_TitreForme_GestionLockTitreForme(TitreForme_GestionLockTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_TitreForme = null;
		}
		
		private void attach_TitreForme_GestionTitreForme(TitreForme_GestionTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_TitreForme = this;
		}
		
		private void detach_TitreForme_GestionTitreForme(TitreForme_GestionTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_TitreForme = null;
		}
		
		private void attach_TitreForme_HistoriqueTitreForme(TitreForme_HistoriqueTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_TitreForme = this;
		}
		
		private void detach_TitreForme_HistoriqueTitreForme(TitreForme_HistoriqueTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.TitreForme_TitreForme = null;
		}
	}
}
#pragma warning restore 1591
