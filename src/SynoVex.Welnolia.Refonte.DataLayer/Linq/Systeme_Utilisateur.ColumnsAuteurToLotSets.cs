/*
 * Maps one user row for LINQ to SQL. It has seven scalar columns, each backed by a private field,
 * and one EntitySet for each foreign key that points back at this user's Id. Every column setter
 * follows the same order: skip if the value is unchanged, run a partial On...Changing hook where
 * one is declared, raise PropertyChanging, store the field, then raise PropertyChanged with the
 * column name. This order lets listeners act while the old value is still stored. The two
 * foreign-key columns refuse changes once their related entity reference holds a value. The
 * collection setters keep their EntitySet instance and only replace its contents.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	public partial class Systeme_Utilisateur : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Id is an identity primary key. The database assigns it on insert, and AutoSync.OnInsert
		/// copies the new value back into _Id after the row is submitted. Every EntitySet below
		/// matches child rows against this value.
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
				// Equal values are ignored. Assigning 5 to an Id that is already 5 raises neither
				// notification.
				if ((this._Id != value))
				{
					// Unlike the other string and key setters, Id calls no partial On...Changing
					// hook. PropertyChanging is sent before the field changes so a listener still
					// sees the old value.
					this.SendPropertyChanging();
					this._Id = value;
					// The string passed here must match the property name exactly, because
					// listeners identify the changed property by it.
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// The mapping declares UserName as NOT NULL NVarChar(128) with CanBeNull=false. The setter
		/// itself checks neither null nor length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserName", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
		public string UserName
		{
			get
			{
				return this._UserName;
			}
			set
			{
				// String != compares contents ordinally. Changing "Ana" to "ana" counts as a
				// change, but another string instance with the same text does not.
				if ((this._UserName != value))
				{
					// The hook receives the incoming value before any notification or store, so it
					// can compare _UserName (old) with value (new). If it throws, nothing is
					// raised and the field keeps its old value.
					this.OnUserNameChanging(value);
					this.SendPropertyChanging();
					this._UserName = value;
					this.SendPropertyChanged("UserName");
				}
			}
		}
		
		/// <summary>
		/// Password is non-Unicode VarChar(512), unlike the NVarChar columns around it. It is
		/// required and non-null in the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Password", DbType="VarChar(512) NOT NULL", CanBeNull=false)]
		public string Password
		{
			get
			{
				return this._Password;
			}
			set
			{
				// Same order as UserName: the value is stored exactly as given, with no
				// transformation in this setter.
				if ((this._Password != value))
				{
					this.OnPasswordChanging(value);
					this.SendPropertyChanging();
					this._Password = value;
					this.SendPropertyChanged("Password");
				}
			}
		}
		
		/// <summary>
		/// Nom shares UserName's mapping and has its own partial hook, OnNomChanging.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nom", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
		public string Nom
		{
			get
			{
				return this._Nom;
			}
			set
			{
				if ((this._Nom != value))
				{
					this.OnNomChanging(value);
					this.SendPropertyChanging();
					this._Nom = value;
					this.SendPropertyChanged("Nom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Prenom", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
		public string Prenom
		{
			get
			{
				return this._Prenom;
			}
			set
			{
				if ((this._Prenom != value))
				{
					// OnPrenomChanging runs before SendPropertyChanging, so a hook that rejects
					// the value stops the change before any PropertyChanging listener has been
					// told.
					this.OnPrenomChanging(value);
					this.SendPropertyChanging();
					this._Prenom = value;
					this.SendPropertyChanged("Prenom");
				}
			}
		}
		
		/// <summary>
		/// IdTypeUtilisateur is the raw foreign-key value: a TinyInt mapped to byte, so 0 to 255.
		/// It is paired with the _Systeme_TypeUtilisateur reference field. No partial hook is
		/// called for it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeUtilisateur", DbType="TinyInt NOT NULL")]
		public byte IdTypeUtilisateur
		{
			get
			{
				return this._IdTypeUtilisateur;
			}
			set
			{
				if ((this._IdTypeUtilisateur != value))
				{
					// Once that reference has a loaded or assigned entity, changing the key alone
					// would let the key and the reference disagree, so the setter throws
					// ForeignKeyReferenceAlreadyHasValueException. Setting the same value still
					// passes quietly, because the equality check comes first. On an object whose
					// reference is still empty, setting 2 simply stores 2.
					if (this._Systeme_TypeUtilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeUtilisateur = value;
					this.SendPropertyChanged("IdTypeUtilisateur");
				}
			}
		}
		
		/// <summary>
		/// IdPole is optional: a nullable SmallInt mapped to short?, so null means no linked row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPole", DbType="SmallInt")]
		public System.Nullable<short> IdPole
		{
			get
			{
				return this._IdPole;
			}
			set
			{
				// This uses lifted != on short?. Null to null is equal and skipped; null to 3, or
				// 3 to null, is a change. The guard below applies to every such change, including
				// clearing the key to null.
				if ((this._IdPole != value))
				{
					// Same rule as IdTypeUtilisateur: after _Systeme_Pole has a loaded or assigned
					// value, the key cannot be changed through this property.
					if (this._Systeme_Pole.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPole = value;
					this.SendPropertyChanged("IdPole");
				}
			}
		}
		
		/// <summary>
		/// Email is required NVarChar(128) like the name columns. This setter does no format check
		/// before storing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Email", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
		public string Email
		{
			get
			{
				return this._Email;
			}
			set
			{
				if ((this._Email != value))
				{
					this.OnEmailChanging(value);
					this.SendPropertyChanging();
					this._Email = value;
					this.SendPropertyChanged("Email");
				}
			}
		}
		
		/// <summary>
		/// Each EntitySet property lists the rows of one child table whose OtherKey column equals
		/// this user's Id (ThisKey). For a user with Id 7, Auteur_Gestion holds the Auteur_Gestion
		/// rows whose IdUtilisateur is 7. The mapping records DeleteRule NO ACTION, so no cascade
		/// is declared.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Utilisateur", Storage="_Auteur_Gestion", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_Gestion> Auteur_Gestion
		{
			// The getter returns the field's set as is. Enumerating an EntitySet attached to a
			// DataContext with deferred loading enabled can run a query the first time.
			get
			{
				return this._Auteur_Gestion;
			}
			set
			{
				// Assign copies the given rows into the existing EntitySet instead of replacing
				// the field, so _Auteur_Gestion stays the same instance for everyone holding it.
				this._Auteur_Gestion.Assign(value);
			}
		}
		
		/// <summary>
		/// The association Name FK_GestionLock_Utilisateur also appears for the Collectivite,
		/// Congres, Contact and Enregistrement lock tables. The element type and Storage keep each
		/// mapping distinct.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Utilisateur", Storage="_Auteur_GestionLock", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_GestionLock> Auteur_GestionLock
		{
			get
			{
				return this._Auteur_GestionLock;
			}
			set
			{
				this._Auteur_GestionLock.Assign(value);
			}
		}
		
		/// <summary>
		/// Three sets reach Collectivite_Collectivite, one for each user column on that table:
		/// IdUtilisateurCreation here, then IdUtilisateurMiseAJour and IdUtilisateurRapprochement.
		/// One user can appear in all three sets for the same row.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_Utilisateur_Creation", Storage="_Collectivite_Collectivite", ThisKey="Id", OtherKey="IdUtilisateurCreation", DeleteRule="NO ACTION")]
		public EntitySet<Collectivite_Collectivite> Collectivite_Collectivite
		{
			get
			{
				return this._Collectivite_Collectivite;
			}
			set
			{
				this._Collectivite_Collectivite.Assign(value);
			}
		}
		
		/// <summary>
		/// The property name differs from the element type because Collectivite_Collectivite
		/// already names the creation link. OtherKey alone decides which column is matched.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_Utilisateur_MiseAJour", Storage="_Collectivite_Utilisateur_MiseAJour", ThisKey="Id", OtherKey="IdUtilisateurMiseAJour", DeleteRule="NO ACTION")]
		public EntitySet<Collectivite_Collectivite> Collectivite_Utilisateur_MiseAJour
		{
			get
			{
				return this._Collectivite_Utilisateur_MiseAJour;
			}
			set
			{
				this._Collectivite_Utilisateur_MiseAJour.Assign(value);
			}
		}
		
		/// <summary>
		/// This set holds rows whose IdUtilisateurRapprochement equals Id. It is independent of the
		/// creation and update sets above.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_Utilisateur_Rapprochement", Storage="_Collectivite_Utilisateur_Rapprochement", ThisKey="Id", OtherKey="IdUtilisateurRapprochement", DeleteRule="NO ACTION")]
		public EntitySet<Collectivite_Collectivite> Collectivite_Utilisateur_Rapprochement
		{
			get
			{
				return this._Collectivite_Utilisateur_Rapprochement;
			}
			set
			{
				this._Collectivite_Utilisateur_Rapprochement.Assign(value);
			}
		}
		
		/// <summary>
		/// FK_Gestion_Utilisateur is reused for every *_Gestion table, and each one matches on that
		/// table's IdUtilisateur column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Utilisateur", Storage="_Collectivite_Gestion", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Utilisateur", Storage="_Collectivite_GestionLock", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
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
		
		/// <summary>
		/// Historique rows are also matched by IdUtilisateur, so the same user can be referenced
		/// from both the Gestion and Historique tables.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Utilisateur", Storage="_Collectivite_Historique", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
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
		/// Commercialisation_Lien has two links to the user: creation here and update in
		/// Lien_Utilisateur_MiseAJour below.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lien_Utilisateur_Creation", Storage="_Commercialisation_Lien", ThisKey="Id", OtherKey="IdUtilisateurCreation", DeleteRule="NO ACTION")]
		public EntitySet<Commercialisation_Lien> Commercialisation_Lien
		{
			get
			{
				return this._Commercialisation_Lien;
			}
			set
			{
				this._Commercialisation_Lien.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lien_Utilisateur_MiseAJour", Storage="_Lien_Utilisateur_MiseAJour", ThisKey="Id", OtherKey="IdUtilisateurMiseAJour", DeleteRule="NO ACTION")]
		public EntitySet<Commercialisation_Lien> Lien_Utilisateur_MiseAJour
		{
			get
			{
				return this._Lien_Utilisateur_MiseAJour;
			}
			set
			{
				this._Lien_Utilisateur_MiseAJour.Assign(value);
			}
		}
		
		/// <summary>
		/// Congres_Congres has the same layout as Collectivite_Collectivite: creation, update and
		/// Rapprochement sets on three distinct columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Congres_Utilisateur_Creation", Storage="_Congres_Congres", ThisKey="Id", OtherKey="IdUtilisateurCreation", DeleteRule="NO ACTION")]
		public EntitySet<Congres_Congres> Congres_Congres
		{
			get
			{
				return this._Congres_Congres;
			}
			set
			{
				this._Congres_Congres.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Congres_Utilisateur_MiseAJour", Storage="_Congres_Utilisateur_MiseAJour", ThisKey="Id", OtherKey="IdUtilisateurMiseAJour", DeleteRule="NO ACTION")]
		public EntitySet<Congres_Congres> Congres_Utilisateur_MiseAJour
		{
			get
			{
				return this._Congres_Utilisateur_MiseAJour;
			}
			set
			{
				this._Congres_Utilisateur_MiseAJour.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Congres_Utilisateur_Rapprochement", Storage="_Congres_Utilisateur_Rapprochement", ThisKey="Id", OtherKey="IdUtilisateurRapprochement", DeleteRule="NO ACTION")]
		public EntitySet<Congres_Congres> Congres_Utilisateur_Rapprochement
		{
			get
			{
				return this._Congres_Utilisateur_Rapprochement;
			}
			set
			{
				this._Congres_Utilisateur_Rapprochement.Assign(value);
			}
		}
		
		/// <summary>
		/// The Congres Gestion, lock and history sets below follow the same IdUtilisateur pattern
		/// as the Collectivite ones.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Utilisateur", Storage="_Congres_Gestion", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Utilisateur", Storage="_Congres_GestionLock", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Utilisateur", Storage="_Congres_Historique", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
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
		/// Contact_Contact is linked through creation and update columns only; no Rapprochement set
		/// is mapped for it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Contact_Utilisateur_Creation", Storage="_Contact_Contact", ThisKey="Id", OtherKey="IdUtilisateurCreation", DeleteRule="NO ACTION")]
		public EntitySet<Contact_Contact> Contact_Contact
		{
			get
			{
				return this._Contact_Contact;
			}
			set
			{
				this._Contact_Contact.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Contact_Utilisateur_MiseAJour", Storage="_Contact_Utilisateur_MiseAJour", ThisKey="Id", OtherKey="IdUtilisateurMiseAJour", DeleteRule="NO ACTION")]
		public EntitySet<Contact_Contact> Contact_Utilisateur_MiseAJour
		{
			get
			{
				return this._Contact_Utilisateur_MiseAJour;
			}
			set
			{
				this._Contact_Utilisateur_MiseAJour.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Utilisateur", Storage="_Contact_Gestion", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Contact_Gestion> Contact_Gestion
		{
			get
			{
				return this._Contact_Gestion;
			}
			set
			{
				this._Contact_Gestion.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Utilisateur", Storage="_Contact_GestionLock", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Contact_GestionLock> Contact_GestionLock
		{
			get
			{
				return this._Contact_GestionLock;
			}
			set
			{
				this._Contact_GestionLock.Assign(value);
			}
		}
		
		/// <summary>
		/// This association's Name carries an Enregistrement. prefix, and its OtherKey is
		/// IdEmetteur rather than an IdUtilisateur column. It still works the same way: it holds
		/// rows whose IdEmetteur equals Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Enregistrement.FK_FicheDialogue_Emetteur", Storage="_Enregistrement_FicheDialogue", ThisKey="Id", OtherKey="IdEmetteur", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_FicheDialogue> Enregistrement_FicheDialogue
		{
			get
			{
				return this._Enregistrement_FicheDialogue;
			}
			set
			{
				this._Enregistrement_FicheDialogue.Assign(value);
			}
		}
		
		/// <summary>
		/// Enregistrement_Enregistrement is reached only through IdUtilisateurValidationRED; no
		/// creation or update link to that table is mapped here.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Enregistrement_UtilisateurValidationRED", Storage="_Enregistrement_Enregistrement", ThisKey="Id", OtherKey="IdUtilisateurValidationRED", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Enregistrement> Enregistrement_Enregistrement
		{
			get
			{
				return this._Enregistrement_Enregistrement;
			}
			set
			{
				this._Enregistrement_Enregistrement.Assign(value);
			}
		}
		
		/// <summary>
		/// Enregistrement_Fiche has three sets, split by IdUtilisateurCreation,
		/// IdUtilisateurMiseAJour and IdUtilisateurValidationRED.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Utilisateur_Creation", Storage="_Enregistrement_Fiche", ThisKey="Id", OtherKey="IdUtilisateurCreation", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Fiche> Enregistrement_Fiche
		{
			get
			{
				return this._Enregistrement_Fiche;
			}
			set
			{
				this._Enregistrement_Fiche.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Utilisateur_MiseAJour", Storage="_Fiche_Utilisateur_MiseAJour", ThisKey="Id", OtherKey="IdUtilisateurMiseAJour", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Fiche> Fiche_Utilisateur_MiseAJour
		{
			get
			{
				return this._Fiche_Utilisateur_MiseAJour;
			}
			set
			{
				this._Fiche_Utilisateur_MiseAJour.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Utilisateur_ValidationRED", Storage="_Fiche_Utilisateur_ValidationRED", ThisKey="Id", OtherKey="IdUtilisateurValidationRED", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Fiche> Fiche_Utilisateur_ValidationRED
		{
			get
			{
				return this._Fiche_Utilisateur_ValidationRED;
			}
			set
			{
				this._Fiche_Utilisateur_ValidationRED.Assign(value);
			}
		}
		
		/// <summary>
		/// Enregistrement_FicheSupprime has a single creation link.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FicheSupprime_Utilisateur_Creation", Storage="_Enregistrement_FicheSupprime", ThisKey="Id", OtherKey="IdUtilisateurCreation", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_FicheSupprime> Enregistrement_FicheSupprime
		{
			get
			{
				return this._Enregistrement_FicheSupprime;
			}
			set
			{
				this._Enregistrement_FicheSupprime.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Utilisateur", Storage="_Enregistrement_Gestion", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Gestion> Enregistrement_Gestion
		{
			get
			{
				return this._Enregistrement_Gestion;
			}
			set
			{
				this._Enregistrement_Gestion.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_Utilisateur", Storage="_Enregistrement_GestionLock", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_GestionLock> Enregistrement_GestionLock
		{
			get
			{
				return this._Enregistrement_GestionLock;
			}
			set
			{
				this._Enregistrement_GestionLock.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Utilisateur", Storage="_Enregistrement_Historique", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Historique> Enregistrement_Historique
		{
			get
			{
				return this._Enregistrement_Historique;
			}
			set
			{
				this._Enregistrement_Historique.Assign(value);
			}
		}
		
		/// <summary>
		/// Enregistrement_Redaction is linked three ways: by IdUtilisateurCreation,
		/// IdUtilisateurRedacteur and IdUtilisateurScan.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Redaction_Utilisateur_Creation", Storage="_Enregistrement_Redaction", ThisKey="Id", OtherKey="IdUtilisateurCreation", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Redaction> Enregistrement_Redaction
		{
			get
			{
				return this._Enregistrement_Redaction;
			}
			set
			{
				this._Enregistrement_Redaction.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Redaction_Utilisateur_Redacteur", Storage="_Redaction_Utilisateur_Redacteur", ThisKey="Id", OtherKey="IdUtilisateurRedacteur", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Redaction> Redaction_Utilisateur_Redacteur
		{
			get
			{
				return this._Redaction_Utilisateur_Redacteur;
			}
			set
			{
				this._Redaction_Utilisateur_Redacteur.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Redaction_Utilisateur_Scan", Storage="_Redaction_Utilisateur_Scan", ThisKey="Id", OtherKey="IdUtilisateurScan", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Redaction> Redaction_Utilisateur_Scan
		{
			get
			{
				return this._Redaction_Utilisateur_Scan;
			}
			set
			{
				this._Redaction_Utilisateur_Scan.Assign(value);
			}
		}
		
		/// <summary>
		/// Historique_ChangeLog rows are matched on their IdUtilisateur column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ChangeLog_Utilisateur", Storage="_Historique_ChangeLog", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Historique_ChangeLog> Historique_ChangeLog
		{
			get
			{
				return this._Historique_ChangeLog;
			}
			set
			{
				this._Historique_ChangeLog.Assign(value);
			}
		}
		
		/// <summary>
		/// The FK name here has no underscore before Creation, but the OtherKey is still
		/// IdUtilisateurCreation.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Carton_UtilisateurCreation", Storage="_Lot_Carton", ThisKey="Id", OtherKey="IdUtilisateurCreation", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Carton> Lot_Carton
		{
			get
			{
				return this._Lot_Carton;
			}
			set
			{
				this._Lot_Carton.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_Utilisateur", Storage="_Lot_Gestion", ThisKey="Id", OtherKey="IdUtilisateur", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Gestion> Lot_Gestion
		{
			get
			{
				return this._Lot_Gestion;
			}
			set
			{
				this._Lot_Gestion.Assign(value);
			}
		}
		
		/// <summary>
		/// Lot_Lot is reached through ten user columns: creation, ImportImages, ImportXML, Nommage
		/// and six validation columns (CCRE, COE, CRE, CRED, RED, SCAN).
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_Utilisateur_Creation", Storage="_Lot_Lot", ThisKey="Id", OtherKey="IdUtilisateurCreation", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Lot> Lot_Lot
		{
			get
			{
				return this._Lot_Lot;
			}
			set
			{
				this._Lot_Lot.Assign(value);
			}
		}
		
		/// <summary>
		/// The remaining Lot_Lot sets differ only in Name, Storage and OtherKey. When adding one,
		/// all three must change together, or two properties would end up sharing a field or a
		/// column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_UtilisateurImportImages", Storage="_Lot_UtilisateurImportImages", ThisKey="Id", OtherKey="IdUtilisateurImportImages", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Lot> Lot_UtilisateurImportImages
		{
			get
			{
				return this._Lot_UtilisateurImportImages;
			}
			set
			{
				this._Lot_UtilisateurImportImages.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_UtilisateurImportXML", Storage="_Lot_UtilisateurImportXML", ThisKey="Id", OtherKey="IdUtilisateurImportXML", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Lot> Lot_UtilisateurImportXML
		{
			get
			{
				return this._Lot_UtilisateurImportXML;
			}
			set
			{
				this._Lot_UtilisateurImportXML.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_UtilisateurNommage", Storage="_Lot_UtilisateurNommage", ThisKey="Id", OtherKey="IdUtilisateurNommage", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Lot> Lot_UtilisateurNommage
		{
			get
			{
				return this._Lot_UtilisateurNommage;
			}
			set
			{
				this._Lot_UtilisateurNommage.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_UtilisateurValidationCCRE", Storage="_Lot_UtilisateurValidationCCRE", ThisKey="Id", OtherKey="IdUtilisateurValidationCCRE", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Lot> Lot_UtilisateurValidationCCRE
		{
			get
			{
				return this._Lot_UtilisateurValidationCCRE;
			}
			set
			{
				this._Lot_UtilisateurValidationCCRE.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_UtilisateurValidationCOE", Storage="_Lot_UtilisateurValidationCOE", ThisKey="Id", OtherKey="IdUtilisateurValidationCOE", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Lot> Lot_UtilisateurValidationCOE
		{
			get
			{
				return this._Lot_UtilisateurValidationCOE;
			}
			set
			{
				this._Lot_UtilisateurValidationCOE.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_UtilisateurValidationCRE", Storage="_Lot_UtilisateurValidationCRE", ThisKey="Id", OtherKey="IdUtilisateurValidationCRE", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Lot> Lot_UtilisateurValidationCRE
		{
			get
			{
				return this._Lot_UtilisateurValidationCRE;
			}
			set
			{
				this._Lot_UtilisateurValidationCRE.Assign(value);
			}
		}
		
		/// <summary>
		/// IdUtilisateurValidationCRE and IdUtilisateurValidationCRED are separate columns, each
		/// with its own set. A row counts in both only if both columns hold this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_UtilisateurValidationCRED", Storage="_Lot_UtilisateurValidationCRED", ThisKey="Id", OtherKey="IdUtilisateurValidationCRED", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Lot> Lot_UtilisateurValidationCRED
		{
			get
			{
				return this._Lot_UtilisateurValidationCRED;
			}
			set
			{
				this._Lot_UtilisateurValidationCRED.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_UtilisateurValidationRED", Storage="_Lot_UtilisateurValidationRED", ThisKey="Id", OtherKey="IdUtilisateurValidationRED", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Lot> Lot_UtilisateurValidationRED
		{
			get
			{
				return this._Lot_UtilisateurValidationRED;
			}
			set
			{
				this._Lot_UtilisateurValidationRED.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Lot_UtilisateurValidationSCAN", Storage="_Lot_UtilisateurValidationSCAN", ThisKey="Id", OtherKey="IdUtilisateurValidationSCAN", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Lot> Lot_UtilisateurValidationSCAN
		{
			get
			{
				return this._Lot_UtilisateurValidationSCAN;
			}
			set
			{
				this._Lot_UtilisateurValidationSCAN.Assign(value);
			}
		}
		
		/// <summary>
		/// Lot_Panier has three sets: creation, ValidationCCRE and ValidationEnvois.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Panier_Utilisateur_Creation", Storage="_Lot_Panier", ThisKey="Id", OtherKey="IdUtilisateurCreation", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Panier> Lot_Panier
		{
			get
			{
				return this._Lot_Panier;
			}
			set
			{
				this._Lot_Panier.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Panier_Utilisateur_ValidationCCRE", Storage="_Panier_Utilisateur_ValidationCCRE", ThisKey="Id", OtherKey="IdUtilisateurValidationCCRE", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Panier> Panier_Utilisateur_ValidationCCRE
		{
			get
			{
				return this._Panier_Utilisateur_ValidationCCRE;
			}
			set
			{
				this._Panier_Utilisateur_ValidationCCRE.Assign(value);
			}
		}
		
		/// <summary>
		/// The last child set follows the same rule as the others: rows whose
		/// IdUtilisateurValidationEnvois equals this user's Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Panier_Utilisateur_ValidationEnvois", Storage="_Panier_Utilisateur_ValidationEnvois", ThisKey="Id", OtherKey="IdUtilisateurValidationEnvois", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Panier> Panier_Utilisateur_ValidationEnvois
		{
			get
			{
				return this._Panier_Utilisateur_ValidationEnvois;
			}
			set
			{
				this._Panier_Utilisateur_ValidationEnvois.Assign(value);
			}
		}
	}
}
