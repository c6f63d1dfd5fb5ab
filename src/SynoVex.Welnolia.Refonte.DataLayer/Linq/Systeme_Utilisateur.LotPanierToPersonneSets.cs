#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	using System.ComponentModel;

	public partial class Systeme_Utilisateur : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
    [Association(Name = "FK_Panier_Utilisateur_ValidationSCAN", Storage = "_Panier_Utilisateur_ValidationSCAN", ThisKey = "Id", OtherKey = "IdUtilisateurValidationSCAN", DeleteRule = "NO ACTION")]
		public EntitySet<Lot_Panier> Panier_Utilisateur_ValidationSCAN
		{
			get { return this._Panier_Utilisateur_ValidationSCAN; }
			set { this._Panier_Utilisateur_ValidationSCAN.Assign(value); }
			}

    [Association(Name = "FK_PanierGestion_Utilisateur", Storage = "_Lot_PanierGestion", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Lot_PanierGestion> Lot_PanierGestion
		{
			get { return this._Lot_PanierGestion; }
			set { this._Lot_PanierGestion.Assign(value); }
			}

    [Association(Name = "FK_AutoriteGestion_Utilisateur", Storage = "_Matiere_AutoriteGestion", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_AutoriteGestion> Matiere_AutoriteGestion
		{
			get { return this._Matiere_AutoriteGestion; }
			set { this._Matiere_AutoriteGestion.Assign(value); }
			}

    [Association(Name = "FK_AutoriteGestionLock_Utilisateur", Storage = "_Matiere_AutoriteGestionLock", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_AutoriteGestionLock> Matiere_AutoriteGestionLock
		{
			get { return this._Matiere_AutoriteGestionLock; }
			set { this._Matiere_AutoriteGestionLock.Assign(value); }
			}

    [Association(Name = "FK_Chronologique_UtilisateurCreation", Storage = "_Matiere_Chronologique", ThisKey = "Id", OtherKey = "IdUtilisateurCreation", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_Chronologique> Matiere_Chronologique
		{
			get { return this._Matiere_Chronologique; }
			set { this._Matiere_Chronologique.Assign(value); }
			}

    [Association(Name = "FK_Chronologique_UtilisateurMiseAJour", Storage = "_Chronologique_UtilisateurMiseAJour", ThisKey = "Id", OtherKey = "IdUtilisateurMiseAJour", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_Chronologique> Chronologique_UtilisateurMiseAJour
		{
			get { return this._Chronologique_UtilisateurMiseAJour; }
			set { this._Chronologique_UtilisateurMiseAJour.Assign(value); }
			}

    [Association(Name = "FK_Chronologique_UtilisateurRapprochement", Storage = "_Chronologique_UtilisateurRapprochement", ThisKey = "Id", OtherKey = "IdUtilisateurRapprochement", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_Chronologique> Chronologique_UtilisateurRapprochement
		{
			get { return this._Chronologique_UtilisateurRapprochement; }
			set { this._Chronologique_UtilisateurRapprochement.Assign(value); }
			}

    [Association(Name = "FK_ChronologiqueGestion_Utilisateur", Storage = "_Matiere_ChronologiqueGestion", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_ChronologiqueGestion> Matiere_ChronologiqueGestion
		{
			get { return this._Matiere_ChronologiqueGestion; }
			set { this._Matiere_ChronologiqueGestion.Assign(value); }
			}

    [Association(Name = "FK_ChronologiqueGestionLock_Utilisateur", Storage = "_Matiere_ChronologiqueGestionLock", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_ChronologiqueGestionLock> Matiere_ChronologiqueGestionLock
		{
			get { return this._Matiere_ChronologiqueGestionLock; }
			set { this._Matiere_ChronologiqueGestionLock.Assign(value); }
			}

    [Association(Name = "FK_ChronologiqueHistorique_Utilisateur", Storage = "_Matiere_ChronologiqueHistorique", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_ChronologiqueHistorique> Matiere_ChronologiqueHistorique
		{
			get { return this._Matiere_ChronologiqueHistorique; }
			set { this._Matiere_ChronologiqueHistorique.Assign(value); }
			}

    [Association(Name = "FK_GenreForme_UtilisateurCreation", Storage = "_Matiere_GenreForme", ThisKey = "Id", OtherKey = "IdUtilisateurCreation", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_GenreForme> Matiere_GenreForme
		{
			get { return this._Matiere_GenreForme; }
			set { this._Matiere_GenreForme.Assign(value); }
			}

    [Association(Name = "FK_GenreForme_UtilisateurMiseAJour", Storage = "_GenreForme_UtilisateurMiseAJour", ThisKey = "Id", OtherKey = "IdUtilisateurMiseAJour", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_GenreForme> GenreForme_UtilisateurMiseAJour
		{
			get { return this._GenreForme_UtilisateurMiseAJour; }
			set { this._GenreForme_UtilisateurMiseAJour.Assign(value); }
			}

    [Association(Name = "FK_GenreForme_UtilisateurRapprochement", Storage = "_GenreForme_UtilisateurRapprochement", ThisKey = "Id", OtherKey = "IdUtilisateurRapprochement", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_GenreForme> GenreForme_UtilisateurRapprochement
		{
			get { return this._GenreForme_UtilisateurRapprochement; }
			set { this._GenreForme_UtilisateurRapprochement.Assign(value); }
			}

    [Association(Name = "FK_GenreFormeGestion_Utilisateur", Storage = "_Matiere_GenreFormeGestion", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_GenreFormeGestion> Matiere_GenreFormeGestion
		{
			get { return this._Matiere_GenreFormeGestion; }
			set { this._Matiere_GenreFormeGestion.Assign(value); }
			}

    [Association(Name = "FK_GenreFormeGestionLock_Utilisateur", Storage = "_Matiere_GenreFormeGestionLock", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_GenreFormeGestionLock> Matiere_GenreFormeGestionLock
		{
			get { return this._Matiere_GenreFormeGestionLock; }
			set { this._Matiere_GenreFormeGestionLock.Assign(value); }
			}

    [Association(Name = "FK_GenreFormeHistorique_Utilisateur", Storage = "_Matiere_GenreFormeHistorique", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_GenreFormeHistorique> Matiere_GenreFormeHistorique
		{
			get { return this._Matiere_GenreFormeHistorique; }
			set { this._Matiere_GenreFormeHistorique.Assign(value); }
			}

    [Association(Name = "FK_Geographique_UtilisateurCreation", Storage = "_Matiere_Geographique", ThisKey = "Id", OtherKey = "IdUtilisateurCreation", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_Geographique> Matiere_Geographique
		{
			get { return this._Matiere_Geographique; }
			set { this._Matiere_Geographique.Assign(value); }
			}

    [Association(Name = "FK_Geographique_UtilisateurMiseAJour", Storage = "_Geographique_UtilisateurMiseAJour", ThisKey = "Id", OtherKey = "IdUtilisateurMiseAJour", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_Geographique> Geographique_UtilisateurMiseAJour
		{
			get { return this._Geographique_UtilisateurMiseAJour; }
			set { this._Geographique_UtilisateurMiseAJour.Assign(value); }
			}

    [Association(Name = "FK_Geographique_UtilisateurRapprochement", Storage = "_Geographique_UtilisateurRapprochement", ThisKey = "Id", OtherKey = "IdUtilisateurRapprochement", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_Geographique> Geographique_UtilisateurRapprochement
		{
			get { return this._Geographique_UtilisateurRapprochement; }
			set { this._Geographique_UtilisateurRapprochement.Assign(value); }
			}

    [Association(Name = "FK_GeographiqueGestion_Utilisateur", Storage = "_Matiere_GeographiqueGestion", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_GeographiqueGestion> Matiere_GeographiqueGestion
		{
			get { return this._Matiere_GeographiqueGestion; }
			set { this._Matiere_GeographiqueGestion.Assign(value); }
			}

    [Association(Name = "FK_GeographiqueGestionLock_Utilisateur", Storage = "_Matiere_GeographiqueGestionLock", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_GeographiqueGestionLock> Matiere_GeographiqueGestionLock
		{
			get { return this._Matiere_GeographiqueGestionLock; }
			set { this._Matiere_GeographiqueGestionLock.Assign(value); }
			}

    [Association(Name = "FK_GeographiqueHistorique_Utilisateur", Storage = "_Matiere_GeographiqueHistorique", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_GeographiqueHistorique> Matiere_GeographiqueHistorique
		{
			get { return this._Matiere_GeographiqueHistorique; }
			set { this._Matiere_GeographiqueHistorique.Assign(value); }
			}

    [Association(Name = "FK_NomCommun_UtilisateurCreation", Storage = "_Matiere_NomCommun", ThisKey = "Id", OtherKey = "IdUtilisateurCreation", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_NomCommun> Matiere_NomCommun
		{
			get { return this._Matiere_NomCommun; }
			set { this._Matiere_NomCommun.Assign(value); }
			}

    [Association(Name = "FK_NomCommun_UtilisateurMiseAJour", Storage = "_NomCommun_UtilisateurMiseAJour", ThisKey = "Id", OtherKey = "IdUtilisateurMiseAJour", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_NomCommun> NomCommun_UtilisateurMiseAJour
		{
			get { return this._NomCommun_UtilisateurMiseAJour; }
			set { this._NomCommun_UtilisateurMiseAJour.Assign(value); }
			}

    [Association(Name = "FK_NomCommun_UtilisateurRapprochement", Storage = "_NomCommun_UtilisateurRapprochement", ThisKey = "Id", OtherKey = "IdUtilisateurRapprochement", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_NomCommun> NomCommun_UtilisateurRapprochement
		{
			get { return this._NomCommun_UtilisateurRapprochement; }
			set { this._NomCommun_UtilisateurRapprochement.Assign(value); }
			}

    [Association(Name = "FK_NomCommunGestion_Utilisateur", Storage = "_Matiere_NomCommunGestion", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_NomCommunGestion> Matiere_NomCommunGestion
		{
			get { return this._Matiere_NomCommunGestion; }
			set { this._Matiere_NomCommunGestion.Assign(value); }
			}

    [Association(Name = "FK_NomCommunGestionLock_Utilisateur", Storage = "_Matiere_NomCommunGestionLock", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_NomCommunGestionLock> Matiere_NomCommunGestionLock
		{
			get { return this._Matiere_NomCommunGestionLock; }
			set { this._Matiere_NomCommunGestionLock.Assign(value); }
			}

    [Association(Name = "FK_NomCommunHistorique_Utilisateur", Storage = "_Matiere_NomCommunHistorique", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_NomCommunHistorique> Matiere_NomCommunHistorique
		{
			get { return this._Matiere_NomCommunHistorique; }
			set { this._Matiere_NomCommunHistorique.Assign(value); }
			}

    [Association(Name = "FK_Oeuvre_UtilisateurCreation", Storage = "_Matiere_Oeuvre", ThisKey = "Id", OtherKey = "IdUtilisateurCreation", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_Oeuvre> Matiere_Oeuvre
		{
			get { return this._Matiere_Oeuvre; }
			set { this._Matiere_Oeuvre.Assign(value); }
			}

    [Association(Name = "FK_Oeuvre_UtilisateurMiseAJour", Storage = "_Oeuvre_UtilisateurMiseAJour", ThisKey = "Id", OtherKey = "IdUtilisateurMiseAJour", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_Oeuvre> Oeuvre_UtilisateurMiseAJour
		{
			get { return this._Oeuvre_UtilisateurMiseAJour; }
			set { this._Oeuvre_UtilisateurMiseAJour.Assign(value); }
			}

    [Association(Name = "FK_Oeuvre_UtilisateurRapprochement", Storage = "_Oeuvre_UtilisateurRapprochement", ThisKey = "Id", OtherKey = "IdUtilisateurRapprochement", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_Oeuvre> Oeuvre_UtilisateurRapprochement
		{
			get { return this._Oeuvre_UtilisateurRapprochement; }
			set { this._Oeuvre_UtilisateurRapprochement.Assign(value); }
			}

    [Association(Name = "FK_OeuvreGestion_Utilisateur", Storage = "_Matiere_OeuvreGestion", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_OeuvreGestion> Matiere_OeuvreGestion
		{
			get { return this._Matiere_OeuvreGestion; }
			set { this._Matiere_OeuvreGestion.Assign(value); }
			}

    [Association(Name = "FK_OeuvreGestionLock_Utilisateur", Storage = "_Matiere_OeuvreGestionLock", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_OeuvreGestionLock> Matiere_OeuvreGestionLock
		{
			get { return this._Matiere_OeuvreGestionLock; }
			set { this._Matiere_OeuvreGestionLock.Assign(value); }
			}

    [Association(Name = "FK_OeuvreHistorique_Utilisateur", Storage = "_Matiere_OeuvreHistorique", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_OeuvreHistorique> Matiere_OeuvreHistorique
		{
			get { return this._Matiere_OeuvreHistorique; }
			set { this._Matiere_OeuvreHistorique.Assign(value); }
			}

    [Association(Name = "FK_Serie_UtilisateurCreation", Storage = "_Matiere_Serie", ThisKey = "Id", OtherKey = "IdUtilisateurCreation", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_Serie> Matiere_Serie
		{
			get { return this._Matiere_Serie; }
			set { this._Matiere_Serie.Assign(value); }
			}

    [Association(Name = "FK_Serie_UtilisateurMiseAJour", Storage = "_Serie_UtilisateurMiseAJour", ThisKey = "Id", OtherKey = "IdUtilisateurMiseAJour", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_Serie> Serie_UtilisateurMiseAJour
		{
			get { return this._Serie_UtilisateurMiseAJour; }
			set { this._Serie_UtilisateurMiseAJour.Assign(value); }
			}

    [Association(Name = "FK_Serie_UtilisateurRapprochement", Storage = "_Serie_UtilisateurRapprochement", ThisKey = "Id", OtherKey = "IdUtilisateurRapprochement", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_Serie> Serie_UtilisateurRapprochement
		{
			get { return this._Serie_UtilisateurRapprochement; }
			set { this._Serie_UtilisateurRapprochement.Assign(value); }
			}

    [Association(Name = "FK_SerieGestion_Utilisateur", Storage = "_Matiere_SerieGestion", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_SerieGestion> Matiere_SerieGestion
		{
			get { return this._Matiere_SerieGestion; }
			set { this._Matiere_SerieGestion.Assign(value); }
			}

    [Association(Name = "FK_SerieGestionLock_Utilisateur", Storage = "_Matiere_SerieGestionLock", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_SerieGestionLock> Matiere_SerieGestionLock
		{
			get { return this._Matiere_SerieGestionLock; }
			set { this._Matiere_SerieGestionLock.Assign(value); }
			}

    [Association(Name = "FK_SerieHistorique_Utilisateur", Storage = "_Matiere_SerieHistorique", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Matiere_SerieHistorique> Matiere_SerieHistorique
		{
			get { return this._Matiere_SerieHistorique; }
			set { this._Matiere_SerieHistorique.Assign(value); }
			}

    [Association(Name = "FK_QuiToIdUtilisateur_Utilisateur", Storage = "_MigrationData_QuiToIdUtilisateur", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<MigrationData_QuiToIdUtilisateur> MigrationData_QuiToIdUtilisateur
		{
			get { return this._MigrationData_QuiToIdUtilisateur; }
			set { this._MigrationData_QuiToIdUtilisateur.Assign(value); }
			}

    [Association(Name = "FK_Adresse_Utilisateur_Creation", Storage = "_MoyenDeLiaison_Adresse", ThisKey = "Id", OtherKey = "IdUtilisateurCreation", DeleteRule = "NO ACTION")]
		public EntitySet<MoyenDeLiaison_Adresse> MoyenDeLiaison_Adresse
		{
			get { return this._MoyenDeLiaison_Adresse; }
			set { this._MoyenDeLiaison_Adresse.Assign(value); }
			}

    [Association(Name = "FK_Adresse_Utilisateur_MiseAJour", Storage = "_Adresse_Utilisateur_MiseAJour", ThisKey = "Id", OtherKey = "IdUtilisateurMiseAJour", DeleteRule = "NO ACTION")]
		public EntitySet<MoyenDeLiaison_Adresse> Adresse_Utilisateur_MiseAJour
		{
			get { return this._Adresse_Utilisateur_MiseAJour; }
			set { this._Adresse_Utilisateur_MiseAJour.Assign(value); }
			}

    [Association(Name = "FK_Telecoordonnee_Utilisateur_Creation", Storage = "_MoyenDeLiaison_Telecoordonnee", ThisKey = "Id", OtherKey = "IdUtilisateurCreation", DeleteRule = "NO ACTION")]
		public EntitySet<MoyenDeLiaison_Telecoordonnee> MoyenDeLiaison_Telecoordonnee
		{
			get { return this._MoyenDeLiaison_Telecoordonnee; }
			set { this._MoyenDeLiaison_Telecoordonnee.Assign(value); }
			}

    [Association(Name = "FK_Telecoordonnee_Utilisateur_MiseAJour", Storage = "_Telecoordonnee_Utilisateur_MiseAJour", ThisKey = "Id", OtherKey = "IdUtilisateurMiseAJour", DeleteRule = "NO ACTION")]
		public EntitySet<MoyenDeLiaison_Telecoordonnee> Telecoordonnee_Utilisateur_MiseAJour
		{
			get { return this._Telecoordonnee_Utilisateur_MiseAJour; }
			set { this._Telecoordonnee_Utilisateur_MiseAJour.Assign(value); }
			}

    [Association(Name = "FK_Gestion_Utilisateur", Storage = "_Oeuvre_Gestion", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Oeuvre_Gestion> Oeuvre_Gestion
		{
			get { return this._Oeuvre_Gestion; }
			set { this._Oeuvre_Gestion.Assign(value); }
			}

    [Association(Name = "FK_GestionLock_Utilisateur", Storage = "_Oeuvre_GestionLock", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Oeuvre_GestionLock> Oeuvre_GestionLock
		{
			get { return this._Oeuvre_GestionLock; }
			set { this._Oeuvre_GestionLock.Assign(value); }
			}

    [Association(Name = "FK_Historique_Utilisateur", Storage = "_Oeuvre_Historique", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Oeuvre_Historique> Oeuvre_Historique
		{
			get { return this._Oeuvre_Historique; }
			set { this._Oeuvre_Historique.Assign(value); }
			}

    [Association(Name = "FK_Oeuvre_Utilisateur_Creation", Storage = "_Oeuvre_Oeuvre", ThisKey = "Id", OtherKey = "IdUtilisateurCreation", DeleteRule = "NO ACTION")]
		public EntitySet<Oeuvre_Oeuvre> Oeuvre_Oeuvre
		{
			get { return this._Oeuvre_Oeuvre; }
			set { this._Oeuvre_Oeuvre.Assign(value); }
			}

    [Association(Name = "FK_Oeuvre_Utilisateur_MiseAJour", Storage = "_Oeuvre_Utilisateur_MiseAJour", ThisKey = "Id", OtherKey = "IdUtilisateurMiseAJour", DeleteRule = "NO ACTION")]
		public EntitySet<Oeuvre_Oeuvre> Oeuvre_Utilisateur_MiseAJour
		{
			get { return this._Oeuvre_Utilisateur_MiseAJour; }
			set { this._Oeuvre_Utilisateur_MiseAJour.Assign(value); }
			}

    [Association(Name = "FK_Gestion_Utilisateur", Storage = "_Personne_Gestion", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Personne_Gestion> Personne_Gestion
		{
			get { return this._Personne_Gestion; }
			set { this._Personne_Gestion.Assign(value); }
			}

    [Association(Name = "FK_GestionLock_Utilisateur", Storage = "_Personne_GestionLock", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Personne_GestionLock> Personne_GestionLock
		{
			get { return this._Personne_GestionLock; }
			set { this._Personne_GestionLock.Assign(value); }
			}

    [Association(Name = "FK_Historique_Utilisateur", Storage = "_Personne_Historique", ThisKey = "Id", OtherKey = "IdUtilisateur", DeleteRule = "NO ACTION")]
		public EntitySet<Personne_Historique> Personne_Historique
		{
			get { return this._Personne_Historique; }
			set { this._Personne_Historique.Assign(value); }
			}
	}
}
#pragma warning restore 1591
