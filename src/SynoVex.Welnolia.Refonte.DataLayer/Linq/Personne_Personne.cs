/*
 * Maps one row of the Personne.Personne table to an object that a LINQ to SQL data context can
 * load, track and save, with a database-generated key and a rowversion stamp. Every scalar setter
 * runs the same steps in order: skip if the value is unchanged, run the partial Changing hook,
 * raise PropertyChanging, store the value, raise PropertyChanged, then run the Changed hook. Each
 * foreign-key column is paired with an EntityRef association. While that reference is loaded or
 * assigned, the key refuses direct changes, and assigning the reference rewrites the key and moves
 * this row between the parents' collections. One-to-one children and EntitySet child collections
 * are linked back through each child's Personne_Personne property; the sets do this through attach
 * and detach callbacks wired up in the constructor.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Vûˋ personne liûˋe û  des formes et titre formes
	/// </summary>
	[Table(Name="Personne.Personne")]
	public partial class Personne_Personne : EntityBase, IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// A single shared args object with an empty property name is passed for every
		/// PropertyChanging event, so raising it allocates nothing. Listeners therefore learn that
		/// the entity is about to change, but not which property.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Identifiant interne de la personne
		/// </summary>		
		private int _Id;
		
		/// <summary>
		/// References authority record linking level
		/// </summary>		
		private byte _NiveauLiaisonObvoLio;
		
		/// <summary>
		/// Date crûˋation
		/// </summary>		
		private System.DateTime _QuandCreation;
		
		/// <summary>
		/// Identifiant Utilisateur crûˋation
		/// </summary>		
		private int _IdUtilisateurCreation;
		
		/// <summary>
		/// Date mise û  jour
		/// </summary>		
		private System.Nullable<System.DateTime> _QuandMiseAJour;
		
		/// <summary>
		/// Identifiant Utilisateur mise û  jour
		/// </summary>		
		private System.Nullable<int> _IdUtilisateurMiseAJour;
		
		/// <summary>
		/// Date rapprochement
		/// </summary>		
		private System.Nullable<System.DateTime> _QuandRapprochement;
		
		/// <summary>
		/// Identifiant Utilisateur rapprochement
		/// </summary>		
		private System.Nullable<int> _IdUtilisateurRapprochement;
		
		/// <summary>
		/// References the notice status
		/// </summary>		
		private byte _IdEtat;
		
		/// <summary>
		/// References the verification level of authority record
		/// </summary>		
		private byte _IdStatut;
		
		/// <summary>
		/// Origine du jeu de vedettes - Source campagne ou type de travail
		/// </summary>		
		private byte _IdSource;
		
		/// <summary>
		/// References the code of the authority record, corresponds to the key of the table subfield (7) and the letter (ex: 102= Personal subject heading "ax") or the MARC code (ex: 106 = Other personal headings "x")
		/// </summary>		
		private byte _IdEmploiMatiere;
		
		/// <summary>
		/// Identification et contrûÇle des versions
		/// </summary>		
		private System.Data.Linq.Binary _Version;
		
		/// <summary>
		/// Rapprochement de ce fichier aprû´s migration de DMVAL
		/// </summary>		
		private string _Migration_IdRapprochementObvoLio;
		
		/// <summary>
		/// Backing store for Migration_IdObvolio; null stands for a NULL column.
		/// </summary>
		private string _Migration_IdObvolio;
		
		/// <summary>
		/// Backing store for a Decimal(10,0) column, which holds whole numbers of up to ten digits;
		/// null stands for a NULL column.
		/// </summary>
		private System.Nullable<decimal> _Ingres_au_cnonotice;
		
		/// <summary>
		/// Same kind of storage as _Ingres_au_cnonotice, mapped to its own column.
		/// </summary>
		private System.Nullable<decimal> _Ingres_dm_cnonotice;
		
		/// <summary>
		/// Three-state flag backed by a nullable Bit column: true, false, or null for no value.
		/// </summary>
		private System.Nullable<bool> _Migration_dmSurRejetee;
		
		/// <summary>
		/// Another three-state flag with the same nullable Bit mapping.
		/// </summary>
		private System.Nullable<bool> _Migration_ViaVedette;
		
		/// <summary>
		/// References autority form provider
		/// </summary>		
		private string _IdNoticeObvoLioPrevu;
		
		/// <summary>
		/// Key of Systeme_Fournisseur, and the only reference-guarded key that can be null.
		/// Clearing that reference sets it back to null rather than to 0.
		/// </summary>
		private System.Nullable<byte> _IdFournisseur;
		
		/// <summary>
		/// Holds the single Auteur_AuteurPersonne row whose IdPersonne equals Id. The default
		/// struct value means nothing has been loaded or assigned yet.
		/// </summary>
		private EntityRef<Auteur_AuteurPersonne> _Auteur_AuteurPersonne;
		
		/// <summary>
		/// Child rows whose IdPersonne equals Id. The constructor creates the set with attach and
		/// detach callbacks that keep each child's back reference in step.
		/// </summary>
		private EntitySet<Enregistrement_RedactionLiaisonTitreForme> _Enregistrement_RedactionLiaisonTitreForme;
		
		private EntitySet<Enregistrement_RedactionTitreLiaisonAuteur> _Enregistrement_RedactionTitreLiaisonAuteur;
		
		/// <summary>
		/// One-to-one child keyed on IdPersonne, handled like _Auteur_AuteurPersonne.
		/// </summary>
		private EntityRef<Matiere_AutoritePersonne> _Matiere_AutoritePersonne;
		
		/// <summary>
		/// One-to-one child keyed on IdPersonne, handled like _Auteur_AuteurPersonne.
		/// </summary>
		private EntityRef<Personne_Fiche> _Personne_Fiche;
		
		/// <summary>
		/// Child collection keyed on IdPersonne, wired to attach_Personne_Forme and
		/// detach_Personne_Forme.
		/// </summary>
		private EntitySet<Personne_Forme> _Personne_Forme;
		
		private EntitySet<Personne_Gestion> _Personne_Gestion;
		
		private EntitySet<Personne_GestionLock> _Personne_GestionLock;
		
		private EntitySet<Personne_Historique> _Personne_Historique;
		
		/// <summary>
		/// One-to-one child keyed on IdPersonne, handled like the other single children.
		/// </summary>
		private EntityRef<Personne_NoticeObvoLio> _Personne_NoticeObvoLio;
		
		/// <summary>
		/// Lookup row selected by IdEmploiMatiere. Once this reference is loaded or assigned, the
		/// IdEmploiMatiere setter throws instead of changing the key.
		/// </summary>
		private EntityRef<Global_EmploiMatiere> _Global_EmploiMatiere;
		
		/// <summary>
		/// Lookup row selected by IdEtat; it locks the IdEtat setter in the same way.
		/// </summary>
		private EntityRef<Global_Etat> _Global_Etat;
		
		/// <summary>
		/// Provider row selected by the nullable IdFournisseur; it locks that key in the same way.
		/// </summary>
		private EntityRef<Systeme_Fournisseur> _Systeme_Fournisseur;
		
		/// <summary>
		/// Lookup row selected by NiveauLiaisonObvoLio, the one key here without an Id prefix.
		/// </summary>
		private EntityRef<Global_NiveauLiaisonObvoLio> _Global_NiveauLiaisonObvoLio;
		
		private EntityRef<Global_Source> _Global_Source;
		
		private EntityRef<Global_Statut> _Global_Statut;
		
		/// <summary>
		/// User selected by IdUtilisateurCreation. The next two references hold the update user and
		/// the matching user, so one Systeme_Utilisateur can appear in all three roles through
		/// separate collections.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurRapprochementSysteme_Utilisateur;
		
		/// <summary>
		/// Child collection whose IdPersonne equals Id, wired to attach_TitreForme_TitreForme and
		/// detach_TitreForme_TitreForme.
		/// </summary>
		private EntitySet<TitreForme_TitreForme> _TitreForme_TitreForme;

        /// <summary>
        /// Passes this row's Id to Constants.Personne.Personne.NoCalipseAuteur and returns the
        /// result. Before the first insert, Id is still 0, because the database assigns it and
        /// copies it back only on insert, so the call receives 0.
        /// </summary>
        public String NoAuteur()
        {
            return Constants.Personne.Personne.NoCalipseAuteur(this.Id);
        }

		#region Extensibility Method Definitions
		/// <summary>
		/// OnLoaded is the hook the data context runs after a row has been read into this object.
		/// OnValidate runs when changes are submitted and receives the kind of change: insert,
		/// update or delete.
		/// </summary>
		partial void OnLoaded();
		partial void OnValidate(ChangeAction action);
		/// <summary>
		/// Runs at the end of the constructor, after every association field has been set up.
		/// </summary>
		partial void OnCreated();
		/// <summary>
		/// Each Changing hook receives the new value before it is stored, and each Changed hook
		/// runs after PropertyChanged. A partial method that no part of the class implements is
		/// dropped together with its calls, so these hooks cost nothing unless implemented.
		/// </summary>
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnNiveauLiaisonObvoLioChanging(byte value);
		partial void OnNiveauLiaisonObvoLioChanged();
		partial void OnQuandCreationChanging(System.DateTime value);
		partial void OnQuandCreationChanged();
		partial void OnIdUtilisateurCreationChanging(int value);
		partial void OnIdUtilisateurCreationChanged();
		partial void OnQuandMiseAJourChanging(System.Nullable<System.DateTime> value);
		partial void OnQuandMiseAJourChanged();
		partial void OnIdUtilisateurMiseAJourChanging(System.Nullable<int> value);
		partial void OnIdUtilisateurMiseAJourChanged();
		partial void OnQuandRapprochementChanging(System.Nullable<System.DateTime> value);
		partial void OnQuandRapprochementChanged();
		partial void OnIdUtilisateurRapprochementChanging(System.Nullable<int> value);
		partial void OnIdUtilisateurRapprochementChanged();
		partial void OnIdEtatChanging(byte value);
		partial void OnIdEtatChanged();
		partial void OnIdStatutChanging(byte value);
		partial void OnIdStatutChanged();
		partial void OnIdSourceChanging(byte value);
		partial void OnIdSourceChanged();
		partial void OnIdEmploiMatiereChanging(byte value);
		partial void OnIdEmploiMatiereChanged();
		partial void OnVersionChanging(System.Data.Linq.Binary value);
		partial void OnVersionChanged();
		partial void OnMigration_IdRapprochementObvoLioChanging(string value);
		partial void OnMigration_IdRapprochementObvoLioChanged();
		partial void OnMigration_IdObvolioChanging(string value);
		partial void OnMigration_IdObvolioChanged();
		partial void OnIngres_au_cnonoticeChanging(System.Nullable<decimal> value);
		partial void OnIngres_au_cnonoticeChanged();
		partial void OnIngres_dm_cnonoticeChanging(System.Nullable<decimal> value);
		partial void OnIngres_dm_cnonoticeChanged();
		partial void OnMigration_dmSurRejeteeChanging(System.Nullable<bool> value);
		partial void OnMigration_dmSurRejeteeChanged();
		partial void OnMigration_ViaVedetteChanging(System.Nullable<bool> value);
		partial void OnMigration_ViaVedetteChanged();
		partial void OnIdNoticeObvoLioPrevuChanging(string value);
		partial void OnIdNoticeObvoLioPrevuChanged();
		partial void OnIdFournisseurChanging(System.Nullable<byte> value);
		partial void OnIdFournisseurChanged();
		#endregion
		
		
		public Personne_Personne()
		{
			// An EntityRef left at its default counts as neither loaded nor assigned. This leaves
			// the matching key setter free to change the key until a reference is assigned or
			// loaded.
			this._Auteur_AuteurPersonne = default(EntityRef<Auteur_AuteurPersonne>);
			// Each EntitySet receives this entity's attach and detach methods. The set calls them
			// when a child is added or removed, so the child's Personne_Personne points here or is
			// cleared.
			this._Enregistrement_RedactionLiaisonTitreForme = new EntitySet<Enregistrement_RedactionLiaisonTitreForme>(new Action<Enregistrement_RedactionLiaisonTitreForme>(this.attach_Enregistrement_RedactionLiaisonTitreForme), new Action<Enregistrement_RedactionLiaisonTitreForme>(this.detach_Enregistrement_RedactionLiaisonTitreForme));
			this._Enregistrement_RedactionTitreLiaisonAuteur = new EntitySet<Enregistrement_RedactionTitreLiaisonAuteur>(new Action<Enregistrement_RedactionTitreLiaisonAuteur>(this.attach_Enregistrement_RedactionTitreLiaisonAuteur), new Action<Enregistrement_RedactionTitreLiaisonAuteur>(this.detach_Enregistrement_RedactionTitreLiaisonAuteur));
			this._Matiere_AutoritePersonne = default(EntityRef<Matiere_AutoritePersonne>);
			this._Personne_Fiche = default(EntityRef<Personne_Fiche>);
			this._Personne_Forme = new EntitySet<Personne_Forme>(new Action<Personne_Forme>(this.attach_Personne_Forme), new Action<Personne_Forme>(this.detach_Personne_Forme));
			this._Personne_Gestion = new EntitySet<Personne_Gestion>(new Action<Personne_Gestion>(this.attach_Personne_Gestion), new Action<Personne_Gestion>(this.detach_Personne_Gestion));
			this._Personne_GestionLock = new EntitySet<Personne_GestionLock>(new Action<Personne_GestionLock>(this.attach_Personne_GestionLock), new Action<Personne_GestionLock>(this.detach_Personne_GestionLock));
			this._Personne_Historique = new EntitySet<Personne_Historique>(new Action<Personne_Historique>(this.attach_Personne_Historique), new Action<Personne_Historique>(this.detach_Personne_Historique));
			this._Personne_NoticeObvoLio = default(EntityRef<Personne_NoticeObvoLio>);
			this._Global_EmploiMatiere = default(EntityRef<Global_EmploiMatiere>);
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Systeme_Fournisseur = default(EntityRef<Systeme_Fournisseur>);
			this._Global_NiveauLiaisonObvoLio = default(EntityRef<Global_NiveauLiaisonObvoLio>);
			this._Global_Source = default(EntityRef<Global_Source>);
			this._Global_Statut = default(EntityRef<Global_Statut>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurRapprochementSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._TitreForme_TitreForme = new EntitySet<TitreForme_TitreForme>(new Action<TitreForme_TitreForme>(this.attach_TitreForme_TitreForme), new Action<TitreForme_TitreForme>(this.detach_TitreForme_TitreForme));
			// Called last so that an implementation sees every collection and reference already
			// initialized.
			OnCreated();
		}
		

		/// <summary>
		/// Identifiant interne de la personne
		/// </summary>
		[Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			// The database generates Id as an IDENTITY column and, through AutoSync.OnInsert,
			// copies it back here after an insert. As a database-generated column it is left out
			// of the INSERT, so a value set by hand before insert is not what gets stored.
			set
			{
				// Assigning the value the field already holds does nothing: no hooks run and no
				// events fire, so change tracking sees no change.
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					// PropertyChanging fires before the field is written, so a listener that
					// records the old state sees it before it is overwritten. Moving this after
					// the assignment would hand such a listener the new value as the original.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		

		/// <summary>
		/// References authority record linking level
		/// </summary>
		[Column(Storage="_NiveauLiaisonObvoLio", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// The key cannot be changed while Global_NiveauLiaisonObvoLio is loaded or
					// assigned, because the two would then disagree. To change the level in that
					// case, assign the Global_NiveauLiaisonObvoLio property, which rewrites this key
					// itself.
					if (this._Global_NiveauLiaisonObvoLio.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// The reference check above runs first, so a rejected change triggers neither
					// hooks nor events.
					this.OnNiveauLiaisonObvoLioChanging(value);
					this.SendPropertyChanging();
					this._NiveauLiaisonObvoLio = value;
					this.SendPropertyChanged("NiveauLiaisonObvoLio");
					this.OnNiveauLiaisonObvoLioChanged();
				}
			}
		}
		

		/// <summary>
		/// Date crûˋation
		/// </summary>
		[Column(Storage="_QuandCreation", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime QuandCreation
		{
			get
			{
				return this._QuandCreation;
			}
			set
			{
				// Plain DateTime column with no linked reference, so any new value is accepted. A
				// new entity holds DateTime.MinValue until this is set.
				if ((this._QuandCreation != value))
				{
					this.OnQuandCreationChanging(value);
					this.SendPropertyChanging();
					this._QuandCreation = value;
					this.SendPropertyChanged("QuandCreation");
					this.OnQuandCreationChanged();
				}
			}
		}
		

		/// <summary>
		/// Identifiant Utilisateur crûˋation
		/// </summary>
		[Column(Storage="_IdUtilisateurCreation", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// Guarded by the Systeme_Utilisateur reference. Once that user is loaded or
					// assigned, changing the key directly throws
					// ForeignKeyReferenceAlreadyHasValueException, and the key then follows the
					// reference instead.
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurCreationChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurCreation = value;
					this.SendPropertyChanged("IdUtilisateurCreation");
					this.OnIdUtilisateurCreationChanged();
				}
			}
		}
		

		/// <summary>
		/// Date mise û  jour
		/// </summary>
		[Column(Storage="_QuandMiseAJour", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandMiseAJour
		{
			get
			{
				return this._QuandMiseAJour;
			}
			set
			{
				// Nullable comparison: null to null is no change, while null to a date, or a date
				// to null, counts as a change.
				if ((this._QuandMiseAJour != value))
				{
					this.OnQuandMiseAJourChanging(value);
					this.SendPropertyChanging();
					this._QuandMiseAJour = value;
					this.SendPropertyChanged("QuandMiseAJour");
					this.OnQuandMiseAJourChanged();
				}
			}
		}
		

		/// <summary>
		/// Identifiant Utilisateur mise û  jour
		/// </summary>
		[Column(Storage="_IdUtilisateurMiseAJour", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
					// Checks the second user reference, IdUtilisateurMiseAJourSysteme_Utilisateur,
					// not Systeme_Utilisateur. This key is therefore locked independently of the
					// creation user.
					if (this._IdUtilisateurMiseAJourSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurMiseAJourChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurMiseAJour = value;
					this.SendPropertyChanged("IdUtilisateurMiseAJour");
					this.OnIdUtilisateurMiseAJourChanged();
				}
			}
		}
		

		/// <summary>
		/// Date rapprochement
		/// </summary>
		[Column(Storage="_QuandRapprochement", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> QuandRapprochement
		{
			get
			{
				return this._QuandRapprochement;
			}
			set
			{
				// Stored on its own. Nothing here updates IdUtilisateurRapprochement when this
				// date changes, or the reverse.
				if ((this._QuandRapprochement != value))
				{
					this.OnQuandRapprochementChanging(value);
					this.SendPropertyChanging();
					this._QuandRapprochement = value;
					this.SendPropertyChanged("QuandRapprochement");
					this.OnQuandRapprochementChanged();
				}
			}
		}
		

		/// <summary>
		/// Identifiant Utilisateur rapprochement
		/// </summary>
		[Column(Storage="_IdUtilisateurRapprochement", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
					// Locked by the third user reference,
					// IdUtilisateurRapprochementSysteme_Utilisateur.
					if (this._IdUtilisateurRapprochementSysteme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurRapprochementChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateurRapprochement = value;
					this.SendPropertyChanged("IdUtilisateurRapprochement");
					this.OnIdUtilisateurRapprochementChanged();
				}
			}
		}
		

		/// <summary>
		/// References the notice status
		/// </summary>
		[Column(Storage="_IdEtat", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// Locked once Global_Etat is loaded or assigned. To move to another state
					// while the reference is in use, assign Global_Etat, whose setter writes this
					// key.
					if (this._Global_Etat.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdEtatChanging(value);
					this.SendPropertyChanging();
					this._IdEtat = value;
					this.SendPropertyChanged("IdEtat");
					this.OnIdEtatChanged();
				}
			}
		}
		

		/// <summary>
		/// References the verification level of authority record
		/// </summary>
		[Column(Storage="_IdStatut", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// Locked by Global_Statut in the same way; assign Global_Statut to change the
					// status while it is in use.
					if (this._Global_Statut.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdStatutChanging(value);
					this.SendPropertyChanging();
					this._IdStatut = value;
					this.SendPropertyChanged("IdStatut");
					this.OnIdStatutChanged();
				}
			}
		}
		

		/// <summary>
		/// Origine du jeu de vedettes - Source campagne ou type de travail
		/// </summary>
		[Column(Storage="_IdSource", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// Locked by Global_Source in the same way.
					if (this._Global_Source.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdSourceChanging(value);
					this.SendPropertyChanging();
					this._IdSource = value;
					this.SendPropertyChanged("IdSource");
					this.OnIdSourceChanged();
				}
			}
		}
		

		/// <summary>
		/// References the code of the authority record, corresponds to the key of the table subfield (7) and the letter (ex: 102= Personal subject heading "ax") or the MARC code (ex: 106 = Other personal headings "x")
		/// </summary>
		[Column(Storage="_IdEmploiMatiere", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					// Locked by Global_EmploiMatiere in the same way.
					if (this._Global_EmploiMatiere.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdEmploiMatiereChanging(value);
					this.SendPropertyChanging();
					this._IdEmploiMatiere = value;
					this.SendPropertyChanged("IdEmploiMatiere");
					this.OnIdEmploiMatiereChanged();
				}
			}
		}
		

		/// <summary>
		/// Identification et contrûÇle des versions
		/// </summary>
		[Column(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Version
		{
			get
			{
				return this._Version;
			}
			// The database stamps a rowversion on every insert and update, and AutoSync.Always
			// reads it back after both. As the IsVersion column, it is what gets compared to
			// detect concurrent edits on update; the other columns, marked UpdateCheck.Never, take
			// no part in that check.
			set
			{
				// The Binary inequality operator compares byte content, so reassigning an equal
				// stamp raises no events.
				if ((this._Version != value))
				{
					this.OnVersionChanging(value);
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
					this.OnVersionChanged();
				}
			}
		}
		

		/// <summary>
		/// Rapprochement de ce fichier aprû´s migration de DMVAL
		/// </summary>
		[Column(Storage="_Migration_IdRapprochementObvoLio", DbType="Char(8)", UpdateCheck=UpdateCheck.Never)]
		public string Migration_IdRapprochementObvoLio
		{
			get
			{
				return this._Migration_IdRapprochementObvoLio;
			}
			set
			{
				// String comparison is by content and case-sensitive. The column is fixed-length
				// Char(8), so a value read back can carry trailing spaces and then differs from
				// the same text without them.
				if ((this._Migration_IdRapprochementObvoLio != value))
				{
					this.OnMigration_IdRapprochementObvoLioChanging(value);
					this.SendPropertyChanging();
					this._Migration_IdRapprochementObvoLio = value;
					this.SendPropertyChanged("Migration_IdRapprochementObvoLio");
					this.OnMigration_IdRapprochementObvoLioChanged();
				}
			}
		}
		

		/// <summary>
		/// Same Char(8) mapping and plain setter as Migration_IdRapprochementObvoLio, with no
		/// linked reference and no guard.
		/// </summary>
		[Column(Storage="_Migration_IdObvolio", DbType="Char(8)", UpdateCheck=UpdateCheck.Never)]
		public string Migration_IdObvolio
		{
			get
			{
				return this._Migration_IdObvolio;
			}
			set
			{
				if ((this._Migration_IdObvolio != value))
				{
					this.OnMigration_IdObvolioChanging(value);
					this.SendPropertyChanging();
					this._Migration_IdObvolio = value;
					this.SendPropertyChanged("Migration_IdObvolio");
					this.OnMigration_IdObvolioChanged();
				}
			}
		}
		

		/// <summary>
		/// Maps to a Decimal(10,0) column, so only whole numbers of up to ten digits fit. The
		/// setter applies no range check of its own.
		/// </summary>
		[Column(Storage="_Ingres_au_cnonotice", DbType="Decimal(10,0)", UpdateCheck=UpdateCheck.Never)]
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
					this.OnIngres_au_cnonoticeChanging(value);
					this.SendPropertyChanging();
					this._Ingres_au_cnonotice = value;
					this.SendPropertyChanged("Ingres_au_cnonotice");
					this.OnIngres_au_cnonoticeChanged();
				}
			}
		}
		

		/// <summary>
		/// Same shape as Ingres_au_cnonotice, mapped to its own column.
		/// </summary>
		[Column(Storage="_Ingres_dm_cnonotice", DbType="Decimal(10,0)", UpdateCheck=UpdateCheck.Never)]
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
					this.OnIngres_dm_cnonoticeChanging(value);
					this.SendPropertyChanging();
					this._Ingres_dm_cnonotice = value;
					this.SendPropertyChanged("Ingres_dm_cnonotice");
					this.OnIngres_dm_cnonoticeChanged();
				}
			}
		}
		

		/// <summary>
		/// Nullable Bit column: the setter treats null, false and true as three distinct values.
		/// </summary>
		[Column(Storage="_Migration_dmSurRejetee", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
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
					this.OnMigration_dmSurRejeteeChanging(value);
					this.SendPropertyChanging();
					this._Migration_dmSurRejetee = value;
					this.SendPropertyChanged("Migration_dmSurRejetee");
					this.OnMigration_dmSurRejeteeChanged();
				}
			}
		}
		

		/// <summary>
		/// Same three-state handling as Migration_dmSurRejetee.
		/// </summary>
		[Column(Storage="_Migration_ViaVedette", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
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
					this.OnMigration_ViaVedetteChanging(value);
					this.SendPropertyChanging();
					this._Migration_ViaVedette = value;
					this.SendPropertyChanged("Migration_ViaVedette");
					this.OnMigration_ViaVedetteChanged();
				}
			}
		}
		

		/// <summary>
		/// References autority form provider
		/// </summary>
		[Column(Storage="_IdNoticeObvoLioPrevu", DbType="Char(8)", UpdateCheck=UpdateCheck.Never)]
		public string IdNoticeObvoLioPrevu
		{
			get
			{
				return this._IdNoticeObvoLioPrevu;
			}
			set
			{
				// This Char(8) column has no association in this class and no guard, so it can be
				// set freely at any time.
				if ((this._IdNoticeObvoLioPrevu != value))
				{
					this.OnIdNoticeObvoLioPrevuChanging(value);
					this.SendPropertyChanging();
					this._IdNoticeObvoLioPrevu = value;
					this.SendPropertyChanged("IdNoticeObvoLioPrevu");
					this.OnIdNoticeObvoLioPrevuChanged();
				}
			}
		}
		

		/// <summary>
		/// Guarded by Systeme_Fournisseur like the byte keys are. Null means no provider, and it is
		/// also what clearing Systeme_Fournisseur writes back.
		/// </summary>
		[Column(Storage="_IdFournisseur", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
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
					this.OnIdFournisseurChanging(value);
					this.SendPropertyChanging();
					this._IdFournisseur = value;
					this.SendPropertyChanged("IdFournisseur");
					this.OnIdFournisseurChanged();
				}
			}
		}
		

		/// <summary>
		/// One-to-one link in which the child holds the key: IdPersonne on Auteur_AuteurPersonne
		/// matches Id. IsForeignKey=false marks this side as the parent, so the setter never writes
		/// a key on this row.
		/// </summary>
		[Association(Name="FK_AuteurPersonne_Personne", Storage="_Auteur_AuteurPersonne", ThisKey="Id", OtherKey="IdPersonne", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Auteur_AuteurPersonne Auteur_AuteurPersonne
		{
			get
			{
				return this._Auteur_AuteurPersonne.Entity;
			}
			set
			{
				// Reading Entity can load the child on first access, so the comparison below sees
				// the stored child rather than an unloaded slot.
				Auteur_AuteurPersonne previousValue = this._Auteur_AuteurPersonne.Entity;
				// Proceeds when the value differs, or when nothing has been loaded or assigned
				// yet. The second case lets a first assignment of null mark the reference as
				// assigned. Assigning the same loaded child again does nothing.
				if (((previousValue != value) 
							|| (this._Auteur_AuteurPersonne.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is cleared before the old child is touched, so while the old
						// child's Personne_Personne is being set to null, this entity no longer
						// points to it.
						this._Auteur_AuteurPersonne.Entity = null;
						previousValue.Personne_Personne = null;
					}
					this._Auteur_AuteurPersonne.Entity = value;
					if ((value != null))
					{
						// The new child gets this entity as its parent, which completes the link
						// in both directions.
						value.Personne_Personne = this;
					}
					this.SendPropertyChanged("Auteur_AuteurPersonne");
				}
			}
		}
		
		/// <summary>
		/// One-to-many link: the children are the rows whose IdPersonne equals Id.
		/// </summary>
		[Association(Name="FK_RedactionLiaisonTitreForme_Personne", Storage="_Enregistrement_RedactionLiaisonTitreForme", ThisKey="Id", OtherKey="IdPersonne", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RedactionLiaisonTitreForme> Enregistrement_RedactionLiaisonTitreForme
		{
			get
			{
				return this._Enregistrement_RedactionLiaisonTitreForme;
			}
			set
			{
				// Assign replaces the set's contents with the given children. Each child removed
				// passes through detach and each child added passes through attach, so their back
				// references follow.
				this._Enregistrement_RedactionLiaisonTitreForme.Assign(value);
			}
		}
		
		[Association(Name="FK_RedactionTitreLiaisonAuteur_Personne", Storage="_Enregistrement_RedactionTitreLiaisonAuteur", ThisKey="Id", OtherKey="IdPersonne", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RedactionTitreLiaisonAuteur> Enregistrement_RedactionTitreLiaisonAuteur
		{
			get
			{
				return this._Enregistrement_RedactionTitreLiaisonAuteur;
			}
			set
			{
				// Same replacement through Assign, using the attach and detach pair for this child
				// type.
				this._Enregistrement_RedactionTitreLiaisonAuteur.Assign(value);
			}
		}
		
		/// <summary>
		/// Another one-to-one child keyed on IdPersonne. Its setter follows the same clear-old,
		/// link-new steps as Auteur_AuteurPersonne.
		/// </summary>
		[Association(Name="FK_AutoritePersonne_Personne", Storage="_Matiere_AutoritePersonne", ThisKey="Id", OtherKey="IdPersonne", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_AutoritePersonne Matiere_AutoritePersonne
		{
			get
			{
				return this._Matiere_AutoritePersonne.Entity;
			}
			set
			{
				Matiere_AutoritePersonne previousValue = this._Matiere_AutoritePersonne.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_AutoritePersonne.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_AutoritePersonne.Entity = null;
						previousValue.Personne_Personne = null;
					}
					this._Matiere_AutoritePersonne.Entity = value;
					if ((value != null))
					{
						value.Personne_Personne = this;
					}
					this.SendPropertyChanged("Matiere_AutoritePersonne");
				}
			}
		}
		
		/// <summary>
		/// One-to-one child keyed on IdPersonne, with the same setter steps.
		/// </summary>
		[Association(Name="FK_Fiche_Personne", Storage="_Personne_Fiche", ThisKey="Id", OtherKey="IdPersonne", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Personne_Fiche Personne_Fiche
		{
			get
			{
				return this._Personne_Fiche.Entity;
			}
			set
			{
				Personne_Fiche previousValue = this._Personne_Fiche.Entity;
				if (((previousValue != value) 
							|| (this._Personne_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Personne_Fiche.Entity = null;
						previousValue.Personne_Personne = null;
					}
					this._Personne_Fiche.Entity = value;
					if ((value != null))
					{
						value.Personne_Personne = this;
					}
					this.SendPropertyChanged("Personne_Fiche");
				}
			}
		}
		
		[Association(Name="FK_Forme_Personne", Storage="_Personne_Forme", ThisKey="Id", OtherKey="IdPersonne", DeleteRule="NO ACTION")]
		public EntitySet<Personne_Forme> Personne_Forme
		{
			get
			{
				return this._Personne_Forme;
			}
			set
			{
				// Replacing the forms fires detach for those dropped and attach for those added.
				this._Personne_Forme.Assign(value);
			}
		}
		
		[Association(Name="FK_Gestion_Personne", Storage="_Personne_Gestion", ThisKey="Id", OtherKey="IdPersonne", DeleteRule="NO ACTION")]
		public EntitySet<Personne_Gestion> Personne_Gestion
		{
			get
			{
				return this._Personne_Gestion;
			}
			set
			{
				// Same replacement through Assign for the Personne_Gestion children.
				this._Personne_Gestion.Assign(value);
			}
		}
		
		[Association(Name="FK_GestionLock_Personne", Storage="_Personne_GestionLock", ThisKey="Id", OtherKey="IdPersonne", DeleteRule="NO ACTION")]
		public EntitySet<Personne_GestionLock> Personne_GestionLock
		{
			get
			{
				return this._Personne_GestionLock;
			}
			set
			{
				// Same replacement through Assign for the Personne_GestionLock children.
				this._Personne_GestionLock.Assign(value);
			}
		}
		
		[Association(Name="FK_Historique_Personne", Storage="_Personne_Historique", ThisKey="Id", OtherKey="IdPersonne", DeleteRule="NO ACTION")]
		public EntitySet<Personne_Historique> Personne_Historique
		{
			get
			{
				return this._Personne_Historique;
			}
			set
			{
				// Same replacement through Assign for the Personne_Historique children.
				this._Personne_Historique.Assign(value);
			}
		}
		
		/// <summary>
		/// This is a one-to-one link keyed on Personne_NoticeObvoLio.IdPersonne.
		/// </summary>
		[Association(Name="FK_NoticeObvoLio_Personne", Storage="_Personne_NoticeObvoLio", ThisKey="Id", OtherKey="IdPersonne", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Personne_NoticeObvoLio Personne_NoticeObvoLio
		{
			get
			{
				return this._Personne_NoticeObvoLio.Entity;
			}
			set
			{
				// Same clear-old, link-new sequence as the other one-to-one children.
				Personne_NoticeObvoLio previousValue = this._Personne_NoticeObvoLio.Entity;
				if (((previousValue != value) 
							|| (this._Personne_NoticeObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Personne_NoticeObvoLio.Entity = null;
						previousValue.Personne_Personne = null;
					}
					this._Personne_NoticeObvoLio.Entity = value;
					if ((value != null))
					{
						value.Personne_Personne = this;
					}
					this.SendPropertyChanged("Personne_NoticeObvoLio");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one link: IdEmploiMatiere on this row points at Global_EmploiMatiere.Id, and
		/// that lookup row lists every person using it in its Personne_Personne collection.
		/// </summary>
		[Association(Name="FK_Personne_EmploiMatiere", Storage="_Global_EmploiMatiere", ThisKey="IdEmploiMatiere", OtherKey="Id", IsForeignKey=true)]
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
						// This row is removed from the old lookup's collection before it joins the
						// new one, so it is listed under one parent at a time.
						previousValue.Personne_Personne.Remove(this);
					}
					this._Global_EmploiMatiere.Entity = value;
					if ((value != null))
					{
						value.Personne_Personne.Add(this);
						// The key field is written directly, because going through the
						// IdEmploiMatiere property would throw now that the reference counts as
						// assigned. For example, assigning an entry whose Id is 5 stores 5, raises
						// only the Global_EmploiMatiere change event, and skips the
						// IdEmploiMatiere hooks.
						this._IdEmploiMatiere = value.Id;
					}
					else
					{
						// Clearing the reference sets the key to 0 instead of keeping the old
						// value.
						this._IdEmploiMatiere = default(byte);
					}
					this.SendPropertyChanged("Global_EmploiMatiere");
				}
			}
		}
		
		[Association(Name="FK_Personne_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Personne_Personne.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Personne_Personne.Add(this);
						// For example, moving from a state with Id 1 to one with Id 2 removes this
						// row from the first state's collection, adds it to the second's, and sets
						// IdEtat to 2.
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
		
		[Association(Name="FK_Personne_Fournisseur", Storage="_Systeme_Fournisseur", ThisKey="IdFournisseur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Personne_Personne.Remove(this);
					}
					this._Systeme_Fournisseur.Entity = value;
					if ((value != null))
					{
						value.Personne_Personne.Add(this);
						this._IdFournisseur = value.Id;
					}
					else
					{
						// IdFournisseur is nullable, so clearing the reference stores null, not 0.
						this._IdFournisseur = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Systeme_Fournisseur");
				}
			}
		}
		
		[Association(Name="FK_Personne_NiveauLiaisonObvoLio", Storage="_Global_NiveauLiaisonObvoLio", ThisKey="NiveauLiaisonObvoLio", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Personne_Personne.Remove(this);
					}
					this._Global_NiveauLiaisonObvoLio.Entity = value;
					if ((value != null))
					{
						value.Personne_Personne.Add(this);
						// The key property here is NiveauLiaisonObvoLio, not an Id-prefixed name, as
						// the ThisKey of the association shows.
						this._NiveauLiaisonObvoLio = value.Id;
					}
					else
					{
						// A null reference leaves NiveauLiaisonObvoLio at 0.
						this._NiveauLiaisonObvoLio = default(byte);
					}
					this.SendPropertyChanged("Global_NiveauLiaisonObvoLio");
				}
			}
		}
		
		[Association(Name="FK_Personne_Source", Storage="_Global_Source", ThisKey="IdSource", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Personne_Personne.Remove(this);
					}
					this._Global_Source.Entity = value;
					if ((value != null))
					{
						value.Personne_Personne.Add(this);
						// Copied straight into the field, for the same reason as the other lookup
						// keys.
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
		
		[Association(Name="FK_Personne_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Personne_Personne.Remove(this);
					}
					this._Global_Statut.Entity = value;
					if ((value != null))
					{
						value.Personne_Personne.Add(this);
						// The status key follows the assigned Global_Statut, or becomes 0 when the
						// reference is cleared.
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
		/// Creation user. Like the lookup tables, it lists this row in a collection named
		/// Personne_Personne, while the update user and the matching user below use collections of
		/// their own.
		/// </summary>
		[Association(Name="FK_Personne_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Personne_Personne.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Personne_Personne.Add(this);
						// Writes the creation user's Id straight into IdUtilisateurCreation.
						// Clearing the reference sets it to 0.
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
		
		[Association(Name="FK_Personne_Utilisateur_MiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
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
						// The update user lists this row in Personne_Utilisateur_MiseAJour,
						// separate from the creation collection, so one user can be both creator
						// and updater without one removal undoing the other.
						previousValue.Personne_Utilisateur_MiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Personne_Utilisateur_MiseAJour.Add(this);
						this._IdUtilisateurMiseAJour = value.Id;
					}
					else
					{
						// Clearing the update user stores null in IdUtilisateurMiseAJour.
						this._IdUtilisateurMiseAJour = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurMiseAJourSysteme_Utilisateur");
				}
			}
		}
		
		[Association(Name="FK_Personne_Utilisateur_Rapprochement", Storage="_IdUtilisateurRapprochementSysteme_Utilisateur", ThisKey="IdUtilisateurRapprochement", OtherKey="Id", IsForeignKey=true)]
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
						// The matching user keeps this row in Personne_Utilisateur_Rapprochement,
						// a third collection on Systeme_Utilisateur.
						previousValue.Personne_Utilisateur_Rapprochement.Remove(this);
					}
					this._IdUtilisateurRapprochementSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Personne_Utilisateur_Rapprochement.Add(this);
						this._IdUtilisateurRapprochement = value.Id;
					}
					else
					{
						// Clearing the matching user stores null in IdUtilisateurRapprochement.
						this._IdUtilisateurRapprochement = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdUtilisateurRapprochementSysteme_Utilisateur");
				}
			}
		}
		
		[Association(Name="FK_TitreForme_Personne", Storage="_TitreForme_TitreForme", ThisKey="Id", OtherKey="IdPersonne", DeleteRule="NO ACTION")]
		public EntitySet<TitreForme_TitreForme> TitreForme_TitreForme
		{
			get
			{
				return this._TitreForme_TitreForme;
			}
			set
			{
				// Same replacement through Assign, using attach_TitreForme_TitreForme and
				// detach_TitreForme_TitreForme.
				this._TitreForme_TitreForme.Assign(value);
			}
		}

		/// <summary>
		/// Raised with the shared empty-name args before any tracked change, including changes made
		/// by association setters and by the attach and detach callbacks.
		/// </summary>
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a change with the name of the property that changed. Association setters
		/// report the association's name, not the name of the key column they rewrite.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter and callback in this class goes through this method, and it does nothing
		/// when no handler is attached. Because it is virtual, a subclass can change how the notice
		/// is sent.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Allocates a new args object on each call, unlike the changing event, because the
		/// property name varies from call to call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the set when a child is added. This entity announces a change first, then
		/// points the child's Personne_Personne here.
		/// </summary>
		private void attach_Enregistrement_RedactionLiaisonTitreForme(Enregistrement_RedactionLiaisonTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Personne_Personne = this;
		}
		
		/// <summary>
		/// Called when a child leaves the set. The child's Personne_Personne is cleared, so it ends
		/// with no parent unless another one is assigned.
		/// </summary>
		private void detach_Enregistrement_RedactionLiaisonTitreForme(Enregistrement_RedactionLiaisonTitreForme entity)
		{
			this.SendPropertyChanging();
			entity.Personne_Personne = null;
		}
		
		private void attach_Enregistrement_RedactionTitreLiaisonAuteur(Enregistrement_RedactionTitreLiaisonAuteur entity)
		{
			// Announces the change on this entity, then links the added child back to it.
			this.SendPropertyChanging();
			entity.Personne_Personne = this;
		}
		
		private void detach_Enregistrement_RedactionTitreLiaisonAuteur(Enregistrement_RedactionTitreLiaisonAuteur entity)
		{
			// Announces the change, then clears the removed child's back reference.
			this.SendPropertyChanging();
			entity.Personne_Personne = null;
		}
		
		private void attach_Personne_Forme(Personne_Forme entity)
		{
			// Runs when a form joins Personne_Forme; it announces the change, then links the form
			// back here.
			this.SendPropertyChanging();
			entity.Personne_Personne = this;
		}
		
		private void detach_Personne_Forme(Personne_Forme entity)
		{
			// Runs when a form leaves Personne_Forme; the form is left with no parent.
			this.SendPropertyChanging();
			entity.Personne_Personne = null;
		}
		
		private void attach_Personne_Gestion(Personne_Gestion entity)
		{
			// Same attach pattern for Personne_Gestion children.
			this.SendPropertyChanging();
			entity.Personne_Personne = this;
		}
		
		private void detach_Personne_Gestion(Personne_Gestion entity)
		{
			// Same detach pattern for Personne_Gestion children.
			this.SendPropertyChanging();
			entity.Personne_Personne = null;
		}
		
		private void attach_Personne_GestionLock(Personne_GestionLock entity)
		{
			// Same attach pattern for Personne_GestionLock children.
			this.SendPropertyChanging();
			entity.Personne_Personne = this;
		}
		
		private void detach_Personne_GestionLock(Personne_GestionLock entity)
		{
			// Same detach pattern for Personne_GestionLock children.
			this.SendPropertyChanging();
			entity.Personne_Personne = null;
		}
		
		private void attach_Personne_Historique(Personne_Historique entity)
		{
			// Same attach pattern for Personne_Historique children.
			this.SendPropertyChanging();
			entity.Personne_Personne = this;
		}
		
		private void detach_Personne_Historique(Personne_Historique entity)
		{
			// Same detach pattern for Personne_Historique children.
			this.SendPropertyChanging();
			entity.Personne_Personne = null;
		}
		
		private void attach_TitreForme_TitreForme(TitreForme_TitreForme entity)
		{
			// Same attach pattern for TitreForme_TitreForme children.
			this.SendPropertyChanging();
			entity.Personne_Personne = this;
		}
		
		private void detach_TitreForme_TitreForme(TitreForme_TitreForme entity)
		{
			// Same detach pattern for TitreForme_TitreForme children; the removed row keeps no
			// link to this person.
			this.SendPropertyChanging();
			entity.Personne_Personne = null;
		}
	}
}
