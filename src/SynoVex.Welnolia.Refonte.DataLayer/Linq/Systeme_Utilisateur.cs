#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	public partial class Systeme_Utilisateur : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Must stay parameterless, because LINQ to SQL builds entity instances through such a
		/// constructor when it reads rows; adding a required parameter would stop queries from
		/// materializing users. Each statement below writes one instance field and none reads
		/// another, so their relative order carries no meaning. What matters is that all of them
		/// finish before any caller touches a navigation property, and the constructor ensures that
		/// by running first.
		/// </summary>
		public Systeme_Utilisateur()
		{
			// System.Data.Linq.EntitySet<T> takes two delegates: the first runs whenever an entity
			// is added to the set, the second whenever one is removed. Method-group conversion
			// binds both to this instance, so the callbacks act on this particular user. Replacing
			// one of these fields later with a plain new EntitySet<T>() would silently drop the
			// callbacks for that association.
			this._Auteur_Gestion = new EntitySet<Auteur_Gestion>(new Action<Auteur_Gestion>(this.attach_Auteur_Gestion), new Action<Auteur_Gestion>(this.detach_Auteur_Gestion));
			// A freshly built set holds no items and no loading source. For a user read through a
			// DataContext, LINQ to SQL later supplies that source so the contents load on first
			// enumeration; for a user created with new, the set stays empty until items are added
			// by hand.
			this._Auteur_GestionLock = new EntitySet<Auteur_GestionLock>(new Action<Auteur_GestionLock>(this.attach_Auteur_GestionLock), new Action<Auteur_GestionLock>(this.detach_Auteur_GestionLock));
			// These three fields share the element type Collectivite_Collectivite but are distinct
			// sets, each with its own callback pair. One Collectivite_Collectivite object can
			// therefore sit in none, one or several of them, and adding it to one set does not
			// place it in the others.
			this._Collectivite_Collectivite = new EntitySet<Collectivite_Collectivite>(new Action<Collectivite_Collectivite>(this.attach_Collectivite_Collectivite), new Action<Collectivite_Collectivite>(this.detach_Collectivite_Collectivite));
			// Callback names repeat the field name after an attach_ or detach_ prefix:
			// _Collectivite_Utilisateur_MiseAJour uses attach_Collectivite_Utilisateur_MiseAJour
			// and detach_Collectivite_Utilisateur_MiseAJour. When adding a set, both methods must
			// exist with one parameter of the element type, or the Action<T> conversion fails to
			// compile.
			this._Collectivite_Utilisateur_MiseAJour = new EntitySet<Collectivite_Collectivite>(new Action<Collectivite_Collectivite>(this.attach_Collectivite_Utilisateur_MiseAJour), new Action<Collectivite_Collectivite>(this.detach_Collectivite_Utilisateur_MiseAJour));
			this._Collectivite_Utilisateur_Rapprochement = new EntitySet<Collectivite_Collectivite>(new Action<Collectivite_Collectivite>(this.attach_Collectivite_Utilisateur_Rapprochement), new Action<Collectivite_Collectivite>(this.detach_Collectivite_Utilisateur_Rapprochement));
			// Gestion, GestionLock and Historique each have their own element type here, unlike
			// the same-typed group just above. A similar grouping recurs for several later
			// families, though not every family has all three; Contact, for one, has Gestion and
			// GestionLock sets only.
			this._Collectivite_Gestion = new EntitySet<Collectivite_Gestion>(new Action<Collectivite_Gestion>(this.attach_Collectivite_Gestion), new Action<Collectivite_Gestion>(this.detach_Collectivite_Gestion));
			this._Collectivite_GestionLock = new EntitySet<Collectivite_GestionLock>(new Action<Collectivite_GestionLock>(this.attach_Collectivite_GestionLock), new Action<Collectivite_GestionLock>(this.detach_Collectivite_GestionLock));
			this._Collectivite_Historique = new EntitySet<Collectivite_Historique>(new Action<Collectivite_Historique>(this.attach_Collectivite_Historique), new Action<Collectivite_Historique>(this.detach_Collectivite_Historique));
			// _Commercialisation_Lien and _Lien_Utilisateur_MiseAJour both hold
			// Commercialisation_Lien items yet are separate sets, so code that wants every link
			// touching this user must read both.
			this._Commercialisation_Lien = new EntitySet<Commercialisation_Lien>(new Action<Commercialisation_Lien>(this.attach_Commercialisation_Lien), new Action<Commercialisation_Lien>(this.detach_Commercialisation_Lien));
			this._Lien_Utilisateur_MiseAJour = new EntitySet<Commercialisation_Lien>(new Action<Commercialisation_Lien>(this.attach_Lien_Utilisateur_MiseAJour), new Action<Commercialisation_Lien>(this.detach_Lien_Utilisateur_MiseAJour));
			// Congres follows the same pattern as Collectivite: three sets over Congres_Congres,
			// each with its own callbacks, followed by dedicated Gestion, GestionLock and
			// Historique sets.
			this._Congres_Congres = new EntitySet<Congres_Congres>(new Action<Congres_Congres>(this.attach_Congres_Congres), new Action<Congres_Congres>(this.detach_Congres_Congres));
			this._Congres_Utilisateur_MiseAJour = new EntitySet<Congres_Congres>(new Action<Congres_Congres>(this.attach_Congres_Utilisateur_MiseAJour), new Action<Congres_Congres>(this.detach_Congres_Utilisateur_MiseAJour));
			this._Congres_Utilisateur_Rapprochement = new EntitySet<Congres_Congres>(new Action<Congres_Congres>(this.attach_Congres_Utilisateur_Rapprochement), new Action<Congres_Congres>(this.detach_Congres_Utilisateur_Rapprochement));
			this._Congres_Gestion = new EntitySet<Congres_Gestion>(new Action<Congres_Gestion>(this.attach_Congres_Gestion), new Action<Congres_Gestion>(this.detach_Congres_Gestion));
			this._Congres_GestionLock = new EntitySet<Congres_GestionLock>(new Action<Congres_GestionLock>(this.attach_Congres_GestionLock), new Action<Congres_GestionLock>(this.detach_Congres_GestionLock));
			this._Congres_Historique = new EntitySet<Congres_Historique>(new Action<Congres_Historique>(this.attach_Congres_Historique), new Action<Congres_Historique>(this.detach_Congres_Historique));
			// _Contact_Contact and _Contact_Utilisateur_MiseAJour hold the same element type in
			// two independent sets, so an item added to one does not appear in the other.
			this._Contact_Contact = new EntitySet<Contact_Contact>(new Action<Contact_Contact>(this.attach_Contact_Contact), new Action<Contact_Contact>(this.detach_Contact_Contact));
			this._Contact_Utilisateur_MiseAJour = new EntitySet<Contact_Contact>(new Action<Contact_Contact>(this.attach_Contact_Utilisateur_MiseAJour), new Action<Contact_Contact>(this.detach_Contact_Utilisateur_MiseAJour));
			this._Contact_Gestion = new EntitySet<Contact_Gestion>(new Action<Contact_Gestion>(this.attach_Contact_Gestion), new Action<Contact_Gestion>(this.detach_Contact_Gestion));
			this._Contact_GestionLock = new EntitySet<Contact_GestionLock>(new Action<Contact_GestionLock>(this.attach_Contact_GestionLock), new Action<Contact_GestionLock>(this.detach_Contact_GestionLock));
			// Several Enregistrement sets follow, each typed to a different Enregistrement_
			// entity; only the Fiche and Redaction types appear in more than one set.
			this._Enregistrement_FicheDialogue = new EntitySet<Enregistrement_FicheDialogue>(new Action<Enregistrement_FicheDialogue>(this.attach_Enregistrement_FicheDialogue), new Action<Enregistrement_FicheDialogue>(this.detach_Enregistrement_FicheDialogue));
			this._Enregistrement_Enregistrement = new EntitySet<Enregistrement_Enregistrement>(new Action<Enregistrement_Enregistrement>(this.attach_Enregistrement_Enregistrement), new Action<Enregistrement_Enregistrement>(this.detach_Enregistrement_Enregistrement));
			// _Enregistrement_Fiche, _Fiche_Utilisateur_MiseAJour and
			// _Fiche_Utilisateur_ValidationRED all hold Enregistrement_Fiche. The field prefix
			// changes from Enregistrement_ to Fiche_ inside the group, so search for the element
			// type rather than the prefix to find every set of one kind.
			this._Enregistrement_Fiche = new EntitySet<Enregistrement_Fiche>(new Action<Enregistrement_Fiche>(this.attach_Enregistrement_Fiche), new Action<Enregistrement_Fiche>(this.detach_Enregistrement_Fiche));
			this._Fiche_Utilisateur_MiseAJour = new EntitySet<Enregistrement_Fiche>(new Action<Enregistrement_Fiche>(this.attach_Fiche_Utilisateur_MiseAJour), new Action<Enregistrement_Fiche>(this.detach_Fiche_Utilisateur_MiseAJour));
			this._Fiche_Utilisateur_ValidationRED = new EntitySet<Enregistrement_Fiche>(new Action<Enregistrement_Fiche>(this.attach_Fiche_Utilisateur_ValidationRED), new Action<Enregistrement_Fiche>(this.detach_Fiche_Utilisateur_ValidationRED));
			// _Enregistrement_FicheSupprime has its own element type, distinct from
			// Enregistrement_Fiche, so it is not part of the Fiche group above.
			this._Enregistrement_FicheSupprime = new EntitySet<Enregistrement_FicheSupprime>(new Action<Enregistrement_FicheSupprime>(this.attach_Enregistrement_FicheSupprime), new Action<Enregistrement_FicheSupprime>(this.detach_Enregistrement_FicheSupprime));
			this._Enregistrement_Gestion = new EntitySet<Enregistrement_Gestion>(new Action<Enregistrement_Gestion>(this.attach_Enregistrement_Gestion), new Action<Enregistrement_Gestion>(this.detach_Enregistrement_Gestion));
			this._Enregistrement_GestionLock = new EntitySet<Enregistrement_GestionLock>(new Action<Enregistrement_GestionLock>(this.attach_Enregistrement_GestionLock), new Action<Enregistrement_GestionLock>(this.detach_Enregistrement_GestionLock));
			this._Enregistrement_Historique = new EntitySet<Enregistrement_Historique>(new Action<Enregistrement_Historique>(this.attach_Enregistrement_Historique), new Action<Enregistrement_Historique>(this.detach_Enregistrement_Historique));
			// Enregistrement_Redaction appears in three sets: _Enregistrement_Redaction,
			// _Redaction_Utilisateur_Redacteur and _Redaction_Utilisateur_Scan, each with its own
			// attach/detach pair.
			this._Enregistrement_Redaction = new EntitySet<Enregistrement_Redaction>(new Action<Enregistrement_Redaction>(this.attach_Enregistrement_Redaction), new Action<Enregistrement_Redaction>(this.detach_Enregistrement_Redaction));
			this._Redaction_Utilisateur_Redacteur = new EntitySet<Enregistrement_Redaction>(new Action<Enregistrement_Redaction>(this.attach_Redaction_Utilisateur_Redacteur), new Action<Enregistrement_Redaction>(this.detach_Redaction_Utilisateur_Redacteur));
			this._Redaction_Utilisateur_Scan = new EntitySet<Enregistrement_Redaction>(new Action<Enregistrement_Redaction>(this.attach_Redaction_Utilisateur_Scan), new Action<Enregistrement_Redaction>(this.detach_Redaction_Utilisateur_Scan));
			// _Historique_ChangeLog stands alone: it is the only set here over
			// Historique_ChangeLog, and it uses the same callback wiring as every other set.
			this._Historique_ChangeLog = new EntitySet<Historique_ChangeLog>(new Action<Historique_ChangeLog>(this.attach_Historique_ChangeLog), new Action<Historique_ChangeLog>(this.detach_Historique_ChangeLog));
			this._Lot_Carton = new EntitySet<Lot_Carton>(new Action<Lot_Carton>(this.attach_Lot_Carton), new Action<Lot_Carton>(this.detach_Lot_Carton));
			this._Lot_Gestion = new EntitySet<Lot_Gestion>(new Action<Lot_Gestion>(this.attach_Lot_Gestion), new Action<Lot_Gestion>(this.detach_Lot_Gestion));
			// Lot_Lot is the largest same-typed group, ten sets from here through
			// _Lot_UtilisateurValidationSCAN. Names such as ValidationCRE and ValidationCRED
			// differ by a single letter; pasting the wrong method into a line still compiles, yet
			// it would route one set's add and remove events to another association's handlers.
			this._Lot_Lot = new EntitySet<Lot_Lot>(new Action<Lot_Lot>(this.attach_Lot_Lot), new Action<Lot_Lot>(this.detach_Lot_Lot));
			this._Lot_UtilisateurImportImages = new EntitySet<Lot_Lot>(new Action<Lot_Lot>(this.attach_Lot_UtilisateurImportImages), new Action<Lot_Lot>(this.detach_Lot_UtilisateurImportImages));
			this._Lot_UtilisateurImportXML = new EntitySet<Lot_Lot>(new Action<Lot_Lot>(this.attach_Lot_UtilisateurImportXML), new Action<Lot_Lot>(this.detach_Lot_UtilisateurImportXML));
			this._Lot_UtilisateurNommage = new EntitySet<Lot_Lot>(new Action<Lot_Lot>(this.attach_Lot_UtilisateurNommage), new Action<Lot_Lot>(this.detach_Lot_UtilisateurNommage));
			this._Lot_UtilisateurValidationCCRE = new EntitySet<Lot_Lot>(new Action<Lot_Lot>(this.attach_Lot_UtilisateurValidationCCRE), new Action<Lot_Lot>(this.detach_Lot_UtilisateurValidationCCRE));
			this._Lot_UtilisateurValidationCOE = new EntitySet<Lot_Lot>(new Action<Lot_Lot>(this.attach_Lot_UtilisateurValidationCOE), new Action<Lot_Lot>(this.detach_Lot_UtilisateurValidationCOE));
			this._Lot_UtilisateurValidationCRE = new EntitySet<Lot_Lot>(new Action<Lot_Lot>(this.attach_Lot_UtilisateurValidationCRE), new Action<Lot_Lot>(this.detach_Lot_UtilisateurValidationCRE));
			this._Lot_UtilisateurValidationCRED = new EntitySet<Lot_Lot>(new Action<Lot_Lot>(this.attach_Lot_UtilisateurValidationCRED), new Action<Lot_Lot>(this.detach_Lot_UtilisateurValidationCRED));
			this._Lot_UtilisateurValidationRED = new EntitySet<Lot_Lot>(new Action<Lot_Lot>(this.attach_Lot_UtilisateurValidationRED), new Action<Lot_Lot>(this.detach_Lot_UtilisateurValidationRED));
			this._Lot_UtilisateurValidationSCAN = new EntitySet<Lot_Lot>(new Action<Lot_Lot>(this.attach_Lot_UtilisateurValidationSCAN), new Action<Lot_Lot>(this.detach_Lot_UtilisateurValidationSCAN));
			// Lot_Panier backs four sets: _Lot_Panier and the three
			// _Panier_Utilisateur_Validation* fields that follow. Each set keeps its own
			// membership.
			this._Lot_Panier = new EntitySet<Lot_Panier>(new Action<Lot_Panier>(this.attach_Lot_Panier), new Action<Lot_Panier>(this.detach_Lot_Panier));
			this._Panier_Utilisateur_ValidationCCRE = new EntitySet<Lot_Panier>(new Action<Lot_Panier>(this.attach_Panier_Utilisateur_ValidationCCRE), new Action<Lot_Panier>(this.detach_Panier_Utilisateur_ValidationCCRE));
			this._Panier_Utilisateur_ValidationEnvois = new EntitySet<Lot_Panier>(new Action<Lot_Panier>(this.attach_Panier_Utilisateur_ValidationEnvois), new Action<Lot_Panier>(this.detach_Panier_Utilisateur_ValidationEnvois));
			this._Panier_Utilisateur_ValidationSCAN = new EntitySet<Lot_Panier>(new Action<Lot_Panier>(this.attach_Panier_Utilisateur_ValidationSCAN), new Action<Lot_Panier>(this.detach_Panier_Utilisateur_ValidationSCAN));
			// _Lot_PanierGestion has its own element type and so forms no group with the
			// Lot_Panier sets above.
			this._Lot_PanierGestion = new EntitySet<Lot_PanierGestion>(new Action<Lot_PanierGestion>(this.attach_Lot_PanierGestion), new Action<Lot_PanierGestion>(this.detach_Lot_PanierGestion));
			// The Matiere_Autorite family has only Gestion and GestionLock sets, with no
			// Historique set and no same-typed group of its own.
			this._Matiere_AutoriteGestion = new EntitySet<Matiere_AutoriteGestion>(new Action<Matiere_AutoriteGestion>(this.attach_Matiere_AutoriteGestion), new Action<Matiere_AutoriteGestion>(this.detach_Matiere_AutoriteGestion));
			this._Matiere_AutoriteGestionLock = new EntitySet<Matiere_AutoriteGestionLock>(new Action<Matiere_AutoriteGestionLock>(this.attach_Matiere_AutoriteGestionLock), new Action<Matiere_AutoriteGestionLock>(this.detach_Matiere_AutoriteGestionLock));
			// The Matiere subject families from here on each combine three sets over the main type
			// with Gestion, GestionLock and Historique sets. Names are not uniform: this family
			// writes _Chronologique_UtilisateurMiseAJour with no underscore before MiseAJour,
			// while Collectivite writes _Collectivite_Utilisateur_MiseAJour, so copy each name
			// exactly.
			this._Matiere_Chronologique = new EntitySet<Matiere_Chronologique>(new Action<Matiere_Chronologique>(this.attach_Matiere_Chronologique), new Action<Matiere_Chronologique>(this.detach_Matiere_Chronologique));
			this._Chronologique_UtilisateurMiseAJour = new EntitySet<Matiere_Chronologique>(new Action<Matiere_Chronologique>(this.attach_Chronologique_UtilisateurMiseAJour), new Action<Matiere_Chronologique>(this.detach_Chronologique_UtilisateurMiseAJour));
			this._Chronologique_UtilisateurRapprochement = new EntitySet<Matiere_Chronologique>(new Action<Matiere_Chronologique>(this.attach_Chronologique_UtilisateurRapprochement), new Action<Matiere_Chronologique>(this.detach_Chronologique_UtilisateurRapprochement));
			this._Matiere_ChronologiqueGestion = new EntitySet<Matiere_ChronologiqueGestion>(new Action<Matiere_ChronologiqueGestion>(this.attach_Matiere_ChronologiqueGestion), new Action<Matiere_ChronologiqueGestion>(this.detach_Matiere_ChronologiqueGestion));
			this._Matiere_ChronologiqueGestionLock = new EntitySet<Matiere_ChronologiqueGestionLock>(new Action<Matiere_ChronologiqueGestionLock>(this.attach_Matiere_ChronologiqueGestionLock), new Action<Matiere_ChronologiqueGestionLock>(this.detach_Matiere_ChronologiqueGestionLock));
			this._Matiere_ChronologiqueHistorique = new EntitySet<Matiere_ChronologiqueHistorique>(new Action<Matiere_ChronologiqueHistorique>(this.attach_Matiere_ChronologiqueHistorique), new Action<Matiere_ChronologiqueHistorique>(this.detach_Matiere_ChronologiqueHistorique));
			// Matiere_GenreForme repeats the Chronologique layout: the plain set, then
			// UtilisateurMiseAJour and UtilisateurRapprochement over the same type, then separate
			// Gestion, GestionLock and Historique sets.
			this._Matiere_GenreForme = new EntitySet<Matiere_GenreForme>(new Action<Matiere_GenreForme>(this.attach_Matiere_GenreForme), new Action<Matiere_GenreForme>(this.detach_Matiere_GenreForme));
			this._GenreForme_UtilisateurMiseAJour = new EntitySet<Matiere_GenreForme>(new Action<Matiere_GenreForme>(this.attach_GenreForme_UtilisateurMiseAJour), new Action<Matiere_GenreForme>(this.detach_GenreForme_UtilisateurMiseAJour));
			this._GenreForme_UtilisateurRapprochement = new EntitySet<Matiere_GenreForme>(new Action<Matiere_GenreForme>(this.attach_GenreForme_UtilisateurRapprochement), new Action<Matiere_GenreForme>(this.detach_GenreForme_UtilisateurRapprochement));
			this._Matiere_GenreFormeGestion = new EntitySet<Matiere_GenreFormeGestion>(new Action<Matiere_GenreFormeGestion>(this.attach_Matiere_GenreFormeGestion), new Action<Matiere_GenreFormeGestion>(this.detach_Matiere_GenreFormeGestion));
			this._Matiere_GenreFormeGestionLock = new EntitySet<Matiere_GenreFormeGestionLock>(new Action<Matiere_GenreFormeGestionLock>(this.attach_Matiere_GenreFormeGestionLock), new Action<Matiere_GenreFormeGestionLock>(this.detach_Matiere_GenreFormeGestionLock));
			this._Matiere_GenreFormeHistorique = new EntitySet<Matiere_GenreFormeHistorique>(new Action<Matiere_GenreFormeHistorique>(this.attach_Matiere_GenreFormeHistorique), new Action<Matiere_GenreFormeHistorique>(this.detach_Matiere_GenreFormeHistorique));
			// Matiere_Geographique uses the same six-field layout as the two Matiere families
			// before it.
			this._Matiere_Geographique = new EntitySet<Matiere_Geographique>(new Action<Matiere_Geographique>(this.attach_Matiere_Geographique), new Action<Matiere_Geographique>(this.detach_Matiere_Geographique));
			this._Geographique_UtilisateurMiseAJour = new EntitySet<Matiere_Geographique>(new Action<Matiere_Geographique>(this.attach_Geographique_UtilisateurMiseAJour), new Action<Matiere_Geographique>(this.detach_Geographique_UtilisateurMiseAJour));
			this._Geographique_UtilisateurRapprochement = new EntitySet<Matiere_Geographique>(new Action<Matiere_Geographique>(this.attach_Geographique_UtilisateurRapprochement), new Action<Matiere_Geographique>(this.detach_Geographique_UtilisateurRapprochement));
			this._Matiere_GeographiqueGestion = new EntitySet<Matiere_GeographiqueGestion>(new Action<Matiere_GeographiqueGestion>(this.attach_Matiere_GeographiqueGestion), new Action<Matiere_GeographiqueGestion>(this.detach_Matiere_GeographiqueGestion));
			this._Matiere_GeographiqueGestionLock = new EntitySet<Matiere_GeographiqueGestionLock>(new Action<Matiere_GeographiqueGestionLock>(this.attach_Matiere_GeographiqueGestionLock), new Action<Matiere_GeographiqueGestionLock>(this.detach_Matiere_GeographiqueGestionLock));
			this._Matiere_GeographiqueHistorique = new EntitySet<Matiere_GeographiqueHistorique>(new Action<Matiere_GeographiqueHistorique>(this.attach_Matiere_GeographiqueHistorique), new Action<Matiere_GeographiqueHistorique>(this.detach_Matiere_GeographiqueHistorique));
			// Matiere_NomCommun uses that six-field layout as well, with callbacks named after
			// each field.
			this._Matiere_NomCommun = new EntitySet<Matiere_NomCommun>(new Action<Matiere_NomCommun>(this.attach_Matiere_NomCommun), new Action<Matiere_NomCommun>(this.detach_Matiere_NomCommun));
			this._NomCommun_UtilisateurMiseAJour = new EntitySet<Matiere_NomCommun>(new Action<Matiere_NomCommun>(this.attach_NomCommun_UtilisateurMiseAJour), new Action<Matiere_NomCommun>(this.detach_NomCommun_UtilisateurMiseAJour));
			this._NomCommun_UtilisateurRapprochement = new EntitySet<Matiere_NomCommun>(new Action<Matiere_NomCommun>(this.attach_NomCommun_UtilisateurRapprochement), new Action<Matiere_NomCommun>(this.detach_NomCommun_UtilisateurRapprochement));
			this._Matiere_NomCommunGestion = new EntitySet<Matiere_NomCommunGestion>(new Action<Matiere_NomCommunGestion>(this.attach_Matiere_NomCommunGestion), new Action<Matiere_NomCommunGestion>(this.detach_Matiere_NomCommunGestion));
			this._Matiere_NomCommunGestionLock = new EntitySet<Matiere_NomCommunGestionLock>(new Action<Matiere_NomCommunGestionLock>(this.attach_Matiere_NomCommunGestionLock), new Action<Matiere_NomCommunGestionLock>(this.detach_Matiere_NomCommunGestionLock));
			this._Matiere_NomCommunHistorique = new EntitySet<Matiere_NomCommunHistorique>(new Action<Matiere_NomCommunHistorique>(this.attach_Matiere_NomCommunHistorique), new Action<Matiere_NomCommunHistorique>(this.detach_Matiere_NomCommunHistorique));
			// Matiere_Oeuvre is typed distinctly from the Oeuvre_Oeuvre entity further down; these
			// six fields and the Oeuvre_ fields below refer to different entity types even though
			// both names mention Oeuvre.
			this._Matiere_Oeuvre = new EntitySet<Matiere_Oeuvre>(new Action<Matiere_Oeuvre>(this.attach_Matiere_Oeuvre), new Action<Matiere_Oeuvre>(this.detach_Matiere_Oeuvre));
			this._Oeuvre_UtilisateurMiseAJour = new EntitySet<Matiere_Oeuvre>(new Action<Matiere_Oeuvre>(this.attach_Oeuvre_UtilisateurMiseAJour), new Action<Matiere_Oeuvre>(this.detach_Oeuvre_UtilisateurMiseAJour));
			this._Oeuvre_UtilisateurRapprochement = new EntitySet<Matiere_Oeuvre>(new Action<Matiere_Oeuvre>(this.attach_Oeuvre_UtilisateurRapprochement), new Action<Matiere_Oeuvre>(this.detach_Oeuvre_UtilisateurRapprochement));
			this._Matiere_OeuvreGestion = new EntitySet<Matiere_OeuvreGestion>(new Action<Matiere_OeuvreGestion>(this.attach_Matiere_OeuvreGestion), new Action<Matiere_OeuvreGestion>(this.detach_Matiere_OeuvreGestion));
			this._Matiere_OeuvreGestionLock = new EntitySet<Matiere_OeuvreGestionLock>(new Action<Matiere_OeuvreGestionLock>(this.attach_Matiere_OeuvreGestionLock), new Action<Matiere_OeuvreGestionLock>(this.detach_Matiere_OeuvreGestionLock));
			this._Matiere_OeuvreHistorique = new EntitySet<Matiere_OeuvreHistorique>(new Action<Matiere_OeuvreHistorique>(this.attach_Matiere_OeuvreHistorique), new Action<Matiere_OeuvreHistorique>(this.detach_Matiere_OeuvreHistorique));
			// Matiere_Serie follows the same pattern and is likewise distinct from the Serie_Serie
			// sets further down.
			this._Matiere_Serie = new EntitySet<Matiere_Serie>(new Action<Matiere_Serie>(this.attach_Matiere_Serie), new Action<Matiere_Serie>(this.detach_Matiere_Serie));
			this._Serie_UtilisateurMiseAJour = new EntitySet<Matiere_Serie>(new Action<Matiere_Serie>(this.attach_Serie_UtilisateurMiseAJour), new Action<Matiere_Serie>(this.detach_Serie_UtilisateurMiseAJour));
			this._Serie_UtilisateurRapprochement = new EntitySet<Matiere_Serie>(new Action<Matiere_Serie>(this.attach_Serie_UtilisateurRapprochement), new Action<Matiere_Serie>(this.detach_Serie_UtilisateurRapprochement));
			this._Matiere_SerieGestion = new EntitySet<Matiere_SerieGestion>(new Action<Matiere_SerieGestion>(this.attach_Matiere_SerieGestion), new Action<Matiere_SerieGestion>(this.detach_Matiere_SerieGestion));
			this._Matiere_SerieGestionLock = new EntitySet<Matiere_SerieGestionLock>(new Action<Matiere_SerieGestionLock>(this.attach_Matiere_SerieGestionLock), new Action<Matiere_SerieGestionLock>(this.detach_Matiere_SerieGestionLock));
			this._Matiere_SerieHistorique = new EntitySet<Matiere_SerieHistorique>(new Action<Matiere_SerieHistorique>(this.attach_Matiere_SerieHistorique), new Action<Matiere_SerieHistorique>(this.detach_Matiere_SerieHistorique));
			// _MigrationData_QuiToIdUtilisateur is the only set over
			// MigrationData_QuiToIdUtilisateur and follows the standard add/remove wiring.
			this._MigrationData_QuiToIdUtilisateur = new EntitySet<MigrationData_QuiToIdUtilisateur>(new Action<MigrationData_QuiToIdUtilisateur>(this.attach_MigrationData_QuiToIdUtilisateur), new Action<MigrationData_QuiToIdUtilisateur>(this.detach_MigrationData_QuiToIdUtilisateur));
			// Each MoyenDeLiaison type backs two sets, the plain one and a *_Utilisateur_MiseAJour
			// one, so Adresse and Telecoordonnee each contribute a pair of independent
			// collections.
			this._MoyenDeLiaison_Adresse = new EntitySet<MoyenDeLiaison_Adresse>(new Action<MoyenDeLiaison_Adresse>(this.attach_MoyenDeLiaison_Adresse), new Action<MoyenDeLiaison_Adresse>(this.detach_MoyenDeLiaison_Adresse));
			this._Adresse_Utilisateur_MiseAJour = new EntitySet<MoyenDeLiaison_Adresse>(new Action<MoyenDeLiaison_Adresse>(this.attach_Adresse_Utilisateur_MiseAJour), new Action<MoyenDeLiaison_Adresse>(this.detach_Adresse_Utilisateur_MiseAJour));
			this._MoyenDeLiaison_Telecoordonnee = new EntitySet<MoyenDeLiaison_Telecoordonnee>(new Action<MoyenDeLiaison_Telecoordonnee>(this.attach_MoyenDeLiaison_Telecoordonnee), new Action<MoyenDeLiaison_Telecoordonnee>(this.detach_MoyenDeLiaison_Telecoordonnee));
			this._Telecoordonnee_Utilisateur_MiseAJour = new EntitySet<MoyenDeLiaison_Telecoordonnee>(new Action<MoyenDeLiaison_Telecoordonnee>(this.attach_Telecoordonnee_Utilisateur_MiseAJour), new Action<MoyenDeLiaison_Telecoordonnee>(this.detach_Telecoordonnee_Utilisateur_MiseAJour));
			// The Oeuvre family puts Gestion, GestionLock and Historique before the Oeuvre_Oeuvre
			// sets, while Personne and Serie below follow that same order.
			this._Oeuvre_Gestion = new EntitySet<Oeuvre_Gestion>(new Action<Oeuvre_Gestion>(this.attach_Oeuvre_Gestion), new Action<Oeuvre_Gestion>(this.detach_Oeuvre_Gestion));
			this._Oeuvre_GestionLock = new EntitySet<Oeuvre_GestionLock>(new Action<Oeuvre_GestionLock>(this.attach_Oeuvre_GestionLock), new Action<Oeuvre_GestionLock>(this.detach_Oeuvre_GestionLock));
			this._Oeuvre_Historique = new EntitySet<Oeuvre_Historique>(new Action<Oeuvre_Historique>(this.attach_Oeuvre_Historique), new Action<Oeuvre_Historique>(this.detach_Oeuvre_Historique));
			this._Oeuvre_Oeuvre = new EntitySet<Oeuvre_Oeuvre>(new Action<Oeuvre_Oeuvre>(this.attach_Oeuvre_Oeuvre), new Action<Oeuvre_Oeuvre>(this.detach_Oeuvre_Oeuvre));
			this._Oeuvre_Utilisateur_MiseAJour = new EntitySet<Oeuvre_Oeuvre>(new Action<Oeuvre_Oeuvre>(this.attach_Oeuvre_Utilisateur_MiseAJour), new Action<Oeuvre_Oeuvre>(this.detach_Oeuvre_Utilisateur_MiseAJour));
			this._Personne_Gestion = new EntitySet<Personne_Gestion>(new Action<Personne_Gestion>(this.attach_Personne_Gestion), new Action<Personne_Gestion>(this.detach_Personne_Gestion));
			this._Personne_GestionLock = new EntitySet<Personne_GestionLock>(new Action<Personne_GestionLock>(this.attach_Personne_GestionLock), new Action<Personne_GestionLock>(this.detach_Personne_GestionLock));
			this._Personne_Historique = new EntitySet<Personne_Historique>(new Action<Personne_Historique>(this.attach_Personne_Historique), new Action<Personne_Historique>(this.detach_Personne_Historique));
			// Personne_Personne backs three sets, including _Personne_Utilisateur_Rapprochement,
			// matching the three-set shape used for Collectivite and Congres.
			this._Personne_Personne = new EntitySet<Personne_Personne>(new Action<Personne_Personne>(this.attach_Personne_Personne), new Action<Personne_Personne>(this.detach_Personne_Personne));
			this._Personne_Utilisateur_MiseAJour = new EntitySet<Personne_Personne>(new Action<Personne_Personne>(this.attach_Personne_Utilisateur_MiseAJour), new Action<Personne_Personne>(this.detach_Personne_Utilisateur_MiseAJour));
			this._Personne_Utilisateur_Rapprochement = new EntitySet<Personne_Personne>(new Action<Personne_Personne>(this.attach_Personne_Utilisateur_Rapprochement), new Action<Personne_Personne>(this.detach_Personne_Utilisateur_Rapprochement));
			this._Serie_Gestion = new EntitySet<Serie_Gestion>(new Action<Serie_Gestion>(this.attach_Serie_Gestion), new Action<Serie_Gestion>(this.detach_Serie_Gestion));
			this._Serie_GestionLock = new EntitySet<Serie_GestionLock>(new Action<Serie_GestionLock>(this.attach_Serie_GestionLock), new Action<Serie_GestionLock>(this.detach_Serie_GestionLock));
			this._Serie_Historique = new EntitySet<Serie_Historique>(new Action<Serie_Historique>(this.attach_Serie_Historique), new Action<Serie_Historique>(this.detach_Serie_Historique));
			// Serie_Serie backs three sets, just as Personne_Personne does above.
			this._Serie_Serie = new EntitySet<Serie_Serie>(new Action<Serie_Serie>(this.attach_Serie_Serie), new Action<Serie_Serie>(this.detach_Serie_Serie));
			this._Serie_Utilisateur_MiseAJour = new EntitySet<Serie_Serie>(new Action<Serie_Serie>(this.attach_Serie_Utilisateur_MiseAJour), new Action<Serie_Serie>(this.detach_Serie_Utilisateur_MiseAJour));
			this._Serie_Utilisateur_Rapprochement = new EntitySet<Serie_Serie>(new Action<Serie_Serie>(this.attach_Serie_Utilisateur_Rapprochement), new Action<Serie_Serie>(this.detach_Serie_Utilisateur_Rapprochement));
			// In the Societe family, each main type (ActeurJuridique, DepartementCommercial,
			// DepartementEditorial, Marque) gets a plain set and a *_Utilisateur_MiseAJour set.
			// The Gestion, GestionLock and Historique sets are named Societe_Gestion<Type> rather
			// than <Type>_Gestion, and no Historique set appears for either Departement type.
			this._Societe_ActeurJuridique = new EntitySet<Societe_ActeurJuridique>(new Action<Societe_ActeurJuridique>(this.attach_Societe_ActeurJuridique), new Action<Societe_ActeurJuridique>(this.detach_Societe_ActeurJuridique));
			this._ActeurJuridique_Utilisateur_MiseAJour = new EntitySet<Societe_ActeurJuridique>(new Action<Societe_ActeurJuridique>(this.attach_ActeurJuridique_Utilisateur_MiseAJour), new Action<Societe_ActeurJuridique>(this.detach_ActeurJuridique_Utilisateur_MiseAJour));
			this._Societe_DepartementCommercial = new EntitySet<Societe_DepartementCommercial>(new Action<Societe_DepartementCommercial>(this.attach_Societe_DepartementCommercial), new Action<Societe_DepartementCommercial>(this.detach_Societe_DepartementCommercial));
			this._DepartementCommercial_Utilisateur_MiseAJour = new EntitySet<Societe_DepartementCommercial>(new Action<Societe_DepartementCommercial>(this.attach_DepartementCommercial_Utilisateur_MiseAJour), new Action<Societe_DepartementCommercial>(this.detach_DepartementCommercial_Utilisateur_MiseAJour));
			this._Societe_DepartementEditorial = new EntitySet<Societe_DepartementEditorial>(new Action<Societe_DepartementEditorial>(this.attach_Societe_DepartementEditorial), new Action<Societe_DepartementEditorial>(this.detach_Societe_DepartementEditorial));
			this._DepartementEditorial_Utilisateur_MiseAJour = new EntitySet<Societe_DepartementEditorial>(new Action<Societe_DepartementEditorial>(this.attach_DepartementEditorial_Utilisateur_MiseAJour), new Action<Societe_DepartementEditorial>(this.detach_DepartementEditorial_Utilisateur_MiseAJour));
			this._Societe_GestionActeurJuridique = new EntitySet<Societe_GestionActeurJuridique>(new Action<Societe_GestionActeurJuridique>(this.attach_Societe_GestionActeurJuridique), new Action<Societe_GestionActeurJuridique>(this.detach_Societe_GestionActeurJuridique));
			this._Societe_GestionDepartementCommercial = new EntitySet<Societe_GestionDepartementCommercial>(new Action<Societe_GestionDepartementCommercial>(this.attach_Societe_GestionDepartementCommercial), new Action<Societe_GestionDepartementCommercial>(this.detach_Societe_GestionDepartementCommercial));
			this._Societe_GestionDepartementEditorial = new EntitySet<Societe_GestionDepartementEditorial>(new Action<Societe_GestionDepartementEditorial>(this.attach_Societe_GestionDepartementEditorial), new Action<Societe_GestionDepartementEditorial>(this.detach_Societe_GestionDepartementEditorial));
			this._Societe_GestionLockActeurJuridique = new EntitySet<Societe_GestionLockActeurJuridique>(new Action<Societe_GestionLockActeurJuridique>(this.attach_Societe_GestionLockActeurJuridique), new Action<Societe_GestionLockActeurJuridique>(this.detach_Societe_GestionLockActeurJuridique));
			this._Societe_GestionLockDepartementCommercial = new EntitySet<Societe_GestionLockDepartementCommercial>(new Action<Societe_GestionLockDepartementCommercial>(this.attach_Societe_GestionLockDepartementCommercial), new Action<Societe_GestionLockDepartementCommercial>(this.detach_Societe_GestionLockDepartementCommercial));
			this._Societe_GestionLockDepartementEditorial = new EntitySet<Societe_GestionLockDepartementEditorial>(new Action<Societe_GestionLockDepartementEditorial>(this.attach_Societe_GestionLockDepartementEditorial), new Action<Societe_GestionLockDepartementEditorial>(this.detach_Societe_GestionLockDepartementEditorial));
			this._Societe_GestionLockMarque = new EntitySet<Societe_GestionLockMarque>(new Action<Societe_GestionLockMarque>(this.attach_Societe_GestionLockMarque), new Action<Societe_GestionLockMarque>(this.detach_Societe_GestionLockMarque));
			this._Societe_GestionMarque = new EntitySet<Societe_GestionMarque>(new Action<Societe_GestionMarque>(this.attach_Societe_GestionMarque), new Action<Societe_GestionMarque>(this.detach_Societe_GestionMarque));
			this._Societe_HistoriqueActeurJuridique = new EntitySet<Societe_HistoriqueActeurJuridique>(new Action<Societe_HistoriqueActeurJuridique>(this.attach_Societe_HistoriqueActeurJuridique), new Action<Societe_HistoriqueActeurJuridique>(this.detach_Societe_HistoriqueActeurJuridique));
			this._Societe_HistoriqueMarque = new EntitySet<Societe_HistoriqueMarque>(new Action<Societe_HistoriqueMarque>(this.attach_Societe_HistoriqueMarque), new Action<Societe_HistoriqueMarque>(this.detach_Societe_HistoriqueMarque));
			// Societe_Marque is the one Societe type with a third set,
			// _Marque_Utilisateur_SuiviPar, alongside the plain and MiseAJour sets.
			this._Societe_Marque = new EntitySet<Societe_Marque>(new Action<Societe_Marque>(this.attach_Societe_Marque), new Action<Societe_Marque>(this.detach_Societe_Marque));
			this._Marque_Utilisateur_MiseAJour = new EntitySet<Societe_Marque>(new Action<Societe_Marque>(this.attach_Marque_Utilisateur_MiseAJour), new Action<Societe_Marque>(this.detach_Marque_Utilisateur_MiseAJour));
			this._Marque_Utilisateur_SuiviPar = new EntitySet<Societe_Marque>(new Action<Societe_Marque>(this.attach_Marque_Utilisateur_SuiviPar), new Action<Societe_Marque>(this.detach_Marque_Utilisateur_SuiviPar));
			// The SuiviProduction_Parametre sets that start here each have their own element type
			// and a single set apiece, apart from the types discussed below.
			this._SuiviProduction_Parametre_Absent_Raison = new EntitySet<SuiviProduction_Parametre_Absent_Raison>(new Action<SuiviProduction_Parametre_Absent_Raison>(this.attach_SuiviProduction_Parametre_Absent_Raison), new Action<SuiviProduction_Parametre_Absent_Raison>(this.detach_SuiviProduction_Parametre_Absent_Raison));
			this._SuiviProduction_Parametre_Jour_Ferie = new EntitySet<SuiviProduction_Parametre_Jour_Ferie>(new Action<SuiviProduction_Parametre_Jour_Ferie>(this.attach_SuiviProduction_Parametre_Jour_Ferie), new Action<SuiviProduction_Parametre_Jour_Ferie>(this.detach_SuiviProduction_Parametre_Jour_Ferie));
			this._SuiviProduction_Parametre_Jour_Repos_Hebdo = new EntitySet<SuiviProduction_Parametre_Jour_Repos_Hebdo>(new Action<SuiviProduction_Parametre_Jour_Repos_Hebdo>(this.attach_SuiviProduction_Parametre_Jour_Repos_Hebdo), new Action<SuiviProduction_Parametre_Jour_Repos_Hebdo>(this.detach_SuiviProduction_Parametre_Jour_Repos_Hebdo));
			this._SuiviProduction_Parametre_Mode = new EntitySet<SuiviProduction_Parametre_Mode>(new Action<SuiviProduction_Parametre_Mode>(this.attach_SuiviProduction_Parametre_Mode), new Action<SuiviProduction_Parametre_Mode>(this.detach_SuiviProduction_Parametre_Mode));
			// EntityRef<T> is a struct, so default(...) yields a reference holding no entity and
			// no loaded value, which is also the field's initial state. EntityRef has no
			// constructor taking callbacks, so this field gets no attach/detach pair, unlike the
			// sets around it.
			this._SuiviProduction_Parametre_Utilisateur = default(EntityRef<SuiviProduction_Parametre_Utilisateur>);
			// SuiviProduction_Parametre_Utilisateur is reached two ways: at most one through the
			// EntityRef just above, and any number through this set. Code that needs every related
			// record of this type must consult both fields.
			this._SP_Parametre_Utilisateur_IdUtilisateurModification = new EntitySet<SuiviProduction_Parametre_Utilisateur>(new Action<SuiviProduction_Parametre_Utilisateur>(this.attach_SP_Parametre_Utilisateur_IdUtilisateurModification), new Action<SuiviProduction_Parametre_Utilisateur>(this.detach_SP_Parametre_Utilisateur_IdUtilisateurModification));
			// SuiviProduction_Parametre_Utilisateur_Mode backs this set and
			// _SP_Utilisateur_Mode_IdUtilisateur further down. The two are not adjacent, so check
			// both when tracing this type.
			this._SuiviProduction_Parametre_Utilisateur_Mode = new EntitySet<SuiviProduction_Parametre_Utilisateur_Mode>(new Action<SuiviProduction_Parametre_Utilisateur_Mode>(this.attach_SuiviProduction_Parametre_Utilisateur_Mode), new Action<SuiviProduction_Parametre_Utilisateur_Mode>(this.detach_SuiviProduction_Parametre_Utilisateur_Mode));
			this._SuiviProduction_Planning_Jour = new EntitySet<SuiviProduction_Planning_Jour>(new Action<SuiviProduction_Planning_Jour>(this.attach_SuiviProduction_Planning_Jour), new Action<SuiviProduction_Planning_Jour>(this.detach_SuiviProduction_Planning_Jour));
			// SuiviProduction_Planning_Utilisateur backs this set and
			// _SP_Planning_Utilisateur_IdUtilisateurModification on the next line, each with its
			// own callback pair.
			this._SuiviProduction_Planning_Utilisateur = new EntitySet<SuiviProduction_Planning_Utilisateur>(new Action<SuiviProduction_Planning_Utilisateur>(this.attach_SuiviProduction_Planning_Utilisateur), new Action<SuiviProduction_Planning_Utilisateur>(this.detach_SuiviProduction_Planning_Utilisateur));
			this._SP_Planning_Utilisateur_IdUtilisateurModification = new EntitySet<SuiviProduction_Planning_Utilisateur>(new Action<SuiviProduction_Planning_Utilisateur>(this.attach_SP_Planning_Utilisateur_IdUtilisateurModification), new Action<SuiviProduction_Planning_Utilisateur>(this.detach_SP_Planning_Utilisateur_IdUtilisateurModification));
			this._SP_Utilisateur_Mode_IdUtilisateur = new EntitySet<SuiviProduction_Parametre_Utilisateur_Mode>(new Action<SuiviProduction_Parametre_Utilisateur_Mode>(this.attach_SP_Utilisateur_Mode_IdUtilisateur), new Action<SuiviProduction_Parametre_Utilisateur_Mode>(this.detach_SP_Utilisateur_Mode_IdUtilisateur));
			// Systeme_ControleAction backs two sets, the plain one and
			// _ControleAction_UtilisateurResponsable, so one action object may appear in either or
			// both.
			this._Systeme_ControleAction = new EntitySet<Systeme_ControleAction>(new Action<Systeme_ControleAction>(this.attach_Systeme_ControleAction), new Action<Systeme_ControleAction>(this.detach_Systeme_ControleAction));
			this._ControleAction_UtilisateurResponsable = new EntitySet<Systeme_ControleAction>(new Action<Systeme_ControleAction>(this.attach_ControleAction_UtilisateurResponsable), new Action<Systeme_ControleAction>(this.detach_ControleAction_UtilisateurResponsable));
			// _Systeme_Pole and _Systeme_TypeUtilisateur are single-valued references like
			// _SuiviProduction_Parametre_Utilisateur: each starts empty and holds at most one
			// entity, never a collection.
			this._Systeme_Pole = default(EntityRef<Systeme_Pole>);
			this._Systeme_TypeUtilisateur = default(EntityRef<Systeme_TypeUtilisateur>);
			// _Systeme_UtilisateurProfil is a collection, so one user may be linked to any number
			// of Systeme_UtilisateurProfil rows, starting with none.
			this._Systeme_UtilisateurProfil = new EntitySet<Systeme_UtilisateurProfil>(new Action<Systeme_UtilisateurProfil>(this.attach_Systeme_UtilisateurProfil), new Action<Systeme_UtilisateurProfil>(this.detach_Systeme_UtilisateurProfil));
			// Both of these sets hold Systeme_ControleActionHistorique. The second field name
			// carries an FK_ segment the others lack, and its callbacks keep that exact name.
			this._Systeme_ControleActionHistorique = new EntitySet<Systeme_ControleActionHistorique>(new Action<Systeme_ControleActionHistorique>(this.attach_Systeme_ControleActionHistorique), new Action<Systeme_ControleActionHistorique>(this.detach_Systeme_ControleActionHistorique));
			this._Systeme_FK_ControleActionHistorique_UtilisateurResponsable = new EntitySet<Systeme_ControleActionHistorique>(new Action<Systeme_ControleActionHistorique>(this.attach_Systeme_FK_ControleActionHistorique_UtilisateurResponsable), new Action<Systeme_ControleActionHistorique>(this.detach_Systeme_FK_ControleActionHistorique_UtilisateurResponsable));
			// _Systeme_RequeteSauvee and _Systeme_UtilisateurUsage are single sets over their own
			// types, using the same add/remove wiring.
			this._Systeme_RequeteSauvee = new EntitySet<Systeme_RequeteSauvee>(new Action<Systeme_RequeteSauvee>(this.attach_Systeme_RequeteSauvee), new Action<Systeme_RequeteSauvee>(this.detach_Systeme_RequeteSauvee));
			this._Systeme_UtilisateurUsage = new EntitySet<Systeme_UtilisateurUsage>(new Action<Systeme_UtilisateurUsage>(this.attach_Systeme_UtilisateurUsage), new Action<Systeme_UtilisateurUsage>(this.detach_Systeme_UtilisateurUsage));
			// The TitreForme family ends the list. TitreForme_Exposition and TitreForme_TitreForme
			// each back a plain set and a *_Utilisateur_MiseAJour set, and their Gestion,
			// GestionLock and Historique sets follow the Societe naming style,
			// TitreForme_Gestion<Type>.
			this._TitreForme_Exposition = new EntitySet<TitreForme_Exposition>(new Action<TitreForme_Exposition>(this.attach_TitreForme_Exposition), new Action<TitreForme_Exposition>(this.detach_TitreForme_Exposition));
			this._Exposition_Utilisateur_MiseAJour = new EntitySet<TitreForme_Exposition>(new Action<TitreForme_Exposition>(this.attach_Exposition_Utilisateur_MiseAJour), new Action<TitreForme_Exposition>(this.detach_Exposition_Utilisateur_MiseAJour));
			this._TitreForme_GestionExposition = new EntitySet<TitreForme_GestionExposition>(new Action<TitreForme_GestionExposition>(this.attach_TitreForme_GestionExposition), new Action<TitreForme_GestionExposition>(this.detach_TitreForme_GestionExposition));
			this._TitreForme_GestionLockExposition = new EntitySet<TitreForme_GestionLockExposition>(new Action<TitreForme_GestionLockExposition>(this.attach_TitreForme_GestionLockExposition), new Action<TitreForme_GestionLockExposition>(this.detach_TitreForme_GestionLockExposition));
			this._TitreForme_GestionLockTitreForme = new EntitySet<TitreForme_GestionLockTitreForme>(new Action<TitreForme_GestionLockTitreForme>(this.attach_TitreForme_GestionLockTitreForme), new Action<TitreForme_GestionLockTitreForme>(this.detach_TitreForme_GestionLockTitreForme));
			this._TitreForme_GestionTitreForme = new EntitySet<TitreForme_GestionTitreForme>(new Action<TitreForme_GestionTitreForme>(this.attach_TitreForme_GestionTitreForme), new Action<TitreForme_GestionTitreForme>(this.detach_TitreForme_GestionTitreForme));
			this._TitreForme_HistoriqueExposition = new EntitySet<TitreForme_HistoriqueExposition>(new Action<TitreForme_HistoriqueExposition>(this.attach_TitreForme_HistoriqueExposition), new Action<TitreForme_HistoriqueExposition>(this.detach_TitreForme_HistoriqueExposition));
			this._TitreForme_HistoriqueTitreForme = new EntitySet<TitreForme_HistoriqueTitreForme>(new Action<TitreForme_HistoriqueTitreForme>(this.attach_TitreForme_HistoriqueTitreForme), new Action<TitreForme_HistoriqueTitreForme>(this.detach_TitreForme_HistoriqueTitreForme));
			this._TitreForme_TitreForme = new EntitySet<TitreForme_TitreForme>(new Action<TitreForme_TitreForme>(this.attach_TitreForme_TitreForme), new Action<TitreForme_TitreForme>(this.detach_TitreForme_TitreForme));
			// _TitreForme_Utilisateur_MiseAJour is the last assignment. Once it returns, every
			// EntitySet field set in this body exists with its callbacks attached and every
			// EntityRef field set here is empty, which is the state that property accessors and
			// LINQ to SQL rely on.
			this._TitreForme_Utilisateur_MiseAJour = new EntitySet<TitreForme_TitreForme>(new Action<TitreForme_TitreForme>(this.attach_TitreForme_Utilisateur_MiseAJour), new Action<TitreForme_TitreForme>(this.detach_TitreForme_Utilisateur_MiseAJour));
		}
	}
}
#pragma warning restore 1591
