/*
 * Maps a user row of the table Systeme.Utilisateur for LINQ to SQL, as one part of a partial
 * entity class that derives from EntityBase and declares the property-change notification
 * interfaces. Public constants give the maximum length and nullability of each text column. The
 * helper methods at the end pass those same constants, the candidate value and a "class.property"
 * label to StringTooLongException.Assert. The private fields hold the scalar column values, single
 * related rows in EntityRef fields, and related rows from other tables in EntitySet collections,
 * with several sets of one table where it relates to users in more than one way.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Systeme.Utilisateur")]
	public partial class Systeme_Utilisateur : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
        #region Constantes

		/// <summary>
		/// Each text column has a pair of constants, a maximum length and a can-be-null flag, which
		/// the matching On...Changing method below passes to the length check. They are public
		/// const, so other assemblies compile the values in; after changing one, rebuild those
		/// assemblies or they keep the old limit.
		/// </summary>
		public const int UserName_DbMaxLength = 128;
		/// <summary>
		/// False here and for every other text column in this block, so each check is told that the
		/// column does not accept null.
		/// </summary>
		public const bool UserName_DbCanBeNull = false;
		/// <summary>
		/// Password allows 512 characters, four times the 128 given to UserName, Nom, Prenom and
		/// Email.
		/// </summary>
		public const int Password_DbMaxLength = 512;
		public const bool Password_DbCanBeNull = false;
		public const int Nom_DbMaxLength = 128;
		public const bool Nom_DbCanBeNull = false;
		public const int Prenom_DbMaxLength = 128;
		public const bool Prenom_DbCanBeNull = false;
		/// <summary>
		/// Email gets the same 128-character limit as the name columns; only its length and
		/// nullability are checked here, not its format.
		/// </summary>
		public const int Email_DbMaxLength = 128;
		public const bool Email_DbCanBeNull = false;

        #endregion

        #region Variables locales

		/// <summary>
		/// Integer key of the user row; the key columns themselves have no length constants, since
		/// only string columns get them.
		/// </summary>
		private int _Id;
		
		/// <summary>
		/// The string backing fields for UserName, Password, Nom, Prenom and Email are the values
		/// whose lengths the On...Changing methods check against the constants above.
		/// </summary>
		private string _UserName;
		
		private string _Password;
		
		private string _Nom;
		
		private string _Prenom;
		
		/// <summary>
		/// Stored as a byte, so the type id can only range from 0 to 255; the related
		/// Systeme_TypeUtilisateur row is held on its own in _Systeme_TypeUtilisateur.
		/// </summary>
		private byte _IdTypeUtilisateur;
		
		/// <summary>
		/// Nullable short, so a user may have no pole id at all; the related Systeme_Pole row is
		/// held on its own in _Systeme_Pole.
		/// </summary>
		private System.Nullable<short> _IdPole;
		
		private string _Email;

		/// <summary>
		/// Each EntitySet field from here down holds a collection of rows of another table related
		/// to this user, while the few EntityRef fields hold one related row each.
		/// </summary>
		private EntitySet<Auteur_Gestion> _Auteur_Gestion;

		private EntitySet<Auteur_GestionLock> _Auteur_GestionLock;

		private EntitySet<Collectivite_Collectivite> _Collectivite_Collectivite;

		/// <summary>
		/// A second collection of the same Collectivite_Collectivite type as the field above and
		/// the one below; the three sets are separate fields and are never merged here.
		/// </summary>
		private EntitySet<Collectivite_Collectivite> _Collectivite_Utilisateur_MiseAJour;

		private EntitySet<Collectivite_Collectivite> _Collectivite_Utilisateur_Rapprochement;

		private EntitySet<Collectivite_Gestion> _Collectivite_Gestion;

		private EntitySet<Collectivite_GestionLock> _Collectivite_GestionLock;

		private EntitySet<Collectivite_Historique> _Collectivite_Historique;

		private EntitySet<Commercialisation_Lien> _Commercialisation_Lien;

		/// <summary>
		/// Second Commercialisation_Lien collection, separate from _Commercialisation_Lien just
		/// above.
		/// </summary>
		private EntitySet<Commercialisation_Lien> _Lien_Utilisateur_MiseAJour;

		private EntitySet<Congres_Congres> _Congres_Congres;

		private EntitySet<Congres_Congres> _Congres_Utilisateur_MiseAJour;

		private EntitySet<Congres_Congres> _Congres_Utilisateur_Rapprochement;

		private EntitySet<Congres_Gestion> _Congres_Gestion;

		private EntitySet<Congres_GestionLock> _Congres_GestionLock;

		private EntitySet<Congres_Historique> _Congres_Historique;

		private EntitySet<Contact_Contact> _Contact_Contact;

		private EntitySet<Contact_Contact> _Contact_Utilisateur_MiseAJour;

		private EntitySet<Contact_Gestion> _Contact_Gestion;

		private EntitySet<Contact_GestionLock> _Contact_GestionLock;

		private EntitySet<Enregistrement_FicheDialogue> _Enregistrement_FicheDialogue;

		private EntitySet<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;

		private EntitySet<Enregistrement_Fiche> _Enregistrement_Fiche;

		/// <summary>
		/// Enregistrement_Fiche has three separate sets here: the general one above, this one and
		/// the ValidationRED one below.
		/// </summary>
		private EntitySet<Enregistrement_Fiche> _Fiche_Utilisateur_MiseAJour;

		private EntitySet<Enregistrement_Fiche> _Fiche_Utilisateur_ValidationRED;

		private EntitySet<Enregistrement_FicheSupprime> _Enregistrement_FicheSupprime;

		private EntitySet<Enregistrement_Gestion> _Enregistrement_Gestion;

		private EntitySet<Enregistrement_GestionLock> _Enregistrement_GestionLock;

		private EntitySet<Enregistrement_Historique> _Enregistrement_Historique;

		private EntitySet<Enregistrement_Redaction> _Enregistrement_Redaction;

		/// <summary>
		/// Enregistrement_Redaction has three separate sets here: the general one, this Redacteur
		/// set and the Scan set below.
		/// </summary>
		private EntitySet<Enregistrement_Redaction> _Redaction_Utilisateur_Redacteur;

		private EntitySet<Enregistrement_Redaction> _Redaction_Utilisateur_Scan;

		private EntitySet<Historique_ChangeLog> _Historique_ChangeLog;

		private EntitySet<Lot_Carton> _Lot_Carton;

		private EntitySet<Lot_Gestion> _Lot_Gestion;

		/// <summary>
		/// First of ten separate Lot_Lot collections, this one and the nine below, one per kind of
		/// import, naming or validation step; a change to one set does not touch the others.
		/// </summary>
		private EntitySet<Lot_Lot> _Lot_Lot;

		private EntitySet<Lot_Lot> _Lot_UtilisateurImportImages;

		private EntitySet<Lot_Lot> _Lot_UtilisateurImportXML;

		private EntitySet<Lot_Lot> _Lot_UtilisateurNommage;

		private EntitySet<Lot_Lot> _Lot_UtilisateurValidationCCRE;

		private EntitySet<Lot_Lot> _Lot_UtilisateurValidationCOE;

		private EntitySet<Lot_Lot> _Lot_UtilisateurValidationCRE;

		private EntitySet<Lot_Lot> _Lot_UtilisateurValidationCRED;

		private EntitySet<Lot_Lot> _Lot_UtilisateurValidationRED;

		private EntitySet<Lot_Lot> _Lot_UtilisateurValidationSCAN;

		private EntitySet<Lot_Panier> _Lot_Panier;

		/// <summary>
		/// Lot_Panier likewise has four separate sets: the general one and the three validation
		/// sets starting here.
		/// </summary>
		private EntitySet<Lot_Panier> _Panier_Utilisateur_ValidationCCRE;

		private EntitySet<Lot_Panier> _Panier_Utilisateur_ValidationEnvois;

		private EntitySet<Lot_Panier> _Panier_Utilisateur_ValidationSCAN;

		private EntitySet<Lot_PanierGestion> _Lot_PanierGestion;

		private EntitySet<Matiere_AutoriteGestion> _Matiere_AutoriteGestion;

		private EntitySet<Matiere_AutoriteGestionLock> _Matiere_AutoriteGestionLock;

		private EntitySet<Matiere_Chronologique> _Matiere_Chronologique;

		private EntitySet<Matiere_Chronologique> _Chronologique_UtilisateurMiseAJour;

		private EntitySet<Matiere_Chronologique> _Chronologique_UtilisateurRapprochement;

		private EntitySet<Matiere_ChronologiqueGestion> _Matiere_ChronologiqueGestion;

		private EntitySet<Matiere_ChronologiqueGestionLock> _Matiere_ChronologiqueGestionLock;

		private EntitySet<Matiere_ChronologiqueHistorique> _Matiere_ChronologiqueHistorique;

		private EntitySet<Matiere_GenreForme> _Matiere_GenreForme;

		private EntitySet<Matiere_GenreForme> _GenreForme_UtilisateurMiseAJour;

		private EntitySet<Matiere_GenreForme> _GenreForme_UtilisateurRapprochement;

		private EntitySet<Matiere_GenreFormeGestion> _Matiere_GenreFormeGestion;

		private EntitySet<Matiere_GenreFormeGestionLock> _Matiere_GenreFormeGestionLock;

		private EntitySet<Matiere_GenreFormeHistorique> _Matiere_GenreFormeHistorique;

		private EntitySet<Matiere_Geographique> _Matiere_Geographique;

		private EntitySet<Matiere_Geographique> _Geographique_UtilisateurMiseAJour;

		private EntitySet<Matiere_Geographique> _Geographique_UtilisateurRapprochement;

		private EntitySet<Matiere_GeographiqueGestion> _Matiere_GeographiqueGestion;

		private EntitySet<Matiere_GeographiqueGestionLock> _Matiere_GeographiqueGestionLock;

		private EntitySet<Matiere_GeographiqueHistorique> _Matiere_GeographiqueHistorique;

		private EntitySet<Matiere_NomCommun> _Matiere_NomCommun;

		private EntitySet<Matiere_NomCommun> _NomCommun_UtilisateurMiseAJour;

		private EntitySet<Matiere_NomCommun> _NomCommun_UtilisateurRapprochement;

		private EntitySet<Matiere_NomCommunGestion> _Matiere_NomCommunGestion;

		private EntitySet<Matiere_NomCommunGestionLock> _Matiere_NomCommunGestionLock;

		private EntitySet<Matiere_NomCommunHistorique> _Matiere_NomCommunHistorique;

		private EntitySet<Matiere_Oeuvre> _Matiere_Oeuvre;

		private EntitySet<Matiere_Oeuvre> _Oeuvre_UtilisateurMiseAJour;

		private EntitySet<Matiere_Oeuvre> _Oeuvre_UtilisateurRapprochement;

		private EntitySet<Matiere_OeuvreGestion> _Matiere_OeuvreGestion;

		private EntitySet<Matiere_OeuvreGestionLock> _Matiere_OeuvreGestionLock;

		private EntitySet<Matiere_OeuvreHistorique> _Matiere_OeuvreHistorique;

		private EntitySet<Matiere_Serie> _Matiere_Serie;

		private EntitySet<Matiere_Serie> _Serie_UtilisateurMiseAJour;

		private EntitySet<Matiere_Serie> _Serie_UtilisateurRapprochement;

		private EntitySet<Matiere_SerieGestion> _Matiere_SerieGestion;

		private EntitySet<Matiere_SerieGestionLock> _Matiere_SerieGestionLock;

		private EntitySet<Matiere_SerieHistorique> _Matiere_SerieHistorique;

		private EntitySet<MigrationData_QuiToIdUtilisateur> _MigrationData_QuiToIdUtilisateur;

		private EntitySet<MoyenDeLiaison_Adresse> _MoyenDeLiaison_Adresse;

		private EntitySet<MoyenDeLiaison_Adresse> _Adresse_Utilisateur_MiseAJour;

		private EntitySet<MoyenDeLiaison_Telecoordonnee> _MoyenDeLiaison_Telecoordonnee;

		private EntitySet<MoyenDeLiaison_Telecoordonnee> _Telecoordonnee_Utilisateur_MiseAJour;

		private EntitySet<Oeuvre_Gestion> _Oeuvre_Gestion;

		private EntitySet<Oeuvre_GestionLock> _Oeuvre_GestionLock;

		private EntitySet<Oeuvre_Historique> _Oeuvre_Historique;

		private EntitySet<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;

		private EntitySet<Oeuvre_Oeuvre> _Oeuvre_Utilisateur_MiseAJour;

		private EntitySet<Personne_Gestion> _Personne_Gestion;

		private EntitySet<Personne_GestionLock> _Personne_GestionLock;

		private EntitySet<Personne_Historique> _Personne_Historique;

		private EntitySet<Personne_Personne> _Personne_Personne;

		private EntitySet<Personne_Personne> _Personne_Utilisateur_MiseAJour;

		private EntitySet<Personne_Personne> _Personne_Utilisateur_Rapprochement;

		private EntitySet<Serie_Gestion> _Serie_Gestion;

		private EntitySet<Serie_GestionLock> _Serie_GestionLock;

		private EntitySet<Serie_Historique> _Serie_Historique;

		private EntitySet<Serie_Serie> _Serie_Serie;

		private EntitySet<Serie_Serie> _Serie_Utilisateur_MiseAJour;

		private EntitySet<Serie_Serie> _Serie_Utilisateur_Rapprochement;

		private EntitySet<Societe_ActeurJuridique> _Societe_ActeurJuridique;

		private EntitySet<Societe_ActeurJuridique> _ActeurJuridique_Utilisateur_MiseAJour;

		private EntitySet<Societe_DepartementCommercial> _Societe_DepartementCommercial;

		private EntitySet<Societe_DepartementCommercial> _DepartementCommercial_Utilisateur_MiseAJour;

		private EntitySet<Societe_DepartementEditorial> _Societe_DepartementEditorial;

		private EntitySet<Societe_DepartementEditorial> _DepartementEditorial_Utilisateur_MiseAJour;

		private EntitySet<Societe_GestionActeurJuridique> _Societe_GestionActeurJuridique;

		private EntitySet<Societe_GestionDepartementCommercial> _Societe_GestionDepartementCommercial;

		private EntitySet<Societe_GestionDepartementEditorial> _Societe_GestionDepartementEditorial;

		private EntitySet<Societe_GestionLockActeurJuridique> _Societe_GestionLockActeurJuridique;

		private EntitySet<Societe_GestionLockDepartementCommercial> _Societe_GestionLockDepartementCommercial;

		private EntitySet<Societe_GestionLockDepartementEditorial> _Societe_GestionLockDepartementEditorial;

		private EntitySet<Societe_GestionLockMarque> _Societe_GestionLockMarque;

		private EntitySet<Societe_GestionMarque> _Societe_GestionMarque;

		private EntitySet<Societe_HistoriqueActeurJuridique> _Societe_HistoriqueActeurJuridique;

		private EntitySet<Societe_HistoriqueMarque> _Societe_HistoriqueMarque;

		private EntitySet<Societe_Marque> _Societe_Marque;

		private EntitySet<Societe_Marque> _Marque_Utilisateur_MiseAJour;

		private EntitySet<Societe_Marque> _Marque_Utilisateur_SuiviPar;

		private EntitySet<SuiviProduction_Parametre_Absent_Raison> _SuiviProduction_Parametre_Absent_Raison;

		private EntitySet<SuiviProduction_Parametre_Jour_Ferie> _SuiviProduction_Parametre_Jour_Ferie;

		private EntitySet<SuiviProduction_Parametre_Jour_Repos_Hebdo> _SuiviProduction_Parametre_Jour_Repos_Hebdo;

		private EntitySet<SuiviProduction_Parametre_Mode> _SuiviProduction_Parametre_Mode;

		/// <summary>
		/// EntityRef, not EntitySet: at most one SuiviProduction_Parametre_Utilisateur row is tied
		/// to the user this way. EntityRef&lt;T&gt; is a struct, so its default holds no entity.
		/// </summary>
		private EntityRef<SuiviProduction_Parametre_Utilisateur> _SuiviProduction_Parametre_Utilisateur;

		/// <summary>
		/// Same entity type as the single reference above, but held as a collection under a
		/// different relation, so the two fields can hold different rows.
		/// </summary>
		private EntitySet<SuiviProduction_Parametre_Utilisateur> _SP_Parametre_Utilisateur_IdUtilisateurModification;

		private EntitySet<SuiviProduction_Parametre_Utilisateur_Mode> _SuiviProduction_Parametre_Utilisateur_Mode;

		private EntitySet<SuiviProduction_Planning_Jour> _SuiviProduction_Planning_Jour;

		private EntitySet<SuiviProduction_Planning_Utilisateur> _SuiviProduction_Planning_Utilisateur;

		private EntitySet<SuiviProduction_Planning_Utilisateur> _SP_Planning_Utilisateur_IdUtilisateurModification;

		/// <summary>
		/// Same element type as _SuiviProduction_Parametre_Utilisateur_Mode above, kept as a
		/// second, separate collection.
		/// </summary>
		private EntitySet<SuiviProduction_Parametre_Utilisateur_Mode> _SP_Utilisateur_Mode_IdUtilisateur;

		private EntitySet<Systeme_ControleAction> _Systeme_ControleAction;

		private EntitySet<Systeme_ControleAction> _ControleAction_UtilisateurResponsable;

		/// <summary>
		/// Single related pole row, paired in meaning with the nullable _IdPole above; with no pole
		/// id this reference can hold no entity.
		/// </summary>
		private EntityRef<Systeme_Pole> _Systeme_Pole;

		/// <summary>
		/// Single related user type row, the counterpart of the byte _IdTypeUtilisateur above.
		/// </summary>
		private EntityRef<Systeme_TypeUtilisateur> _Systeme_TypeUtilisateur;

		private EntitySet<Systeme_UtilisateurProfil> _Systeme_UtilisateurProfil;

		private EntitySet<Systeme_ControleActionHistorique> _Systeme_ControleActionHistorique;

		/// <summary>
		/// Second Systeme_ControleActionHistorique collection, next to the general one above,
		/// mirroring the two Systeme_ControleAction sets.
		/// </summary>
		private EntitySet<Systeme_ControleActionHistorique> _Systeme_FK_ControleActionHistorique_UtilisateurResponsable;

		private EntitySet<Systeme_RequeteSauvee> _Systeme_RequeteSauvee;

		private EntitySet<Systeme_UtilisateurUsage> _Systeme_UtilisateurUsage;

		private EntitySet<TitreForme_Exposition> _TitreForme_Exposition;

		private EntitySet<TitreForme_Exposition> _Exposition_Utilisateur_MiseAJour;

		private EntitySet<TitreForme_GestionExposition> _TitreForme_GestionExposition;

		private EntitySet<TitreForme_GestionLockExposition> _TitreForme_GestionLockExposition;

		private EntitySet<TitreForme_GestionLockTitreForme> _TitreForme_GestionLockTitreForme;

		private EntitySet<TitreForme_GestionTitreForme> _TitreForme_GestionTitreForme;

		private EntitySet<TitreForme_HistoriqueExposition> _TitreForme_HistoriqueExposition;

		private EntitySet<TitreForme_HistoriqueTitreForme> _TitreForme_HistoriqueTitreForme;

		private EntitySet<TitreForme_TitreForme> _TitreForme_TitreForme;

		/// <summary>
		/// Last of the paired TitreForme_TitreForme collections; as with the other pairs, the
		/// general set and this one are separate fields.
		/// </summary>
		private EntitySet<TitreForme_TitreForme> _TitreForme_Utilisateur_MiseAJour;

        #endregion

        #region Exceptions

        /// <summary>
        /// Checks a candidate UserName before it is assigned by passing it, 128, false and the
        /// label "Systeme_Utilisateur.UserName" to StringTooLongException.Assert. The label comes
        /// from typeof(...).Name, which is the bare class name without its namespace, so it stays
        /// correct if the class is moved but changes if the class is renamed.
        /// </summary>
        private void OnUserNameChanging(string value)
        {
            StringTooLongException.Assert(value, UserName_DbMaxLength, UserName_DbCanBeNull, typeof(Systeme_Utilisateur).Name + "." + "UserName");
        }

        /// <summary>
        /// Same check for Password with a limit of 512 and the label
        /// "Systeme_Utilisateur.Password"; only the length of the string given is checked, whatever
        /// form the stored value takes.
        /// </summary>
        private void OnPasswordChanging(string value)
        {
            StringTooLongException.Assert(value, Password_DbMaxLength, Password_DbCanBeNull, typeof(Systeme_Utilisateur).Name + "." + "Password");
        }

        /// <summary>
        /// Same check for Nom: a limit of 128, null not accepted, and the label
        /// "Systeme_Utilisateur.Nom".
        /// </summary>
        private void OnNomChanging(string value)
        {
            StringTooLongException.Assert(value, Nom_DbMaxLength, Nom_DbCanBeNull, typeof(Systeme_Utilisateur).Name + "." + "Nom");
        }

        /// <summary>
        /// Same check for Prenom: a limit of 128, null not accepted, and the label
        /// "Systeme_Utilisateur.Prenom".
        /// </summary>
        private void OnPrenomChanging(string value)
        {
            StringTooLongException.Assert(value, Prenom_DbMaxLength, Prenom_DbCanBeNull, typeof(Systeme_Utilisateur).Name + "." + "Prenom");
        }

        /// <summary>
        /// Same check for Email: a limit of 128, null not accepted, and the label
        /// "Systeme_Utilisateur.Email"; the property part of each label is a literal, so it must be
        /// edited by hand if the property is renamed.
        /// </summary>
        private void OnEmailChanging(string value)
        {
            StringTooLongException.Assert(value, Email_DbMaxLength, Email_DbCanBeNull, typeof(Systeme_Utilisateur).Name + "." + "Email");
        }

        #endregion
	}
}
