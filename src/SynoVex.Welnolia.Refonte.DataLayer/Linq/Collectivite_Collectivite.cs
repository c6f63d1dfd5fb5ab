/*
 * Maps one row of the Collectivite.Collectivite table to an object that LINQ to SQL can query,
 * track and save, with one property per column and one per related table. Each column setter
 * compares the new value with the old one, raises PropertyChanging, writes the field and raises
 * PropertyChanged, so a DataContext that listens can record the change. Foreign-key columns and
 * their reference properties share one backing field: the reference setter rewrites the key, and
 * the key setter throws once the reference has been loaded or assigned. Child collections are
 * EntitySets whose attach and detach callbacks set or clear each child's back reference to this
 * row. Conflict detection on update relies on the rowversion column Version, because every other
 * column is mapped with UpdateCheck.Never.
 */
using SynoVex.Welnolia.Refonte.Constants.Collectivite;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;


namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// The table name carries its schema prefix, so LINQ to SQL targets Collectivite.Collectivite
	/// and not a table of the same name in the default schema.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Collectivite.Collectivite")]
	public class Collectivite_Collectivite : EntityBase, IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio, IEntityReservoir, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is sent for every PropertyChanging
		/// event. Listeners learn only that this object is about to change, not which member, and
		/// nothing is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Passes this row's Id to a static helper in the constants namespace and returns its
        /// string. Id is an identity column, so on an entity not yet inserted it is still 0 and the
        /// helper receives 0.
        /// </summary>
        public string NoAuteur()
        {
            return Collectivite.NoCalipseAuteur(Id);
        }
		
		/// <summary>
		/// Backing fields for the mapped columns. Setters write them only after the change check
		/// and notifications, while reference setters write the foreign-key fields directly to keep
		/// them in step with the related entity.
		/// </summary>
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
		
		private byte _IdEmploiMatiere;
		
		/// <summary>
		/// Filled by the database on every insert and update (AutoSync.Always). It is the only
		/// value compared when LINQ to SQL checks an update or delete for conflicts.
		/// </summary>
		private System.Data.Linq.Binary _Version;
		
		private System.Nullable<decimal> _Ingres_au_cnonotice;
		
		private System.Nullable<decimal> _Ingres_dm_cnonotice;
		
		private System.Nullable<bool> _Migration_dmSurRejetee;
		
		private System.Nullable<bool> _Migration_ViaVedette;
		
		private string _IdNoticeObvoLioPrevu;
		
		private System.Nullable<byte> _IdFournisseur;
		
		/// <summary>
		/// Each EntityRef holds at most one related entity. Until it is loaded on first read or
		/// assigned, HasLoadedOrAssignedValue is false, and the key setters read that flag to
		/// decide whether a raw key change is allowed.
		/// </summary>
		private EntityRef<Auteur_AuteurCollectivite> _Auteur_AuteurCollectivite;
		
		private EntityRef<Global_EmploiMatiere> _Global_EmploiMatiere;
		
		private EntityRef<Global_Etat> _Global_Etat;
		
		private EntityRef<Systeme_Fournisseur> _Systeme_Fournisseur;
		
		private EntityRef<Global_NiveauLiaisonObvoLio> _Global_NiveauLiaisonObvoLio;
		
		private EntityRef<Global_Source> _Global_Source;
		
		private EntityRef<Global_Statut> _Global_Statut;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurRapprochementSysteme_Utilisateur;

		private EntityRef<Collectivite_Fiche> _Collectivite_Fiche;
		
		/// <summary>
		/// Each EntitySet holds the child rows whose foreign key points back at this Id. They are
		/// created in the constructor with attach and detach callbacks, so they are never null.
		/// </summary>
		private EntitySet<Collectivite_Forme> _Collectivite_Forme;
		
		private EntitySet<Collectivite_Gestion> _Collectivite_Gestion;
		
		private EntitySet<Collectivite_GestionLock> _Collectivite_GestionLock;
		
		private EntitySet<Collectivite_Historique> _Collectivite_Historique;
		
		private EntityRef<Collectivite_NoticeObvoLio> _Collectivite_NoticeObvoLio;
		
		private EntitySet<Congres_Fiche> _Congres_Fiche;
		
		private EntitySet<Enregistrement_RedactionLiaisonCollectiviteOrganisatrice> _Enregistrement_RedactionLiaisonCollectiviteOrganisatrice;
		
		private EntitySet<Enregistrement_RedactionLiaisonTitreForme> _Enregistrement_RedactionLiaisonTitreForme;
		
		private EntitySet<Enregistrement_RedactionTitreLiaisonAuteur> _Enregistrement_RedactionTitreLiaisonAuteur;
		
		private EntityRef<Matiere_AutoriteCollectivite> _Matiere_AutoriteCollectivite;
		
		private EntitySet<TitreForme_LiaisonCollectiviteOrganisatrice> _TitreForme_LiaisonCollectiviteOrganisatrice;
		
		private EntitySet<TitreForme_TitreForme> _TitreForme_TitreForme;

		/// <summary>
		/// References start unset and collections start empty. Neither triggers any loading or
		/// change notification during construction.
		/// </summary>
		public Collectivite_Collectivite()
		{
			// default(EntityRef<T>) has no entity and no loaded or assigned flag. The first read
			// may then load the related row through a DataContext, and the first assignment always
			// passes the setters' change test.
			this._Auteur_AuteurCollectivite = default(EntityRef<Auteur_AuteurCollectivite>);
			this._Global_EmploiMatiere = default(EntityRef<Global_EmploiMatiere>);
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Systeme_Fournisseur = default(EntityRef<Systeme_Fournisseur>);
			this._Global_NiveauLiaisonObvoLio = default(EntityRef<Global_NiveauLiaisonObvoLio>);
			this._Global_Source = default(EntityRef<Global_Source>);
			this._Global_Statut = default(EntityRef<Global_Statut>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurRapprochementSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._Collectivite_Fiche = default(EntityRef<Collectivite_Fiche>);
			// Adding a child to this set calls attach_Collectivite_Forme and removing one calls
			// detach_Collectivite_Forme. This keeps the child's Collectivite_Collectivite
			// reference consistent with the collection, and the same pairing is used for every set
			// below.
			this._Collectivite_Forme = new EntitySet<Collectivite_Forme>(new Action<Collectivite_Forme>(this.attach_Collectivite_Forme), new Action<Collectivite_Forme>(this.detach_Collectivite_Forme));
			this._Collectivite_Gestion = new EntitySet<Collectivite_Gestion>(new Action<Collectivite_Gestion>(this.attach_Collectivite_Gestion), new Action<Collectivite_Gestion>(this.detach_Collectivite_Gestion));
			this._Collectivite_GestionLock = new EntitySet<Collectivite_GestionLock>(new Action<Collectivite_GestionLock>(this.attach_Collectivite_GestionLock), new Action<Collectivite_GestionLock>(this.detach_Collectivite_GestionLock));
			this._Collectivite_Historique = new EntitySet<Collectivite_Historique>(new Action<Collectivite_Historique>(this.attach_Collectivite_Historique), new Action<Collectivite_Historique>(this.detach_Collectivite_Historique));
			this._Collectivite_NoticeObvoLio = default(EntityRef<Collectivite_NoticeObvoLio>);
			this._Congres_Fiche = new EntitySet<Congres_Fiche>(new Action<Congres_Fiche>(this.attach_Congres_Fiche), new Action<Congres_Fiche>(this.detach_Congres_Fiche));
			this._Enregistrement_RedactionLiaisonCollectiviteOrganisatrice = new EntitySet<Enregistrement_RedactionLiaisonCollectiviteOrganisatrice>(new Action<Enregistrement_RedactionLiaisonCollectiviteOrganisatrice>(this.attach_Enregistrement_RedactionLiaisonCollectiviteOrganisatrice), new Action<Enregistrement_RedactionLiaisonCollectiviteOrganisatrice>(this.detach_Enregistrement_RedactionLiaisonCollectiviteOrganisatrice));
			this._Enregistrement_RedactionLiaisonTitreForme = new EntitySet<Enregistrement_RedactionLiaisonTitreForme>(new Action<Enregistrement_RedactionLiaisonTitreForme>(this.attach_Enregistrement_RedactionLiaisonTitreForme), new Action<Enregistrement_RedactionLiaisonTitreForme>(this.detach_Enregistrement_RedactionLiaisonTitreForme));
			this._Enregistrement_RedactionTitreLiaisonAuteur = new EntitySet<Enregistrement_RedactionTitreLiaisonAuteur>(new Action<Enregistrement_RedactionTitreLiaisonAuteur>(this.attach_Enregistrement_RedactionTitreLiaisonAuteur), new Action<Enregistrement_RedactionTitreLiaisonAuteur>(this.detach_Enregistrement_RedactionTitreLiaisonAuteur));
			this._Matiere_AutoriteCollectivite = default(EntityRef<Matiere_AutoriteCollectivite>);
			this._TitreForme_LiaisonCollectiviteOrganisatrice = new EntitySet<TitreForme_LiaisonCollectiviteOrganisatrice>(new Action<TitreForme_LiaisonCollectiviteOrganisatrice>(this.attach_TitreForme_LiaisonCollectiviteOrganisatrice), new Action<TitreForme_LiaisonCollectiviteOrganisatrice>(this.detach_TitreForme_LiaisonCollectiviteOrganisatrice));
			this._TitreForme_TitreForme = new EntitySet<TitreForme_TitreForme>(new Action<TitreForme_TitreForme>(this.attach_TitreForme_TitreForme), new Action<TitreForme_TitreForme>(this.detach_TitreForme_TitreForme));
		}
		
		/// <summary>
		/// Primary key filled by the database IDENTITY. AutoSync.OnInsert copies the new value back
		/// into this property after the insert, so any value set before the insert is not what gets
		/// stored.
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
				// Assigning the current value is a no-op: no events fire and the entity is not
				// marked as changed.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Char(8) is fixed width, so SQL Server pads shorter values with trailing spaces. After a
		/// reload, "AB" comes back padded to eight characters, and assigning "AB" again counts as a
		/// change because the string comparison is ordinal.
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
		/// TinyInt maps to byte, range 0 to 255. This column is also the key of the
		/// Global_NiveauLiaisonObvoLio reference.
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
					// Once the Global_NiveauLiaisonObvoLio reference has been loaded or assigned,
					// changing the raw key here throws
					// ForeignKeyReferenceAlreadyHasValueException. Change it through the
					// association property instead, so the key and the reference stay consistent.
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
		
		/// <summary>
		/// Not nullable in the table and never filled by the mapping, so it must be set before
		/// insert. default(DateTime), year 1, lies outside the range of the SQL datetime type.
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
		
		/// <summary>
		/// Key of the Systeme_Utilisateur reference (the creating user). The guard below ties it to
		/// that reference.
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
					// For example, changing IdUtilisateurCreation from 5 to 7 works only while
					// Systeme_Utilisateur was never read or assigned. After that, assign the
					// Systeme_Utilisateur property, which writes 7 itself.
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
		/// Null means no update time has been recorded. The comparison uses lifted nullable
		/// operators, so null to null is not a change but null to a value is.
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
		
		/// <summary>
		/// Key of the IdUtilisateurMiseAJourSysteme_Utilisateur reference. Null leaves the row
		/// without an updating user.
		/// </summary>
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
					// Guarded by the update-user reference, not by Systeme_Utilisateur, because
					// the three user keys each have their own EntityRef.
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
		/// Nullable timestamp with no foreign key, so no reference guard applies.
		/// </summary>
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
		
		/// <summary>
		/// Key of the IdUtilisateurRapprochementSysteme_Utilisateur reference.
		/// </summary>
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
					// Throws once that reference is loaded or assigned. In that case, set the
					// reference instead.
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
		
		/// <summary>
		/// Key of Global_Etat. Left unset, it is stored as 0.
		/// </summary>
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
					// Same reference guard as the other keys, tied here to Global_Etat.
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
		/// Key of Global_Statut, guarded by that reference below.
		/// </summary>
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
		
		/// <summary>
		/// Key of Global_Source, guarded by that reference below.
		/// </summary>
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
		/// Key of Global_EmploiMatiere, guarded by that reference below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEmploiMatiere", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdEmploiMatiere
		{
			get
			{
				return this._IdEmploiMatiere;
			}
			set
			{
				if ((this._IdEmploiMatiere != value))
				{
					if (this._Global_EmploiMatiere.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEmploiMatiere = value;
					this.SendPropertyChanged("IdEmploiMatiere");
				}
			}
		}
		
		/// <summary>
		/// IsVersion makes this rowversion the concurrency token. When an update finds a different
		/// stored value, LINQ to SQL reports a change conflict. Application code is not meant to
		/// set it, since the database replaces it on every write.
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
		/// Decimal(10,0) holds whole numbers of up to ten digits, so the value is integral. Null is
		/// allowed.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_dm_cnonotice", DbType="Decimal(10,0)", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<decimal> Ingres_dm_cnonotice
		{
			get
			{
				return this._Ingres_dm_cnonotice;
			}
			set
			{
				if ((this._Ingres_dm_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Ingres_dm_cnonotice = value;
					this.SendPropertyChanged("Ingres_dm_cnonotice");
				}
			}
		}
		
		/// <summary>
		/// Nullable bit, so there are three states: true, false and not recorded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_dmSurRejetee", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Migration_dmSurRejetee
		{
			get
			{
				return this._Migration_dmSurRejetee;
			}
			set
			{
				if ((this._Migration_dmSurRejetee != value))
				{
					this.SendPropertyChanging();
					this._Migration_dmSurRejetee = value;
					this.SendPropertyChanged("Migration_dmSurRejetee");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_ViaVedette", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Migration_ViaVedette
		{
			get
			{
				return this._Migration_ViaVedette;
			}
			set
			{
				if ((this._Migration_ViaVedette != value))
				{
					this.SendPropertyChanging();
					this._Migration_ViaVedette = value;
					this.SendPropertyChanged("Migration_ViaVedette");
				}
			}
		}

        /// <summary>
        /// Same Char(8) padding rule as IdNoticeObvoLio.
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
		/// The only nullable foreign key stored as a byte. Null means no Systeme_Fournisseur is
		/// linked.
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
					// Throws once Systeme_Fournisseur is loaded or assigned, even when moving to
					// or from null.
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
		/// One-to-one link in which the other table holds the key (its IdCollectivite matches this
		/// Id), so this setter changes no column here. It only rewires the other entity's
		/// Collectivite_Collectivite reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AuteurCollectivite_Collectivite", Storage="_Auteur_AuteurCollectivite", ThisKey="Id", OtherKey="IdCollectivite", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Auteur_AuteurCollectivite Auteur_AuteurCollectivite
		{
			get
			{
				return this._Auteur_AuteurCollectivite.Entity;
			}
			set
			{
				Auteur_AuteurCollectivite previousValue = this._Auteur_AuteurCollectivite.Entity;
				// The second test lets a first assignment run even when the value equals the
				// current, still unloaded one, for example null. This marks the reference as
				// assigned and stops a later deferred load from replacing it.
				if (((previousValue != value) 
							|| (this._Auteur_AuteurCollectivite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The stored entity is cleared before the old partner is updated. If that
						// partner's setter calls back into this one, it finds nothing left to
						// change and the calls end.
						this._Auteur_AuteurCollectivite.Entity = null;
						previousValue.Collectivite_Collectivite = null;
					}
					this._Auteur_AuteurCollectivite.Entity = value;
					if ((value != null))
					{
						value.Collectivite_Collectivite = this;
					}
					this.SendPropertyChanged("Auteur_AuteurCollectivite");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one link through IdEmploiMatiere. Assigning it moves this row between the old
		/// and new parents' Collectivite_Collectivite collections and copies the parent's Id into
		/// the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_EmploiMatiere", Storage="_Global_EmploiMatiere", ThisKey="IdEmploiMatiere", OtherKey="Id", IsForeignKey=true)]
		public Global_EmploiMatiere Global_EmploiMatiere
		{
			get
			{
				return this._Global_EmploiMatiere.Entity;
			}
			set
			{
				Global_EmploiMatiere previousValue = this._Global_EmploiMatiere.Entity;
				if (((previousValue != value) 
							|| (this._Global_EmploiMatiere.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_EmploiMatiere.Entity = null;
						// Runs after the stored entity is cleared. A callback from the old
						// parent's collection that sets this property to null then finds it
						// already null and assigned, so it does nothing.
						previousValue.Collectivite_Collectivite.Remove(this);
					}
					this._Global_EmploiMatiere.Entity = value;
					if ((value != null))
					{
						value.Collectivite_Collectivite.Add(this);
						// Writes the field, not the IdEmploiMatiere property, because that
						// property would throw now that the reference is assigned.
						this._IdEmploiMatiere = value.Id;
					}
					else
					{
						// Assigning null stores key 0 in this NOT NULL column. Saving succeeds
						// only if a row with Id 0 exists in the referenced table.
						this._IdEmploiMatiere = default(byte);
					}
					// Only the association name is raised. The key field changed above gets no
					// notification of its own.
					this.SendPropertyChanged("Global_EmploiMatiere");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Global_EmploiMatiere, applied to IdEtat and the parent's
		/// Collectivite_Collectivite collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Collectivite_Collectivite.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Collectivite_Collectivite.Add(this);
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
		/// Same pattern for the nullable IdFournisseur. Here null is a valid key, so unlinking
		/// leaves a real null in the column and not 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_Fournisseur", Storage="_Systeme_Fournisseur", ThisKey="IdFournisseur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Collectivite_Collectivite.Remove(this);
					}
					this._Systeme_Fournisseur.Entity = value;
					if ((value != null))
					{
						value.Collectivite_Collectivite.Add(this);
						this._IdFournisseur = value.Id;
					}
					else
					{
						// default(Nullable<byte>) is null, so clearing the reference also clears
						// the column.
						this._IdFournisseur = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Systeme_Fournisseur");
				}
			}
		}
		
		/// <summary>
		/// Links through NiveauLiaisonObvoLio, the column without an Id prefix, and follows the
		/// same clear-then-set order as the other foreign-key references.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_NiveauLiaisonObvoLio", Storage="_Global_NiveauLiaisonObvoLio", ThisKey="NiveauLiaisonObvoLio", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Collectivite_Collectivite.Remove(this);
					}
					this._Global_NiveauLiaisonObvoLio.Entity = value;
					if ((value != null))
					{
						value.Collectivite_Collectivite.Add(this);
						// For example, assigning a level whose Id is 2 sets NiveauLiaisonObvoLio
						// to 2 without going through its guarded setter.
						this._NiveauLiaisonObvoLio = value.Id;
					}
					else
					{
						// Assigning null sets NiveauLiaisonObvoLio to 0. The column is NOT NULL.
						this._NiveauLiaisonObvoLio = default(byte);
					}
					this.SendPropertyChanged("Global_NiveauLiaisonObvoLio");
				}
			}
		}
		
		/// <summary>
		/// Same many-to-one pattern, keyed on IdSource.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_Source", Storage="_Global_Source", ThisKey="IdSource", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Collectivite_Collectivite.Remove(this);
					}
					this._Global_Source.Entity = value;
					if ((value != null))
					{
						value.Collectivite_Collectivite.Add(this);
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
		
		/// <summary>
		/// Same many-to-one pattern, keyed on IdStatut.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Collectivite_Collectivite.Remove(this);
					}
					this._Global_Statut.Entity = value;
					if ((value != null))
					{
						value.Collectivite_Collectivite.Add(this);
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
		
		/// <summary>
		/// The creating user. It is listed in that user's Collectivite_Collectivite collection, not
		/// in the update or reconciliation collections.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Collectivite_Collectivite.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Collectivite_Collectivite.Add(this);
						this._IdUtilisateurCreation = value.Id;
					}
					else
					{
						// Clearing the creator stores 0 in IdUtilisateurCreation, a NOT NULL
						// column.
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// The updating user. It joins on IdUtilisateurMiseAJour and registers in the user's
		/// Collectivite_Utilisateur_MiseAJour collection, so one user can appear on all three links
		/// separately.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_Utilisateur_MiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Collectivite_Utilisateur_MiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Collectivite_Utilisateur_MiseAJour.Add(this);
						this._IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						// Unlinking sets the nullable key to null, which also clears the
						// update-user column.
						this._IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}
		
		/// <summary>
		/// The reconciliation user, joined on IdUtilisateurRapprochement and listed in the user's
		/// Collectivite_Utilisateur_Rapprochement collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_Utilisateur_Rapprochement", Storage="_IdUtilisateurRapprochementSysteme_Utilisateur", ThisKey="IdUtilisateurRapprochement", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Collectivite_Utilisateur_Rapprochement.Remove(this);
					}
					this._IdUtilisateurRapprochementSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Collectivite_Utilisateur_Rapprochement.Add(this);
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
        /// One-to-one link whose key lives in Collectivite_Fiche.IdCollectivite. Like
        /// Auteur_AuteurCollectivite, it changes no column of this entity.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Collectivite", Storage="_Collectivite_Fiche", ThisKey="Id", OtherKey="IdCollectivite", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Collectivite_Fiche Collectivite_Fiche
		{
			get
			{
				return this._Collectivite_Fiche.Entity;
			}
			set
			{
				Collectivite_Fiche previousValue = this._Collectivite_Fiche.Entity;
				if (((previousValue != value) 
							|| (this._Collectivite_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Collectivite_Fiche.Entity = null;
						previousValue.Collectivite_Collectivite = null;
					}
					this._Collectivite_Fiche.Entity = value;
					if ((value != null))
					{
						value.Collectivite_Collectivite = this;
					}
					this.SendPropertyChanged("Collectivite_Fiche");
				}
			}
		}
		
		/// <summary>
		/// All rows of Collectivite_Forme whose IdCollectivite equals this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Forme_Collectivite", Storage="_Collectivite_Forme", ThisKey="Id", OtherKey="IdCollectivite", DeleteRule="NO ACTION")]
		public EntitySet<Collectivite_Forme> Collectivite_Forme
		{
			get
			{
				return this._Collectivite_Forme;
			}
			set
			{
				// Assign replaces the set's contents with the given items. Each removed and added
				// item passes through the detach and attach callbacks, so the back references
				// follow the new contents.
				this._Collectivite_Forme.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Collectivite", Storage="_Collectivite_Gestion", ThisKey="Id", OtherKey="IdCollectivite", DeleteRule="NO ACTION")]
		public EntitySet<Collectivite_Gestion> Collectivite_Gestion
		{
			get
			{
				return this._Collectivite_Gestion;
			}
			set
			{
				this._Collectivite_Gestion.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Collectivite", Storage="_Collectivite_GestionLock", ThisKey="Id", OtherKey="IdCollectivite", DeleteRule="NO ACTION")]
		public EntitySet<Collectivite_GestionLock> Collectivite_GestionLock
		{
			get
			{
				return this._Collectivite_GestionLock;
			}
			set
			{
				this._Collectivite_GestionLock.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Collectivite", Storage="_Collectivite_Historique", ThisKey="Id", OtherKey="IdCollectivite", DeleteRule="NO ACTION")]
		public EntitySet<Collectivite_Historique> Collectivite_Historique
		{
			get
			{
				return this._Collectivite_Historique;
			}
			set
			{
				this._Collectivite_Historique.Assign(value);
			}
		}
		
		/// <summary>
		/// One-to-one link keyed on Collectivite_NoticeObvoLio.IdCollectivite. It follows the same
		/// clear-then-set order as the other single references.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NoticeObvoLio_Collectivite", Storage="_Collectivite_NoticeObvoLio", ThisKey="Id", OtherKey="IdCollectivite", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Collectivite_NoticeObvoLio Collectivite_NoticeObvoLio
		{
			get
			{
				return this._Collectivite_NoticeObvoLio.Entity;
			}
			set
			{
				Collectivite_NoticeObvoLio previousValue = this._Collectivite_NoticeObvoLio.Entity;
				if (((previousValue != value) 
							|| (this._Collectivite_NoticeObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Collectivite_NoticeObvoLio.Entity = null;
						previousValue.Collectivite_Collectivite = null;
					}
					this._Collectivite_NoticeObvoLio.Entity = value;
					if ((value != null))
					{
						value.Collectivite_Collectivite = this;
					}
					this.SendPropertyChanged("Collectivite_NoticeObvoLio");
				}
			}
		}
		
		/// <summary>
		/// Links Congres_Fiche rows through their IdCollectivite. Each one added here has its
		/// Collectivite_Collectivite set to this entity.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Collectivite", Storage="_Congres_Fiche", ThisKey="Id", OtherKey="IdCollectivite", DeleteRule="NO ACTION")]
		public EntitySet<Congres_Fiche> Congres_Fiche
		{
			get
			{
				return this._Congres_Fiche;
			}
			set
			{
				this._Congres_Fiche.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionLiaisonCollectiviteOrganisatrice_Collectivite", Storage="_Enregistrement_RedactionLiaisonCollectiviteOrganisatrice", ThisKey="Id", OtherKey="IdCollectivite", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RedactionLiaisonCollectiviteOrganisatrice> Enregistrement_RedactionLiaisonCollectiviteOrganisatrice
		{
			get
			{
				return this._Enregistrement_RedactionLiaisonCollectiviteOrganisatrice;
			}
			set
			{
				this._Enregistrement_RedactionLiaisonCollectiviteOrganisatrice.Assign(value);
			}
		}
		
		/// <summary>
		/// Joins on IdCollectiviteAccueil and not on IdCollectivite. Even so, the attach callback
		/// sets the child's Collectivite_Collectivite, the property that belongs to this
		/// association on that side.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionLiaisonTitreForme_CollectiviteAccueil", Storage="_Enregistrement_RedactionLiaisonTitreForme", ThisKey="Id", OtherKey="IdCollectiviteAccueil", DeleteRule="NO ACTION")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionTitreLiaisonAuteur_Collectivite", Storage="_Enregistrement_RedactionTitreLiaisonAuteur", ThisKey="Id", OtherKey="IdCollectivite", DeleteRule="NO ACTION")]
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
		
		/// <summary>
		/// One-to-one, with the key held by Matiere_AutoriteCollectivite.IdCollectivite. It uses
		/// the same clear-then-set order as the other single references.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteCollectivite_Collectivite", Storage="_Matiere_AutoriteCollectivite", ThisKey="Id", OtherKey="IdCollectivite", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_AutoriteCollectivite Matiere_AutoriteCollectivite
		{
			get
			{
				return this._Matiere_AutoriteCollectivite.Entity;
			}
			set
			{
				Matiere_AutoriteCollectivite previousValue = this._Matiere_AutoriteCollectivite.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_AutoriteCollectivite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_AutoriteCollectivite.Entity = null;
						previousValue.Collectivite_Collectivite = null;
					}
					this._Matiere_AutoriteCollectivite.Entity = value;
					if ((value != null))
					{
						value.Collectivite_Collectivite = this;
					}
					this.SendPropertyChanged("Matiere_AutoriteCollectivite");
				}
			}
		}
		
		/// <summary>
		/// Rows whose IdCollectivite points at this row, kept in step by the matching attach and
		/// detach callbacks.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonCollectiviteOrganisatrice_Collectivite", Storage="_TitreForme_LiaisonCollectiviteOrganisatrice", ThisKey="Id", OtherKey="IdCollectivite", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_LiaisonCollectiviteOrganisatrice> TitreForme_LiaisonCollectiviteOrganisatrice
		{
			get
			{
				return this._TitreForme_LiaisonCollectiviteOrganisatrice;
			}
			set
			{
				this._TitreForme_LiaisonCollectiviteOrganisatrice.Assign(value);
			}
		}
		
		/// <summary>
		/// Also joined on IdCollectiviteAccueil, like Enregistrement_RedactionLiaisonTitreForme.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TitreForme_Collectivite", Storage="_TitreForme_TitreForme", ThisKey="Id", OtherKey="IdCollectiviteAccueil", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_TitreForme> TitreForme_TitreForme
		{
			get
			{
				return this._TitreForme_TitreForme;
			}
			set
			{
				this._TitreForme_TitreForme.Assign(value);
			}
		}
		
		/// <summary>
		/// Raised before any write, with the shared empty-name arguments. Subscribers can use it to
		/// snapshot the entity's values before the first change.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a write with the member's name: a column name for scalar setters, an
		/// association name for reference setters.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no one is subscribed, for example on an entity not attached to a
		/// DataContext.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates new event arguments for each call, unlike SendPropertyChanging.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the Collectivite_Forme set on add. It announces a change to this entity, then
		/// points the child back at it.
		/// </summary>
		private void attach_Collectivite_Forme(Collectivite_Forme entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = this;
		}
		
		/// <summary>
		/// Called on removal. It sets the child's back reference to null, which leaves that child
		/// without a parent in memory.
		/// </summary>
		private void detach_Collectivite_Forme(Collectivite_Forme entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = null;
		}
		
		/// <summary>
		/// Same attach behavior for the Collectivite_Gestion set.
		/// </summary>
		private void attach_Collectivite_Gestion(Collectivite_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = this;
		}
		
		private void detach_Collectivite_Gestion(Collectivite_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = null;
		}
		
		/// <summary>
		/// Same attach behavior for the Collectivite_GestionLock set.
		/// </summary>
		private void attach_Collectivite_GestionLock(Collectivite_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = this;
		}
		
		private void detach_Collectivite_GestionLock(Collectivite_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = null;
		}
		
		/// <summary>
		/// Same attach behavior for the Collectivite_Historique set.
		/// </summary>
		private void attach_Collectivite_Historique(Collectivite_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = this;
		}
		
		private void detach_Collectivite_Historique(Collectivite_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = null;
		}
		
		/// <summary>
		/// Same attach behavior for the Congres_Fiche set.
		/// </summary>
		private void attach_Congres_Fiche(Congres_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = this;
		}
		
		private void detach_Congres_Fiche(Congres_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = null;
		}
		
		/// <summary>
		/// Same attach behavior for the Enregistrement_RedactionLiaisonCollectiviteOrganisatrice
		/// set.
		/// </summary>
		private void attach_Enregistrement_RedactionLiaisonCollectiviteOrganisatrice(Enregistrement_RedactionLiaisonCollectiviteOrganisatrice entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = this;
		}
		
		private void detach_Enregistrement_RedactionLiaisonCollectiviteOrganisatrice(Enregistrement_RedactionLiaisonCollectiviteOrganisatrice entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = null;
		}
		
		/// <summary>
		/// Sets the back reference tied to IdCollectiviteAccueil for
		/// Enregistrement_RedactionLiaisonTitreForme.
		/// </summary>
		private void attach_Enregistrement_RedactionLiaisonTitreForme(Enregistrement_RedactionLiaisonTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = this;
		}
		
		private void detach_Enregistrement_RedactionLiaisonTitreForme(Enregistrement_RedactionLiaisonTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = null;
		}
		
		/// <summary>
		/// Same attach behavior for the Enregistrement_RedactionTitreLiaisonAuteur set.
		/// </summary>
		private void attach_Enregistrement_RedactionTitreLiaisonAuteur(Enregistrement_RedactionTitreLiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = this;
		}
		
		private void detach_Enregistrement_RedactionTitreLiaisonAuteur(Enregistrement_RedactionTitreLiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = null;
		}
		
		/// <summary>
		/// Same attach behavior for the TitreForme_LiaisonCollectiviteOrganisatrice set.
		/// </summary>
		private void attach_TitreForme_LiaisonCollectiviteOrganisatrice(TitreForme_LiaisonCollectiviteOrganisatrice entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = this;
		}
		
		private void detach_TitreForme_LiaisonCollectiviteOrganisatrice(TitreForme_LiaisonCollectiviteOrganisatrice entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = null;
		}
		
		/// <summary>
		/// Sets the back reference joined on IdCollectiviteAccueil for TitreForme_TitreForme.
		/// </summary>
		private void attach_TitreForme_TitreForme(TitreForme_TitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = this;
		}
		
		/// <summary>
		/// Detaching clears the back reference. Any later use of the child has to give it a parent
		/// again.
		/// </summary>
		private void detach_TitreForme_TitreForme(TitreForme_TitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Collectivite = null;
		}
	}
}
#pragma warning restore 1591
