/*
 * Maps one row of the Congres.Congres table to a LINQ to SQL entity whose column properties,
 * references and child collections keep both sides of each relation in step. Each column setter
 * raises PropertyChanging before a real change and PropertyChanged after it, which lets a
 * DataContext track edits. Reference setters unhook this entity from the old parent's collection,
 * hook it into the new parent's collection and copy the parent's Id into the matching key field.
 * Child collections are EntitySets whose attach and detach callbacks set or clear each child's
 * Congres_Congres back-reference. Every column is marked UpdateCheck.Never, so concurrency checks
 * rest on the rowversion Version column alone.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Congres.Congres")]
	public class Congres_Congres : EntityBase, IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio, IEntityReservoir, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by all entities and reused for every PropertyChanging raise. Its
		/// property name is empty, so listeners learn only that something on this entity is about
		/// to change, not which property, and no new args object is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _IdNoticeObvoLio;
		
		private byte _NiveauLiaisonObvoLio;
		
		private System.DateTime _QuandCreation;
		
		private int _IdUtilisateurCreation;
		
		private System.Nullable<System.DateTime> _QuandMiseAJour;
		
		private System.Nullable<int> _IdUtilisateurMiseAJour;
		
		private System.Nullable<System.DateTime> _QuandRapprochement;
		
		private System.Nullable<int> _IdUtilisateurRapprochement;
		
		private byte _IdEtat;

		private byte _IdStatut;

		private byte _IdSource;

		private Binary _Version;
		
		private System.Nullable<decimal> _Ingres_au_cnonotice;
		
		private string _Migration_Signature;
		
		private string _IdNoticeObvoLioPrevu;

		private System.Nullable<byte> _IdFournisseur;
		
		/// <summary>
		/// Each EntityRef holds one related entity and records, through HasLoadedOrAssignedValue,
		/// whether it has been loaded or set. The guarded key setters read that flag to decide
		/// whether to throw.
		/// </summary>
		private EntityRef<Auteur_AuteurCongres> _Auteur_AuteurCongres;
		
		private EntityRef<Global_Etat> _Global_Etat;
		
		private EntityRef<Systeme_Fournisseur> _Systeme_Fournisseur;
		
		private EntityRef<Global_NiveauLiaisonObvoLio> _Global_NiveauLiaisonObvoLio;
		
		private EntityRef<Global_Source> _Global_Source;
		
		private EntityRef<Global_Statut> _Global_Statut;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		/// <summary>
		/// Three separate EntityRefs point at the same Systeme_Utilisateur type, one for each user
		/// key column (creation, IdUtilisateurMiseAJour, IdUtilisateurRapprochement), so each link
		/// loads and changes on its own.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurRapprochementSysteme_Utilisateur;
		
		private EntityRef<Congres_Fiche> _Congres_Fiche;
		
		/// <summary>
		/// The EntitySet fields are built once in the constructor with this entity's attach and
		/// detach callbacks, and are never reassigned afterwards; the collection setters only
		/// replace their contents.
		/// </summary>
		private EntitySet<Congres_Forme> _Congres_Forme;
		
		private EntitySet<Congres_Gestion> _Congres_Gestion;
		
		private EntitySet<Congres_GestionLock> _Congres_GestionLock;
		
		private EntitySet<Congres_Historique> _Congres_Historique;
		
		private EntityRef<Congres_NoticeObvoLio> _Congres_NoticeObvoLio;
		
		private EntitySet<Enregistrement_RedactionTitreLiaisonAuteur> _Enregistrement_RedactionTitreLiaisonAuteur;
		
		/// <summary>
		/// The result is computed from Id alone. On a new entity that has not been inserted yet, Id
		/// is still 0, so the value reflects 0 and not the key the database will assign.
		/// </summary>
		public string NoAuteur()
		{
			return SynoVex.Welnolia.Refonte.Constants.Congres.Congres.NoCalipseAuteur(Id);	
		}

		/// <summary>
		/// The EntityRefs start as empty, unloaded defaults. Each EntitySet is given this entity's
		/// attach and detach methods, so adding or removing a child re-points that child's
		/// Congres_Congres reference.
		/// </summary>
		public Congres_Congres()
		{
			this._Auteur_AuteurCongres = default(EntityRef<Auteur_AuteurCongres>);
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Systeme_Fournisseur = default(EntityRef<Systeme_Fournisseur>);
			this._Global_NiveauLiaisonObvoLio = default(EntityRef<Global_NiveauLiaisonObvoLio>);
			this._Global_Source = default(EntityRef<Global_Source>);
			this._Global_Statut = default(EntityRef<Global_Statut>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurRapprochementSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._Congres_Fiche = default(EntityRef<Congres_Fiche>);
			this._Congres_Forme = new EntitySet<Congres_Forme>(new Action<Congres_Forme>(this.attach_Congres_Forme), new Action<Congres_Forme>(this.detach_Congres_Forme));
			this._Congres_Gestion = new EntitySet<Congres_Gestion>(new Action<Congres_Gestion>(this.attach_Congres_Gestion), new Action<Congres_Gestion>(this.detach_Congres_Gestion));
			this._Congres_GestionLock = new EntitySet<Congres_GestionLock>(new Action<Congres_GestionLock>(this.attach_Congres_GestionLock), new Action<Congres_GestionLock>(this.detach_Congres_GestionLock));
			this._Congres_Historique = new EntitySet<Congres_Historique>(new Action<Congres_Historique>(this.attach_Congres_Historique), new Action<Congres_Historique>(this.detach_Congres_Historique));
			this._Congres_NoticeObvoLio = default(EntityRef<Congres_NoticeObvoLio>);
			this._Enregistrement_RedactionTitreLiaisonAuteur = new EntitySet<Enregistrement_RedactionTitreLiaisonAuteur>(new Action<Enregistrement_RedactionTitreLiaisonAuteur>(this.attach_Enregistrement_RedactionTitreLiaisonAuteur), new Action<Enregistrement_RedactionTitreLiaisonAuteur>(this.detach_Enregistrement_RedactionTitreLiaisonAuteur));
		}

		/// <summary>
		/// Identity primary key: the database assigns it on insert, and AutoSync.OnInsert copies it
		/// back. A new entity therefore holds 0 until SubmitChanges has inserted it. All one-to-one
		/// and child associations below join their IdCongres to this Id.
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
				// Events fire only when the value really differs. Assigning the current value
				// again raises nothing and leaves change tracking untouched; every column setter
				// below follows this pattern.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Mapped to a fixed-length eight-character column. The setter checks no length or format;
		/// any limit is left to the database when the row is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNoticeObvoLio", DbType="Char(8)", UpdateCheck=UpdateCheck.Never)]
		public string IdNoticeObvoLio
		{
			get
			{
				return this._IdNoticeObvoLio;
			}
			set
			{
				if ((this._IdNoticeObvoLio != value))
				{
					this.SendPropertyChanging();
					this._IdNoticeObvoLio = value;
					this.SendPropertyChanged("IdNoticeObvoLio");
				}
			}
		}
		
		/// <summary>
		/// This is the key behind Global_NiveauLiaisonObvoLio. The column is NOT NULL, so a cleared
		/// reference leaves 0 here rather than null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NiveauLiaisonObvoLio", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte NiveauLiaisonObvoLio
		{
			get
			{
				return this._NiveauLiaisonObvoLio;
			}
			set
			{
				if ((this._NiveauLiaisonObvoLio != value))
				{
					// Once the Global_NiveauLiaisonObvoLio reference has been loaded or assigned, the
					// raw key can no longer be changed here; this exception is thrown instead.
					// Change the link through the Global_NiveauLiaisonObvoLio property, which keeps
					// the key and the object in step. The same rule applies to every key setter
					// below that guards a reference.
					if (this._Global_NiveauLiaisonObvoLio.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._NiveauLiaisonObvoLio = value;
					this.SendPropertyChanged("NiveauLiaisonObvoLio");
				}
			}
		}
		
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
		
		/// <summary>
		/// This is the key behind the Systeme_Utilisateur reference, the creating user. Its NOT
		/// NULL column means clearing that reference resets it to 0.
		/// </summary>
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
					// Same rule as for NiveauLiaisonObvoLio: once the creating user has been loaded or
					// assigned, set Systeme_Utilisateur, not this key.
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
		/// This is nullable, unlike QuandCreation. Nothing here ties it to IdUtilisateurMiseAJour,
		/// so callers must set the date and the user key separately.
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
					// This guard checks IdUtilisateurMiseAJourSysteme_Utilisateur, the second of
					// the three user references, not the creation one.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandRapprochement", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandRapprochement
		{
			get
			{
				return this._QuandRapprochement;
			}
			set
			{
				if ((this._QuandRapprochement != value))
				{
					this.SendPropertyChanging();
					this._QuandRapprochement = value;
					this.SendPropertyChanged("QuandRapprochement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateurRapprochement", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdUtilisateurRapprochement
		{
			get
			{
				return this._IdUtilisateurRapprochement;
			}
			set
			{
				if ((this._IdUtilisateurRapprochement != value))
				{
					// This guard checks IdUtilisateurRapprochementSysteme_Utilisateur, the third
					// user reference.
					if (this._IdUtilisateurRapprochementSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdUtilisateurRapprochement = value;
					this.SendPropertyChanged("IdUtilisateurRapprochement");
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdStatut", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdStatut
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSource", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
		
		/// <summary>
		/// This is the rowversion column, generated by the database. AutoSync.Always reloads it
		/// after every insert and update. Because it is the version member and all other columns
		/// skip update checks, a stale Version is what makes a concurrent update fail.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary Version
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
		/// Decimal(10,0) holds whole numbers of up to ten digits. The setter neither rounds nor
		/// range-checks; that is left to the database.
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
		/// This maps to VarChar(100). The setter enforces no length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_Signature", DbType="VarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string Migration_Signature
		{
			get
			{
				return this._Migration_Signature;
			}
			set
			{
				if ((this._Migration_Signature != value))
				{
					this.SendPropertyChanging();
					this._Migration_Signature = value;
					this.SendPropertyChanged("Migration_Signature");
				}
			}
		}
		
		/// <summary>
		/// Same fixed-length Char(8) rule as IdNoticeObvoLio.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNoticeObvoLioPrevu", DbType="Char(8)", UpdateCheck=UpdateCheck.Never)]
		public string IdNoticeObvoLioPrevu
		{
			get
			{
				return this._IdNoticeObvoLioPrevu;
			}
			set
			{
				if ((this._IdNoticeObvoLioPrevu != value))
				{
					this.SendPropertyChanging();
					this._IdNoticeObvoLioPrevu = value;
					this.SendPropertyChanged("IdNoticeObvoLioPrevu");
				}
			}
		}
		
		/// <summary>
		/// This key is nullable, so the row may have no Systeme_Fournisseur. Clearing that
		/// reference sets the key to null instead of 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFournisseur", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> IdFournisseur
		{
			get
			{
				return this._IdFournisseur;
			}
			set
			{
				if ((this._IdFournisseur != value))
				{
					if (this._Systeme_Fournisseur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFournisseur = value;
					this.SendPropertyChanged("IdFournisseur");
				}
			}
		}
		
		/// <summary>
		/// This one-to-one link has its key on the other side: the AuteurCongres row's IdCongres
		/// matches this Id. No key is copied here; only the other entity's Congres_Congres
		/// back-reference is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AuteurCongres_Congres", Storage="_Auteur_AuteurCongres", ThisKey="Id", OtherKey="IdCongres", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Auteur_AuteurCongres Auteur_AuteurCongres
		{
			get
			{
				return this._Auteur_AuteurCongres.Entity;
			}
			set
			{
				Auteur_AuteurCongres previousValue = this._Auteur_AuteurCongres.Entity;
				// The setter also runs when the value is unchanged but the reference was never
				// loaded or assigned. Setting null on an unloaded reference still marks it as
				// assigned.
				if (((previousValue != value) 
							|| (this._Auteur_AuteurCongres.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is emptied before the old partner is told. If that partner
						// calls back into this setter with null, the check finds both values null
						// and the reference already assigned, so it returns at once.
						this._Auteur_AuteurCongres.Entity = null;
						previousValue.Congres_Congres = null;
					}
					this._Auteur_AuteurCongres.Entity = value;
					if ((value != null))
					{
						value.Congres_Congres = this;
					}
					this.SendPropertyChanged("Auteur_AuteurCongres");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one link to the state row through IdEtat. This entity is listed in the state's
		/// Congres_Congres collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Congres_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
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
						// The entity is removed from the old parent's collection so it is not
						// listed under two states at once.
						previousValue.Congres_Congres.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Congres_Congres.Add(this);
						// The key is written to the field, not the IdEtat property, because the
						// reference is now assigned and that property would throw. Example:
						// assigning a Global_Etat whose Id is 3 makes IdEtat 3, and only the
						// Global_Etat change is announced.
						this._IdEtat = value.Id;
					}
					else
					{
						// Clearing the reference leaves IdEtat at 0, not null, because the column
						// is NOT NULL.
						this._IdEtat = default(byte);
					}
					this.SendPropertyChanged("Global_Etat");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Congres_Fournisseur", Storage="_Systeme_Fournisseur", ThisKey="IdFournisseur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Fournisseur Systeme_Fournisseur
		{
			get
			{
				return this._Systeme_Fournisseur.Entity;
			}
			set
			{
				Systeme_Fournisseur previousValue = this._Systeme_Fournisseur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Fournisseur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Fournisseur.Entity = null;
						previousValue.Congres_Congres.Remove(this);
					}
					this._Systeme_Fournisseur.Entity = value;
					if ((value != null))
					{
						value.Congres_Congres.Add(this);
						this._IdFournisseur = value.Id;
					}
					else
					{
						// The supplier key is nullable, so clearing the reference stores null
						// rather than 0.
						this._IdFournisseur = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Systeme_Fournisseur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Congres_NiveauLiaisonObvoLio", Storage="_Global_NiveauLiaisonObvoLio", ThisKey="NiveauLiaisonObvoLio", OtherKey="Id", IsForeignKey=true)]
		public Global_NiveauLiaisonObvoLio Global_NiveauLiaisonObvoLio
		{
			get
			{
				return this._Global_NiveauLiaisonObvoLio.Entity;
			}
			set
			{
				Global_NiveauLiaisonObvoLio previousValue = this._Global_NiveauLiaisonObvoLio.Entity;
				if (((previousValue != value) 
							|| (this._Global_NiveauLiaisonObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_NiveauLiaisonObvoLio.Entity = null;
						previousValue.Congres_Congres.Remove(this);
					}
					this._Global_NiveauLiaisonObvoLio.Entity = value;
					if ((value != null))
					{
						value.Congres_Congres.Add(this);
						// The field is written directly for the same reason as in Global_Etat: the
						// NiveauLiaisonObvoLio property would throw now that the reference is
						// assigned.
						this._NiveauLiaisonObvoLio = value.Id;
					}
					else
					{
						this._NiveauLiaisonObvoLio = default(byte);
					}
					this.SendPropertyChanged("Global_NiveauLiaisonObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Congres_Source", Storage="_Global_Source", ThisKey="IdSource", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Congres_Congres.Remove(this);
					}
					this._Global_Source.Entity = value;
					if ((value != null))
					{
						value.Congres_Congres.Add(this);
						// The key is copied the same way as for IdEtat, and a cleared source falls
						// back to 0.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Congres_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Congres_Congres.Remove(this);
					}
					this._Global_Statut.Entity = value;
					if ((value != null))
					{
						value.Congres_Congres.Add(this);
						// The key is copied the same way as for IdEtat, and a cleared status falls
						// back to 0.
						this._IdStatut = value.Id;
					}
					else
					{
						this._IdStatut = default(byte);
					}
					this.SendPropertyChanged("Global_Statut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Congres_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						// The creation link lives in the user's Congres_Congres collection. The
						// update and Rapprochement links below use separate collections on the
						// same user type.
						previousValue.Congres_Congres.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Congres_Congres.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Congres_Utilisateur_MiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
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
						// This uses the user's Congres_Utilisateur_MiseAJour collection. One user
						// can therefore be both creator and updater of the same Congres through
						// different collections without clashing.
						previousValue.Congres_Utilisateur_MiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Congres_Utilisateur_MiseAJour.Add(this);
						this._IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						// Clearing the reference stores null, because IdUtilisateurMiseAJour is a
						// nullable column.
						this._IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Congres_Utilisateur_Rapprochement", Storage="_IdUtilisateurRapprochementSysteme_Utilisateur", ThisKey="IdUtilisateurRapprochement", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur IdUtilisateurRapprochementSysteme_Utilisateur
		{
			get
			{
				return this._IdUtilisateurRapprochementSysteme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._IdUtilisateurRapprochementSysteme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._IdUtilisateurRapprochementSysteme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdUtilisateurRapprochementSysteme_Utilisateur.Entity = null;
						// This uses the user's Congres_Utilisateur_Rapprochement collection, the
						// third separate list kept on Systeme_Utilisateur.
						previousValue.Congres_Utilisateur_Rapprochement.Remove(this);
					}
					this._IdUtilisateurRapprochementSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Congres_Utilisateur_Rapprochement.Add(this);
						this._IdUtilisateurRapprochement = value.Id;
					}
					else
					{
						this._IdUtilisateurRapprochement = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurRapprochementSysteme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// This is a one-to-one link keyed on the Fiche side by IdCongres, handled like
		/// Auteur_AuteurCongres. At most one Fiche is expected per Congres because the association
		/// is unique.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Congres", Storage="_Congres_Fiche", ThisKey="Id", OtherKey="IdCongres", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Congres_Fiche Congres_Fiche
		{
			get
			{
				return this._Congres_Fiche.Entity;
			}
			set
			{
				Congres_Fiche previousValue = this._Congres_Fiche.Entity;
				if (((previousValue != value) 
							|| (this._Congres_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Congres_Fiche.Entity = null;
						previousValue.Congres_Congres = null;
					}
					this._Congres_Fiche.Entity = value;
					if ((value != null))
					{
						value.Congres_Congres = this;
					}
					this.SendPropertyChanged("Congres_Fiche");
				}
			}
		}
		
		/// <summary>
		/// This is a one-to-many link: each Forme row's IdCongres matches this Id. The NO ACTION
		/// delete rule means deleting the Congres does not cascade to these rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Forme_Congres", Storage="_Congres_Forme", ThisKey="Id", OtherKey="IdCongres", DeleteRule="NO ACTION")]
		public EntitySet<Congres_Forme> Congres_Forme
		{
			get
			{
				return this._Congres_Forme;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set object. The
				// attach and detach callbacks therefore stay wired, and removed or added children
				// have their back-reference updated.
				this._Congres_Forme.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Congres", Storage="_Congres_Gestion", ThisKey="Id", OtherKey="IdCongres", DeleteRule="NO ACTION")]
		public EntitySet<Congres_Gestion> Congres_Gestion
		{
			get
			{
				return this._Congres_Gestion;
			}
			set
			{
				this._Congres_Gestion.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Congres", Storage="_Congres_GestionLock", ThisKey="Id", OtherKey="IdCongres", DeleteRule="NO ACTION")]
		public EntitySet<Congres_GestionLock> Congres_GestionLock
		{
			get
			{
				return this._Congres_GestionLock;
			}
			set
			{
				this._Congres_GestionLock.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Congres", Storage="_Congres_Historique", ThisKey="Id", OtherKey="IdCongres", DeleteRule="NO ACTION")]
		public EntitySet<Congres_Historique> Congres_Historique
		{
			get
			{
				return this._Congres_Historique;
			}
			set
			{
				this._Congres_Historique.Assign(value);
			}
		}
		
		/// <summary>
		/// This is the third one-to-one link keyed on the other side. It follows the same
		/// clear-then-set order as Auteur_AuteurCongres.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NoticeObvoLio_Congres", Storage="_Congres_NoticeObvoLio", ThisKey="Id", OtherKey="IdCongres", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Congres_NoticeObvoLio Congres_NoticeObvoLio
		{
			get
			{
				return this._Congres_NoticeObvoLio.Entity;
			}
			set
			{
				Congres_NoticeObvoLio previousValue = this._Congres_NoticeObvoLio.Entity;
				if (((previousValue != value) 
							|| (this._Congres_NoticeObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Congres_NoticeObvoLio.Entity = null;
						previousValue.Congres_Congres = null;
					}
					this._Congres_NoticeObvoLio.Entity = value;
					if ((value != null))
					{
						value.Congres_Congres = this;
					}
					this.SendPropertyChanged("Congres_NoticeObvoLio");
				}
			}
		}
		
		/// <summary>
		/// This is a one-to-many link to RedactionTitreLiaisonAuteur rows through their IdCongres.
		/// Like the other child sets, it has a NO ACTION delete rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionTitreLiaisonAuteur_Congres", Storage="_Enregistrement_RedactionTitreLiaisonAuteur", ThisKey="Id", OtherKey="IdCongres", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RedactionTitreLiaisonAuteur> Enregistrement_RedactionTitreLiaisonAuteur
		{
			get
			{
				return this._Enregistrement_RedactionTitreLiaisonAuteur;
			}
			set
			{
				this._Enregistrement_RedactionTitreLiaisonAuteur.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Each setter calls this before changing a field, so a tracker listening here can capture
		/// the old values first. It does nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this allocates fresh args carrying the property name, so
		/// listeners know exactly which property changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// The set calls this when a child is added. This entity is first announced as changing,
		/// and then the child is pointed back at it.
		/// </summary>
		private void attach_Congres_Forme(Congres_Forme entity)
		{
			this.SendPropertyChanging();
			// Only the child's back-reference is set here. Through the association, that child's
			// IdCongres is matched against this Id.
			entity.Congres_Congres = this;
		}
		
		/// <summary>
		/// The set calls this when a child is removed; it clears the child's back-reference so the
		/// child no longer points at this Congres.
		/// </summary>
		private void detach_Congres_Forme(Congres_Forme entity)
		{
			this.SendPropertyChanging();
			entity.Congres_Congres = null;
		}
		
		/// <summary>
		/// This is the same attach pattern as for Congres_Forme, applied to Gestion children.
		/// </summary>
		private void attach_Congres_Gestion(Congres_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Congres_Congres = this;
		}
		
		private void detach_Congres_Gestion(Congres_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Congres_Congres = null;
		}
		
		/// <summary>
		/// This is the same attach pattern, applied to GestionLock children.
		/// </summary>
		private void attach_Congres_GestionLock(Congres_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Congres_Congres = this;
		}
		
		private void detach_Congres_GestionLock(Congres_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Congres_Congres = null;
		}
		
		/// <summary>
		/// This is the same attach pattern, applied to Historique children.
		/// </summary>
		private void attach_Congres_Historique(Congres_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Congres_Congres = this;
		}
		
		private void detach_Congres_Historique(Congres_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Congres_Congres = null;
		}
		
		/// <summary>
		/// This is the same attach pattern, applied to RedactionTitreLiaisonAuteur children.
		/// </summary>
		private void attach_Enregistrement_RedactionTitreLiaisonAuteur(Enregistrement_RedactionTitreLiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Congres_Congres = this;
		}
		
		/// <summary>
		/// This is the detach counterpart: a removed RedactionTitreLiaisonAuteur child has its
		/// Congres_Congres set to null.
		/// </summary>
		private void detach_Enregistrement_RedactionTitreLiaisonAuteur(Enregistrement_RedactionTitreLiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Congres_Congres = null;
		}
	}
}
