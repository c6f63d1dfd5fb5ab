/*
 * Maps one row of the Serie.Serie table to an object that a LINQ to SQL DataContext can load,
 * track and save, along with its links to parent lookup rows, one-to-one partners and child rows.
 * Scalar properties hold the columns. EntityRef fields hold single parents and partners, and
 * EntitySet fields hold child collections, each wired in the constructor to attach and detach
 * callbacks that keep the child's back-reference in step. Scalar and reference setters raise
 * PropertyChanging before they write and PropertyChanged after, which is how edits reach change
 * tracking. A foreign key can be set through its scalar column only until its reference is read or
 * assigned; from then on the reference setter owns the key.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Transactions;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// The DataContext reads this table name, together with the Column and Association attributes
	/// on the members, to build the SQL for loading and saving. Implementing
	/// INotifyPropertyChanging lets it copy an object's original values only when a change is
	/// announced, instead of keeping a copy of every loaded object.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.Serie")]
	public class Serie_Serie : EntityBase, IEntityReservoirWithEtatStatutSourceNiveauLiaisonObvoLio, IEntityReservoir, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance is shared by every SendPropertyChanging call, so each changing notification
		/// carries an empty property name. A listener learns only that this object is about to
		/// change, not which member is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Stays 0 on a new object until SubmitChanges inserts it; the Id mapping then copies the
		/// database identity value back into this field.
		/// </summary>
		private int _Id;
		
		private byte _NiveauLiaisonObvoLio;
		
		/// <summary>
		/// Nullable key fields like this one are written straight by their reference setters, which
		/// bypasses the public setter and its exception check. After a reference assignment the
		/// field always equals the referenced entity's Id, or null.
		/// </summary>
		private System.Nullable<int> _IdActeurJuridiqueProprietaire;
		
		private System.Nullable<int> _IdCommercialisable;
		
		private System.Nullable<int> _IdContactable;
		
		/// <summary>
		/// A plain column with no reference attached, and nothing in this class fills it
		/// automatically.
		/// </summary>
		private System.DateTime _QuandCreation;
		
		private int _IdUtilisateurCreation;
		
		private System.Nullable<System.DateTime> _QuandMiseAJour;
		
		private System.Nullable<int> _IdUtilisateurMiseAJour;
		
		private System.Nullable<System.DateTime> _QuandRapprochement;
		
		private System.Nullable<int> _IdUtilisateurRapprochement;
		
		private byte _IdEtat;
		
		private byte _IdStatut;
		
		private byte _IdSource;
		
		/// <summary>
		/// Written by the database on each save and read back into this field; see the Version
		/// mapping for how it is used.
		/// </summary>
		private global::System.Data.Linq.Binary _Version;
		
		private string _Ingres_co_cnonotice;
		
		private string _Ingres_ds_cnodoc;
		
		private string _Migration_IdObvolio;
		
		private string _Migration_IdRapprochementObvoLio;
		
		private string _Migration_IdRapprochementIssn;
		
		private string _Migration_ListRapprochementNom;
		
		private string _IdNoticeObvoLioPrevu;
		
		/// <summary>
		/// Each child collection is created once in the constructor and the field is never
		/// reassigned; the public collection setters copy rows into it with Assign.
		/// </summary>
		private EntitySet<Enregistrement_RedactionTitre> _Enregistrement_RedactionTitre;
		
		private EntitySet<Enregistrement_LiaisonSerie> _Enregistrement_LiaisonSerie;
		
		private EntitySet<Matiere_Serie> _Matiere_Serie;
		
		private EntitySet<Serie_ControleAction> _Serie_ControleAction;
		
		/// <summary>
		/// One-to-one partner whose key column lives on the other row, so this side stores no key
		/// for it.
		/// </summary>
		private EntityRef<Serie_Fiche> _Serie_Fiche;
		
		private EntitySet<Serie_Gestion> _Serie_Gestion;
		
		private EntitySet<Serie_GestionLock> _Serie_GestionLock;
		
		private EntitySet<Serie_Historique> _Serie_Historique;
		
		private EntitySet<Serie_Liaison> _Serie_Liaison;
		
		/// <summary>
		/// A second collection of the same child type, Serie_Liaison, matched on the child's
		/// IdSerieLie column rather than IdSerie. One Serie_Liaison row can therefore sit in the
		/// Serie_Liaison set of one series and in this set of another.
		/// </summary>
		private EntitySet<Serie_Liaison> _Liaison_SerieLie;
		
		private EntitySet<Serie_LiaisonAuteur> _Serie_LiaisonAuteur;
		
		private EntityRef<Serie_LiaisonObvoLio> _Serie_LiaisonObvoLio;
		
		private EntitySet<Serie_LiaisonDewey> _Serie_LiaisonDewey;
		
		private EntitySet<Serie_LiaisonGenre> _Serie_LiaisonGenre;
		
		private EntitySet<Serie_LiaisonMarque> _Serie_LiaisonMarque;
		
		private EntitySet<Serie_LiaisonPublic> _Serie_LiaisonPublic;
		
		private EntitySet<Serie_LiaisonTheme> _Serie_LiaisonTheme;
		
		private EntitySet<Serie_MaterielAccompagnement> _Serie_MaterielAccompagnement;
		
		private EntitySet<Serie_Modele> _Serie_Modele;
		
		/// <summary>
		/// Parent references: each has a key column on this row, and its setter keeps that column
		/// equal to the parent's Id.
		/// </summary>
		private EntityRef<Societe_ActeurJuridique> _Societe_ActeurJuridique;
		
		private EntityRef<Commercialisation_Commercialisable> _Commercialisation_Commercialisable;
		
		private EntityRef<Contact_Contactable> _Contact_Contactable;
		
		private EntityRef<Global_Etat> _Global_Etat;
		
		private EntityRef<Global_NiveauLiaisonObvoLio> _Global_NiveauLiaisonObvoLio;
		
		private EntityRef<Global_Source> _Global_Source;
		
		private EntityRef<Global_Statut> _Global_Statut;
		
		/// <summary>
		/// Three references share the Systeme_Utilisateur type. Each is bound to its own key column
		/// (IdUtilisateurCreation, IdUtilisateurMiseAJour, IdUtilisateurRapprochement) and to its
		/// own collection on the user side, so the three links never mix.
		/// </summary>
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurMiseAJourSysteme_Utilisateur;
		
		private EntityRef<Systeme_Utilisateur> _IdUtilisateurRapprochementSysteme_Utilisateur;
		
		/// <summary>
		/// Builds each child collection with this object's attach and detach methods as callbacks,
		/// so adding a row to a set or removing one also sets or clears that child's reference to
		/// this series. The EntityRef fields are left in their default state, which is what lets a
		/// DataContext plug deferred loading into them later.
		/// </summary>
		public Serie_Serie()
		{
			// This is the only place the callbacks are bound. A set built without them would
			// accept children without updating their reference back to this object.
			this._Enregistrement_RedactionTitre = new EntitySet<Enregistrement_RedactionTitre>(new Action<Enregistrement_RedactionTitre>(this.attach_Enregistrement_RedactionTitre), new Action<Enregistrement_RedactionTitre>(this.detach_Enregistrement_RedactionTitre));
			this._Enregistrement_LiaisonSerie = new EntitySet<Enregistrement_LiaisonSerie>(new Action<Enregistrement_LiaisonSerie>(this.attach_Enregistrement_LiaisonSerie), new Action<Enregistrement_LiaisonSerie>(this.detach_Enregistrement_LiaisonSerie));
			this._Matiere_Serie = new EntitySet<Matiere_Serie>(new Action<Matiere_Serie>(this.attach_Matiere_Serie), new Action<Matiere_Serie>(this.detach_Matiere_Serie));
			this._Serie_ControleAction = new EntitySet<Serie_ControleAction>(new Action<Serie_ControleAction>(this.attach_Serie_ControleAction), new Action<Serie_ControleAction>(this.detach_Serie_ControleAction));
			// Leaves the reference neither loaded nor assigned, so the first read of Serie_Fiche
			// on an object that came from a DataContext can fetch the partner on demand.
			this._Serie_Fiche = default(EntityRef<Serie_Fiche>);
			this._Serie_Gestion = new EntitySet<Serie_Gestion>(new Action<Serie_Gestion>(this.attach_Serie_Gestion), new Action<Serie_Gestion>(this.detach_Serie_Gestion));
			this._Serie_GestionLock = new EntitySet<Serie_GestionLock>(new Action<Serie_GestionLock>(this.attach_Serie_GestionLock), new Action<Serie_GestionLock>(this.detach_Serie_GestionLock));
			this._Serie_Historique = new EntitySet<Serie_Historique>(new Action<Serie_Historique>(this.attach_Serie_Historique), new Action<Serie_Historique>(this.detach_Serie_Historique));
			this._Serie_Liaison = new EntitySet<Serie_Liaison>(new Action<Serie_Liaison>(this.attach_Serie_Liaison), new Action<Serie_Liaison>(this.detach_Serie_Liaison));
			// This pair targets the child's IdSerieLieSerie_Serie reference, not Serie_Serie;
			// swapping it with the pair on the line above would file children under the wrong end
			// of the link.
			this._Liaison_SerieLie = new EntitySet<Serie_Liaison>(new Action<Serie_Liaison>(this.attach_Liaison_SerieLie), new Action<Serie_Liaison>(this.detach_Liaison_SerieLie));
			this._Serie_LiaisonAuteur = new EntitySet<Serie_LiaisonAuteur>(new Action<Serie_LiaisonAuteur>(this.attach_Serie_LiaisonAuteur), new Action<Serie_LiaisonAuteur>(this.detach_Serie_LiaisonAuteur));
			this._Serie_LiaisonObvoLio = default(EntityRef<Serie_LiaisonObvoLio>);
			this._Serie_LiaisonDewey = new EntitySet<Serie_LiaisonDewey>(new Action<Serie_LiaisonDewey>(this.attach_Serie_LiaisonDewey), new Action<Serie_LiaisonDewey>(this.detach_Serie_LiaisonDewey));
			this._Serie_LiaisonGenre = new EntitySet<Serie_LiaisonGenre>(new Action<Serie_LiaisonGenre>(this.attach_Serie_LiaisonGenre), new Action<Serie_LiaisonGenre>(this.detach_Serie_LiaisonGenre));
			this._Serie_LiaisonMarque = new EntitySet<Serie_LiaisonMarque>(new Action<Serie_LiaisonMarque>(this.attach_Serie_LiaisonMarque), new Action<Serie_LiaisonMarque>(this.detach_Serie_LiaisonMarque));
			this._Serie_LiaisonPublic = new EntitySet<Serie_LiaisonPublic>(new Action<Serie_LiaisonPublic>(this.attach_Serie_LiaisonPublic), new Action<Serie_LiaisonPublic>(this.detach_Serie_LiaisonPublic));
			this._Serie_LiaisonTheme = new EntitySet<Serie_LiaisonTheme>(new Action<Serie_LiaisonTheme>(this.attach_Serie_LiaisonTheme), new Action<Serie_LiaisonTheme>(this.detach_Serie_LiaisonTheme));
			this._Serie_MaterielAccompagnement = new EntitySet<Serie_MaterielAccompagnement>(new Action<Serie_MaterielAccompagnement>(this.attach_Serie_MaterielAccompagnement), new Action<Serie_MaterielAccompagnement>(this.detach_Serie_MaterielAccompagnement));
			this._Serie_Modele = new EntitySet<Serie_Modele>(new Action<Serie_Modele>(this.attach_Serie_Modele), new Action<Serie_Modele>(this.detach_Serie_Modele));
			// All parent references start unassigned. That is what lets the scalar key setters
			// below accept a value until the matching reference is read or set.
			this._Societe_ActeurJuridique = default(EntityRef<Societe_ActeurJuridique>);
			this._Commercialisation_Commercialisable = default(EntityRef<Commercialisation_Commercialisable>);
			this._Contact_Contactable = default(EntityRef<Contact_Contactable>);
			this._Global_Etat = default(EntityRef<Global_Etat>);
			this._Global_NiveauLiaisonObvoLio = default(EntityRef<Global_NiveauLiaisonObvoLio>);
			this._Global_Source = default(EntityRef<Global_Source>);
			this._Global_Statut = default(EntityRef<Global_Statut>);
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurMiseAJourSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			this._IdUtilisateurRapprochementSysteme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the value is not sent on insert and is read
		/// back into _Id afterwards. UpdateCheck.Never here and on the other columns leaves
		/// conflict detection to the Version column.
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
				// Comparing first means that assigning the current value raises no events and
				// marks nothing as changed; every scalar setter in this class starts this way.
				if ((this._Id != value))
				{
					// The changing event is raised before the write, so the DataContext, which
					// listens for it, can copy the original values while they are still unchanged.
					this.SendPropertyChanging();
					this._Id = value;
					// The string must match the property's own name, because listeners to
					// PropertyChanged compare against it.
					this.SendPropertyChanged("Id");
				}
			}
		}

        /// <summary>
        /// The key matches Global_NiveauLiaisonObvoLio.Id. It can be set directly only while that
        /// reference is neither loaded nor assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_NiveauLiaisonObvoLio", DbType = "TinyInt NOT NULL", UpdateCheck = UpdateCheck.Never)]
        public byte NiveauLiaisonObvoLio
		{
			get
			{
				return this._NiveauLiaisonObvoLio;
			}
			set
			{
				// Because the comparison comes first, setting the same level again succeeds even
				// while the reference is loaded; only an actual change is refused.
				if ((this._NiveauLiaisonObvoLio != value))
				{
                    if(this._Global_NiveauLiaisonObvoLio.HasLoadedOrAssignedValue)
                    {
                        // Thrown before any event is raised, so on failure the object and its
                        // listeners see no partial change.
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
					this.SendPropertyChanging();
					this._NiveauLiaisonObvoLio = value;
					this.SendPropertyChanged("NiveauLiaisonObvoLio");
				}
			}
		}
		
		/// <summary>
		/// The lifted != treats null as a value: null to null does nothing, while null to 5 or 5 to
		/// null counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActeurJuridiqueProprietaire", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdActeurJuridiqueProprietaire
		{
			get
			{
				return this._IdActeurJuridiqueProprietaire;
			}
			set
			{
				if ((this._IdActeurJuridiqueProprietaire != value))
				{
                    // Once Societe_ActeurJuridique has been read or set, this key belongs to that
                    // reference. To change it, assign a different Societe_ActeurJuridique, or null
                    // to clear it. Example: after the owner with Id 7 is loaded, setting this
                    // property to 9 throws, while setting 7 again does nothing.
                    if(this._Societe_ActeurJuridique.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
					this.SendPropertyChanging();
					this._IdActeurJuridiqueProprietaire = value;
					this.SendPropertyChanged("IdActeurJuridiqueProprietaire");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCommercialisable", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdCommercialisable
		{
			get
			{
				return this._IdCommercialisable;
			}
			set
			{
				if ((this._IdCommercialisable != value))
				{
                    // Same rule, with Commercialisation_Commercialisable as the guarding
                    // reference; once it is loaded or set, change the key by assigning that
                    // reference.
                    if(this._Commercialisation_Commercialisable.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
					this.SendPropertyChanging();
					this._IdCommercialisable = value;
					this.SendPropertyChanged("IdCommercialisable");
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
                    // Guarded by Contact_Contactable in the same way; clear the link by assigning
                    // null to that reference, which also sets this key to null.
                    if(this._Contact_Contactable.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
					this.SendPropertyChanging();
					this._IdContactable = value;
					this.SendPropertyChanged("IdContactable");
				}
			}
		}
		
		/// <summary>
		/// Nothing in this class fills this column, and it is NOT NULL. A new object that keeps
		/// DateTime's default, year 1, cannot be inserted, because that date is below the range of
		/// SQL Server's datetime type.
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
		/// Non-nullable, so clearing the Systeme_Utilisateur reference writes 0 here rather than
		/// null.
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
                    // Guarded only by the creation reference, _Systeme_Utilisateur; loading the
                    // MiseAJour or Rapprochement user does not lock this column.
                    if(this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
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
		/// Nullable and unguarded; nothing in this class stamps it when other members change.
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
                    // The guard is _IdUtilisateurMiseAJourSysteme_Utilisateur, not
                    // _Systeme_Utilisateur, so loading the creating user leaves this column
                    // settable.
                    if(this._IdUtilisateurMiseAJourSysteme_Utilisateur.HasLoadedOrAssignedValue)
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
		/// Paired by name with IdUtilisateurRapprochement, but neither setter changes the other.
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
                    // Guarded by the Rapprochement user reference. Once that reference is loaded
                    // or set, assign null to it to return this key to null.
                    if(this._IdUtilisateurRapprochementSysteme_Utilisateur.HasLoadedOrAssignedValue)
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
        /// A byte key matched against Global_Etat.Id. The TinyInt column and byte type both hold 0
        /// to 255, so clearing the reference leaves 0 here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdEtat", DbType = "TinyInt NOT NULL", UpdateCheck = UpdateCheck.Never)]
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
                    if(this._Global_Etat.HasLoadedOrAssignedValue)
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
		/// Byte key matched against Global_Statut.Id; it follows the same guard and clearing rule
		/// as IdEtat.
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
                    if(this._Global_Statut.HasLoadedOrAssignedValue)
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
        /// Byte key matched against Global_Source.Id; assigning Global_Source writes it, and
        /// assigning null writes 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IdSource", DbType = "TinyInt NOT NULL", UpdateCheck = UpdateCheck.Never)]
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
                    if(this._Global_Source.HasLoadedOrAssignedValue)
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
		/// rowversion is written by the database on every insert and update. AutoSync.Always reads
		/// it back after both, and IsVersion makes LINQ to SQL compare it in the WHERE clause of
		/// updates and deletes. If the row was changed elsewhere since loading, no row matches and
		/// SubmitChanges reports a change conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public global::System.Data.Linq.Binary Version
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
		/// A Char(10) column is fixed width, so a shorter value comes back from SQL Server padded
		/// with trailing spaces up to ten characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_co_cnonotice", DbType="Char(10)", UpdateCheck=UpdateCheck.Never)]
		public string Ingres_co_cnonotice
		{
			get
			{
				return this._Ingres_co_cnonotice;
			}
			set
			{
				// String != compares contents. A padded value read back and the same text set
				// later without padding therefore count as different, and the change is tracked
				// and saved.
				if ((this._Ingres_co_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Ingres_co_cnonotice = value;
					this.SendPropertyChanged("Ingres_co_cnonotice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_ds_cnodoc", DbType="Char(10)", UpdateCheck=UpdateCheck.Never)]
		public string Ingres_ds_cnodoc
		{
			get
			{
				return this._Ingres_ds_cnodoc;
			}
			set
			{
				if ((this._Ingres_ds_cnodoc != value))
				{
					this.SendPropertyChanging();
					this._Ingres_ds_cnodoc = value;
					this.SendPropertyChanged("Ingres_ds_cnodoc");
				}
			}
		}
		
		/// <summary>
		/// Char(8): the same padding applies, with eight characters instead of ten.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_IdObvolio", DbType="Char(8)", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._Migration_IdObvolio = value;
					this.SendPropertyChanged("Migration_IdObvolio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_IdRapprochementObvoLio", DbType="Char(8)", UpdateCheck=UpdateCheck.Never)]
		public string Migration_IdRapprochementObvoLio
		{
			get
			{
				return this._Migration_IdRapprochementObvoLio;
			}
			set
			{
				if ((this._Migration_IdRapprochementObvoLio != value))
				{
					this.SendPropertyChanging();
					this._Migration_IdRapprochementObvoLio = value;
					this.SendPropertyChanged("Migration_IdRapprochementObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_IdRapprochementIssn", DbType="Char(8)", UpdateCheck=UpdateCheck.Never)]
		public string Migration_IdRapprochementIssn
		{
			get
			{
				return this._Migration_IdRapprochementIssn;
			}
			set
			{
				if ((this._Migration_IdRapprochementIssn != value))
				{
					this.SendPropertyChanging();
					this._Migration_IdRapprochementIssn = value;
					this.SendPropertyChanged("Migration_IdRapprochementIssn");
				}
			}
		}
		
		/// <summary>
		/// Nothing here checks the 500-character limit, so an over-long value fails only when it is
		/// submitted to the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_ListRapprochementNom", DbType="NVarChar(500)", UpdateCheck=UpdateCheck.Never)]
		public string Migration_ListRapprochementNom
		{
			get
			{
				return this._Migration_ListRapprochementNom;
			}
			set
			{
				if ((this._Migration_ListRapprochementNom != value))
				{
					this.SendPropertyChanging();
					this._Migration_ListRapprochementNom = value;
					this.SendPropertyChanged("Migration_ListRapprochementNom");
				}
			}
		}
		
		/// <summary>
		/// A plain Char(8) column with no reference guard; it pads like the other Char columns.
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
        /// Children are the Enregistrement_RedactionTitre rows whose IdSerieRevue equals this Id.
        /// LINQ to SQL does not delete them when this series is deleted; the DeleteRule is metadata
        /// only.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_RedactionTitre_Serie", Storage = "_Enregistrement_RedactionTitre", ThisKey = "Id", OtherKey = "IdSerieRevue", DeleteRule = "NO ACTION")]
        public EntitySet<Enregistrement_RedactionTitre> Enregistrement_RedactionTitre
		{
			get
			{
				return this._Enregistrement_RedactionTitre;
			}
			set
			{
				// Assign copies the given rows into the existing set instead of replacing the
				// field. The attach and detach callbacks therefore stay wired, and anyone holding
				// the old set sees the new contents.
				this._Enregistrement_RedactionTitre.Assign(value);
			}
		}
		
        /// <summary>
        /// Children are the Enregistrement_LiaisonSerie rows whose IdSerie equals this Id.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Serie", Storage="_Enregistrement_LiaisonSerie", ThisKey="Id", OtherKey="IdSerie", DeleteRule="NO ACTION")]
        public EntitySet<Enregistrement_LiaisonSerie> Enregistrement_LiaisonSerie
		{
			get
			{
				return this._Enregistrement_LiaisonSerie;
			}
			set
			{
				this._Enregistrement_LiaisonSerie.Assign(value);
			}
		}
		
        /// <summary>
        /// Matched on the child's IdSerieLie column, not IdSerie: Matiere_Serie rows point here
        /// through that column.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Serie", Storage="_Matiere_Serie", ThisKey="Id", OtherKey="IdSerieLie", DeleteRule="NO ACTION")]
        public EntitySet<Matiere_Serie> Matiere_Serie
		{
			get
			{
				return this._Matiere_Serie;
			}
			set
			{
				this._Matiere_Serie.Assign(value);
			}
		}
		
        /// <summary>
        /// Children are the Serie_ControleAction rows whose IdSerie equals this Id.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_Serie", Storage="_Serie_ControleAction", ThisKey="Id", OtherKey="IdSerie", DeleteRule="NO ACTION")]
        public EntitySet<Serie_ControleAction> Serie_ControleAction
		{
			get
			{
				return this._Serie_ControleAction;
			}
			set
			{
				this._Serie_ControleAction.Assign(value);
			}
		}
		
        /// <summary>
        /// IsForeignKey=false with IsUnique=true: the key lives on Serie_Fiche.IdSerie and at most
        /// one partner row exists. Setting this reference therefore writes no column on this side;
        /// only the partner's Serie_Serie is set.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Serie", Storage="_Serie_Fiche", ThisKey="Id", OtherKey="IdSerie", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
        public Serie_Fiche Serie_Fiche
		{
			get
			{
				return this._Serie_Fiche.Entity;
			}
			set
			{
				// Reading Entity may run the deferred load, so the old partner is known before it
				// is replaced.
				Serie_Fiche previousValue = this._Serie_Fiche.Entity;
				// The second test lets the first assignment through even when the value equals the
				// current one, for example null on a never-loaded reference. The reference then
				// counts as assigned and will not be loaded lazily afterwards.
				if (((previousValue != value) 
							|| (this._Serie_Fiche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The field is cleared before the old partner is told. If the partner's
						// setter calls back here with null, it finds null on both sides with an
						// assigned reference and stops.
						this._Serie_Fiche.Entity = null;
						previousValue.Serie_Serie = null;
					}
					this._Serie_Fiche.Entity = value;
					if ((value != null))
					{
						// The field already holds value when the partner is told, so a call back
						// from the partner with this object sees no change and returns.
						value.Serie_Serie = this;
					}
					this.SendPropertyChanged("Serie_Fiche");
				}
			}
		}
		
        /// <summary>
        /// Serie_Gestion and Serie_GestionLock are two separate child sets, each matched on its own
        /// child type's IdSerie.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Serie", Storage="_Serie_Gestion", ThisKey="Id", OtherKey="IdSerie", DeleteRule="NO ACTION")]
        public EntitySet<Serie_Gestion> Serie_Gestion
		{
			get
			{
				return this._Serie_Gestion;
			}
			set
			{
				this._Serie_Gestion.Assign(value);
			}
		}
		
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Serie", Storage="_Serie_GestionLock", ThisKey="Id", OtherKey="IdSerie", DeleteRule="NO ACTION")]
        public EntitySet<Serie_GestionLock> Serie_GestionLock
		{
			get
			{
				return this._Serie_GestionLock;
			}
			set
			{
				this._Serie_GestionLock.Assign(value);
			}
		}
		
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Serie", Storage="_Serie_Historique", ThisKey="Id", OtherKey="IdSerie", DeleteRule="NO ACTION")]
        public EntitySet<Serie_Historique> Serie_Historique
		{
			get
			{
				return this._Serie_Historique;
			}
			set
			{
				this._Serie_Historique.Assign(value);
			}
		}
		
        /// <summary>
        /// The IdSerie end of Serie_Liaison: rows whose IdSerie equals this Id. Its attach callback
        /// sets the child's Serie_Serie.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Liaison_Serie", Storage="_Serie_Liaison", ThisKey="Id", OtherKey="IdSerie", DeleteRule="NO ACTION")]
        public EntitySet<Serie_Liaison> Serie_Liaison
		{
			get
			{
				return this._Serie_Liaison;
			}
			set
			{
				this._Serie_Liaison.Assign(value);
			}
		}
		
        /// <summary>
        /// The IdSerieLie end of the same child type: rows whose IdSerieLie equals this Id. Its
        /// attach callback sets the child's IdSerieLieSerie_Serie.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Liaison_SerieLie", Storage="_Liaison_SerieLie", ThisKey="Id", OtherKey="IdSerieLie", DeleteRule="NO ACTION")]
        public EntitySet<Serie_Liaison> Liaison_SerieLie
		{
			get
			{
				return this._Liaison_SerieLie;
			}
			set
			{
				this._Liaison_SerieLie.Assign(value);
			}
		}
		
        /// <summary>
        /// Children are the Serie_LiaisonAuteur rows whose IdSerie equals this Id.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonAuteur_Serie", Storage="_Serie_LiaisonAuteur", ThisKey="Id", OtherKey="IdSerie", DeleteRule="NO ACTION")]
        public EntitySet<Serie_LiaisonAuteur> Serie_LiaisonAuteur
		{
			get
			{
				return this._Serie_LiaisonAuteur;
			}
			set
			{
				this._Serie_LiaisonAuteur.Assign(value);
			}
		}
		
        /// <summary>
        /// This is a one-to-one link whose key sits on Serie_LiaisonObvoLio. It follows the same steps
        /// as Serie_Fiche.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonObvoLio_Serie", Storage="_Serie_LiaisonObvoLio", ThisKey="Id", OtherKey="IdSerie", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
        public Serie_LiaisonObvoLio Serie_LiaisonObvoLio
		{
			get
			{
				return this._Serie_LiaisonObvoLio.Entity;
			}
			set
			{
				Serie_LiaisonObvoLio previousValue = this._Serie_LiaisonObvoLio.Entity;
				if (((previousValue != value) 
							|| (this._Serie_LiaisonObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Serie_LiaisonObvoLio.Entity = null;
						previousValue.Serie_Serie = null;
					}
					this._Serie_LiaisonObvoLio.Entity = value;
					if ((value != null))
					{
						value.Serie_Serie = this;
					}
					this.SendPropertyChanged("Serie_LiaisonObvoLio");
				}
			}
		}
		
        /// <summary>
        /// This set and the four after it, down to Serie_LiaisonTheme, each match their child's
        /// IdSerie to this Id and differ only in child type.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_Serie", Storage="_Serie_LiaisonDewey", ThisKey="Id", OtherKey="IdSerie", DeleteRule="NO ACTION")]
        public EntitySet<Serie_LiaisonDewey> Serie_LiaisonDewey
		{
			get
			{
				return this._Serie_LiaisonDewey;
			}
			set
			{
				this._Serie_LiaisonDewey.Assign(value);
			}
		}
		
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonGenre_Serie", Storage="_Serie_LiaisonGenre", ThisKey="Id", OtherKey="IdSerie", DeleteRule="NO ACTION")]
        public EntitySet<Serie_LiaisonGenre> Serie_LiaisonGenre
		{
			get
			{
				return this._Serie_LiaisonGenre;
			}
			set
			{
				this._Serie_LiaisonGenre.Assign(value);
			}
		}
		
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMarque_Serie", Storage="_Serie_LiaisonMarque", ThisKey="Id", OtherKey="IdSerie", DeleteRule="NO ACTION")]
        public EntitySet<Serie_LiaisonMarque> Serie_LiaisonMarque
		{
			get
			{
				return this._Serie_LiaisonMarque;
			}
			set
			{
				this._Serie_LiaisonMarque.Assign(value);
			}
		}
		
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonPublic_Serie", Storage="_Serie_LiaisonPublic", ThisKey="Id", OtherKey="IdSerie", DeleteRule="NO ACTION")]
        public EntitySet<Serie_LiaisonPublic> Serie_LiaisonPublic
		{
			get
			{
				return this._Serie_LiaisonPublic;
			}
			set
			{
				this._Serie_LiaisonPublic.Assign(value);
			}
		}
		
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonTheme_Serie", Storage="_Serie_LiaisonTheme", ThisKey="Id", OtherKey="IdSerie", DeleteRule="NO ACTION")]
        public EntitySet<Serie_LiaisonTheme> Serie_LiaisonTheme
		{
			get
			{
				return this._Serie_LiaisonTheme;
			}
			set
			{
				this._Serie_LiaisonTheme.Assign(value);
			}
		}
		
        /// <summary>
        /// Children are the Serie_MaterielAccompagnement rows whose IdSerie equals this Id.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MaterielAccompagnement_Serie", Storage="_Serie_MaterielAccompagnement", ThisKey="Id", OtherKey="IdSerie", DeleteRule="NO ACTION")]
        public EntitySet<Serie_MaterielAccompagnement> Serie_MaterielAccompagnement
		{
			get
			{
				return this._Serie_MaterielAccompagnement;
			}
			set
			{
				this._Serie_MaterielAccompagnement.Assign(value);
			}
		}
		
        /// <summary>
        /// Children are the Serie_Modele rows whose IdSerie equals this Id.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Modele_Serie", Storage="_Serie_Modele", ThisKey="Id", OtherKey="IdSerie", DeleteRule="NO ACTION")]
        public EntitySet<Serie_Modele> Serie_Modele
		{
			get
			{
				return this._Serie_Modele;
			}
			set
			{
				this._Serie_Modele.Assign(value);
			}
		}
		
        /// <summary>
        /// ThisKey is IdActeurJuridiqueProprietaire, so this row holds the key and the setter below
        /// writes that column as well as the reference.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_ActeurJuridique", Storage="_Societe_ActeurJuridique", ThisKey="IdActeurJuridiqueProprietaire", OtherKey="Id", IsForeignKey=true)]
        public Societe_ActeurJuridique Societe_ActeurJuridique
		{
			get
			{
				return this._Societe_ActeurJuridique.Entity;
			}
			set
			{
				// Reading Entity here may run the deferred load, so the old owner is found before
				// the swap.
				Societe_ActeurJuridique previousValue = this._Societe_ActeurJuridique.Entity;
				if (((previousValue != value) 
							|| (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The field is cleared before this object leaves the old owner's
						// collection. If that removal calls back into this setter, the call finds
						// null on both sides and stops.
						this._Societe_ActeurJuridique.Entity = null;
						previousValue.Serie_Serie.Remove(this);
					}
					this._Societe_ActeurJuridique.Entity = value;
					if ((value != null))
					{
						// Adding to the new owner's Serie_Serie collection keeps both sides in
						// step in memory; the key column is set just after.
						value.Serie_Serie.Add(this);
						// Written straight to the field, not through
						// IdActeurJuridiqueProprietaire, whose setter would throw now that the
						// reference is assigned. The key change is announced only under the
						// reference's name. Example: assigning an owner with Id 12 leaves
						// IdActeurJuridiqueProprietaire at 12.
						this._IdActeurJuridiqueProprietaire = value.Id;
					}
					else
					{
						// A nullable key, so clearing the owner stores null here and the column is
						// saved as NULL.
						this._IdActeurJuridiqueProprietaire = default(Nullable<int>);
					}
					this.SendPropertyChanged("Societe_ActeurJuridique");
				}
			}
		}


        /// <summary>
        /// ThisKey IdCommercialisable: the setter writes that column as well as the reference,
        /// following the same steps as Societe_ActeurJuridique.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_Serie_Commercialisable", Storage = "_Commercialisation_Commercialisable", ThisKey = "IdCommercialisable", OtherKey = "Id", IsForeignKey = true)]
        public Commercialisation_Commercialisable Commercialisation_Commercialisable
        {
            get
            {
                return this._Commercialisation_Commercialisable.Entity;
            }
            set
            {
                Commercialisation_Commercialisable previousValue = this._Commercialisation_Commercialisable.Entity;
                if (((previousValue != value) 
                            || (this._Commercialisation_Commercialisable.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Commercialisation_Commercialisable.Entity = null;
                        previousValue.Serie_Serie.Remove(this);
                    }
                    this._Commercialisation_Commercialisable.Entity = value;
                    if ((value != null))
                    {
                        value.Serie_Serie.Add(this);
                        // Written to the field directly, bypassing the guarded IdCommercialisable
                        // setter and its events.
                        this._IdCommercialisable = value.Id;
                    }
                    else
                    {
                        this._IdCommercialisable = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Commercialisation_Commercialisable");
                }
            }
        }


        /// <summary>
        /// ThisKey IdContactable, handled the same way: the old parent's collection loses this row,
        /// the new parent's gains it, and the key follows.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "FK_Serie_Contactable", Storage = "_Contact_Contactable", ThisKey = "IdContactable", OtherKey = "Id", IsForeignKey = true)]
        public Contact_Contactable Contact_Contactable
        {
            get
            {
                return this._Contact_Contactable.Entity;
            }
            set
            {
                Contact_Contactable previousValue = this._Contact_Contactable.Entity;
                if (((previousValue != value) 
                            || (this._Contact_Contactable.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        this._Contact_Contactable.Entity = null;
                        previousValue.Serie_Serie.Remove(this);
                    }
                    this._Contact_Contactable.Entity = value;
                    if ((value != null))
                    {
                        value.Serie_Serie.Add(this);
                        this._IdContactable = value.Id;
                    }
                    else
                    {
                        // Nullable key: clearing Contact_Contactable stores null here.
                        this._IdContactable = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Contact_Contactable");
                }
            }
        }


        /// <summary>
        /// Example: assigning a Global_Etat whose Id is 3 sets IdEtat to 3, and assigning null sets
        /// it to 0, since the column is a NOT NULL byte.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Etat", Storage="_Global_Etat", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Serie_Serie.Remove(this);
					}
					this._Global_Etat.Entity = value;
					if ((value != null))
					{
						value.Serie_Serie.Add(this);
						// Copied into the field without events for IdEtat; only Global_Etat is
						// named in the change notifications.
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
        /// ThisKey is NiveauLiaisonObvoLio, the column without an Id prefix, matched against
        /// Global_NiveauLiaisonObvoLio.Id.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_NiveauLiaisonObvoLio", Storage="_Global_NiveauLiaisonObvoLio", ThisKey="NiveauLiaisonObvoLio", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Serie_Serie.Remove(this);
					}
					this._Global_NiveauLiaisonObvoLio.Entity = value;
					if ((value != null))
					{
						// Registers this series in the lookup row's Serie_Serie collection before
						// the key is copied.
						value.Serie_Serie.Add(this);
						this._NiveauLiaisonObvoLio = value.Id;
					}
					else
					{
						// Clearing the reference leaves NiveauLiaisonObvoLio at 0, not null.
						this._NiveauLiaisonObvoLio = default(byte);
					}
					this.SendPropertyChanged("Global_NiveauLiaisonObvoLio");
				}
			}
		}
		
        /// <summary>
        /// ThisKey IdSource; the same swap as Global_Etat, and clearing also leaves a 0 byte.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Source", Storage="_Global_Source", ThisKey="IdSource", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Serie_Serie.Remove(this);
					}
					this._Global_Source.Entity = value;
					if ((value != null))
					{
						value.Serie_Serie.Add(this);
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
        /// ThisKey IdStatut; the same swap as Global_Etat, and clearing also leaves a 0 byte.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Statut", Storage="_Global_Statut", ThisKey="IdStatut", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Serie_Serie.Remove(this);
					}
					this._Global_Statut.Entity = value;
					if ((value != null))
					{
						value.Serie_Serie.Add(this);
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
        /// The creation-user link. On the user side it uses the Serie_Serie collection, while the
        /// other two user references use differently named collections.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Utilisateur_Creation", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateurCreation", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Serie_Serie.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Serie_Serie.Add(this);
						this._IdUtilisateurCreation = value.Id;
					}
					else
					{
						// IdUtilisateurCreation is a non-nullable int, so clearing the creator
						// writes 0 rather than null.
						this._IdUtilisateurCreation = default(int);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
				}
			}
		}
		
        /// <summary>
        /// Registers this object in the user's Serie_Utilisateur_MiseAJour collection, not
        /// Serie_Serie. The same user can then be both creator and updater of a series without the
        /// two links mixing.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Utilisateur_MiseAJour", Storage="_IdUtilisateurMiseAJourSysteme_Utilisateur", ThisKey="IdUtilisateurMiseAJour", OtherKey="Id", IsForeignKey=true)]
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
						// Removal uses the same MiseAJour collection that the add below uses, so a
						// user's creation list is never touched by this setter.
						previousValue.Serie_Utilisateur_MiseAJour.Remove(this);
					}
					this._IdUtilisateurMiseAJourSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Serie_Utilisateur_MiseAJour.Add(this);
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
		
        /// <summary>
        /// The Rapprochement user link, kept in the user's Serie_Utilisateur_Rapprochement
        /// collection and in the IdUtilisateurRapprochement column.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Utilisateur_Rapprochement", Storage="_IdUtilisateurRapprochementSysteme_Utilisateur", ThisKey="IdUtilisateurRapprochement", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Serie_Utilisateur_Rapprochement.Remove(this);
					}
					this._IdUtilisateurRapprochementSysteme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.Serie_Utilisateur_Rapprochement.Add(this);
						// Written directly to the field, bypassing the guarded setter. Example:
						// assigning a user with Id 40 makes IdUtilisateurRapprochement 40.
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
		/// Raised with the shared empty-name args, so a subscriber cannot tell which member is
		/// about to change.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Unlike PropertyChanging, this event carries the real member name, or the reference
		/// property's name when a reference setter also rewrote a key.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no subscriber it does nothing, so an object outside any DataContext and without
		/// bindings pays nothing. Being virtual, it can be overridden by a subclass.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is built on each call because it carries the member name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Called by the _Enregistrement_RedactionTitre set when a row is added. It announces a
		/// change on this object first, then points the child's Serie_Serie reference at this
		/// series so both sides agree.
		/// </summary>
		private void attach_Enregistrement_RedactionTitre(Enregistrement_RedactionTitre entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = this;
		}
		
		/// <summary>
		/// Called when a row leaves the set; clears the child's reference to this series after
		/// announcing the change here.
		/// </summary>
		private void detach_Enregistrement_RedactionTitre(Enregistrement_RedactionTitre entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = null;
		}
		
		/// <summary>
		/// Same pattern for Enregistrement_LiaisonSerie: the set's add callback sets the child's
		/// Serie_Serie to this.
		/// </summary>
		private void attach_Enregistrement_LiaisonSerie(Enregistrement_LiaisonSerie entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = this;
		}
		
		private void detach_Enregistrement_LiaisonSerie(Enregistrement_LiaisonSerie entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = null;
		}
		
		/// <summary>
		/// Matiere_Serie children are matched on IdSerieLie, but their back-reference is still
		/// named Serie_Serie, and that is what this sets.
		/// </summary>
		private void attach_Matiere_Serie(Matiere_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = this;
		}
		
		private void detach_Matiere_Serie(Matiere_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = null;
		}
		
		private void attach_Serie_ControleAction(Serie_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = this;
		}
		
		private void detach_Serie_ControleAction(Serie_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = null;
		}
		
		private void attach_Serie_Gestion(Serie_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = this;
		}
		
		private void detach_Serie_Gestion(Serie_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = null;
		}

		/// <summary>
		/// Serie_GestionLock rows get their back-reference here, separately from Serie_Gestion
		/// rows, because they sit in a different set.
		/// </summary>
		private void attach_Serie_GestionLock(Serie_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = this;
		}
		
		private void detach_Serie_GestionLock(Serie_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = null;
		}
		
		private void attach_Serie_Historique(Serie_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = this;
		}
		
		private void detach_Serie_Historique(Serie_Historique entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = null;
		}
		
		/// <summary>
		/// Used by the IdSerie end of Serie_Liaison; it sets the child's Serie_Serie, leaving its
		/// IdSerieLie side alone.
		/// </summary>
		private void attach_Serie_Liaison(Serie_Liaison entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = this;
		}
		
		private void detach_Serie_Liaison(Serie_Liaison entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = null;
		}
		
		/// <summary>
		/// Used by the Liaison_SerieLie set; it sets the child's IdSerieLieSerie_Serie, which is
		/// the IdSerieLie end of the link.
		/// </summary>
		private void attach_Liaison_SerieLie(Serie_Liaison entity)
		{
			this.SendPropertyChanging();
			entity.IdSerieLieSerie_Serie = this;
		}
		
		/// <summary>
		/// Clears only the IdSerieLie end; the child's link to the series on its IdSerie end is
		/// left as it was.
		/// </summary>
		private void detach_Liaison_SerieLie(Serie_Liaison entity)
		{
			this.SendPropertyChanging();
			entity.IdSerieLieSerie_Serie = null;
		}
		
		private void attach_Serie_LiaisonAuteur(Serie_LiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = this;
		}
		
		private void detach_Serie_LiaisonAuteur(Serie_LiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = null;
		}
		
		/// <summary>
		/// The five classification-style sets from here to Serie_LiaisonTheme all set the child's
		/// Serie_Serie the same way.
		/// </summary>
		private void attach_Serie_LiaisonDewey(Serie_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = this;
		}
		
		private void detach_Serie_LiaisonDewey(Serie_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = null;
		}
		
		private void attach_Serie_LiaisonGenre(Serie_LiaisonGenre entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = this;
		}
		
		private void detach_Serie_LiaisonGenre(Serie_LiaisonGenre entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = null;
		}
		
		private void attach_Serie_LiaisonMarque(Serie_LiaisonMarque entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = this;
		}
		
		private void detach_Serie_LiaisonMarque(Serie_LiaisonMarque entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = null;
		}
		
		private void attach_Serie_LiaisonPublic(Serie_LiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = this;
		}
		
		private void detach_Serie_LiaisonPublic(Serie_LiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = null;
		}
		
		private void attach_Serie_LiaisonTheme(Serie_LiaisonTheme entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = this;
		}
		
		private void detach_Serie_LiaisonTheme(Serie_LiaisonTheme entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = null;
		}
		
		/// <summary>
		/// Same add callback shape for Serie_MaterielAccompagnement children.
		/// </summary>
		private void attach_Serie_MaterielAccompagnement(Serie_MaterielAccompagnement entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = this;
		}
		
		private void detach_Serie_MaterielAccompagnement(Serie_MaterielAccompagnement entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = null;
		}
		
		private void attach_Serie_Modele(Serie_Modele entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = this;
		}
		
		/// <summary>
		/// Called when a Serie_Modele row leaves the set; its Serie_Serie is set to null after this
		/// object announces the change.
		/// </summary>
		private void detach_Serie_Modele(Serie_Modele entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Serie = null;
		}

        /// <summary>
        /// Passes Id to Constants.Serie.Serie.NoCalipse and returns the result. On a new object Id
        /// is still 0 until the insert is submitted and AutoSync fills it.
        /// </summary>
        public string NoSerie()
        {
            return Constants.Serie.Serie.NoCalipse(Id);
        }
	}
}
