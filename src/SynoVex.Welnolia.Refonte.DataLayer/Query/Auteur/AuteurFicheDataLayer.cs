/*
 * Builds a display snapshot of one author record from its linked person, corporate body or
 * congress entity. Each field is filled first from the local entity and its fiche and then, where
 * still empty, from the linked ObvoLio notice. The constructor does all the work: it reads the
 * author's category, picks the single related entity, copies identity and status fields, and
 * gathers authority, rejected and parallel name forms through the typed Add overloads. It then
 * replaces any language list still missing with an empty one. The Format value only trims work,
 * and IsMatchingForme compares collected forms against the matching forms supplied at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Collectivite;
using SynoVex.Welnolia.Refonte.Constants.Congres;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Personne;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.DataLayer.Query.Auteur
{
	/// <summary>
	/// Everything is computed once in the constructor. The list properties are assigned only there,
	/// while the scalar properties keep public setters.
	/// </summary>
	public class AuteurFicheDataLayer
	{
		/// <summary>
		/// Only Liste is tested in this class, so CarteDeVisite and Complet take the same path and
		/// both collect rejected and parallel forms.
		/// </summary>
		public enum Format
		{
			Liste,
			CarteDeVisite,
			Complet
		}

		/// <summary>
		/// Used only by IsMatchingForme. It may be null, in which case no form is reported as
		/// matching.
		/// </summary>
		private readonly ICollection<AuteurForme> m_MatchingFormes;

		/// <summary>
		/// Expects the category-specific navigation of auteur (Auteur_AuteurPersonne,
		/// Auteur_AuteurCollectivite or Auteur_AuteurCongres) to be loaded, since it is
		/// dereferenced directly. An unknown category throws only after the distinction, prize and
		/// linked-author lists have been filled.
		/// </summary>
		public AuteurFicheDataLayer(Linq.Auteur_Auteur auteur, Format format, GlobalDataService globalDataService, ICollection<AuteurForme> matchingFormes)
		{
            m_MatchingFormes = matchingFormes;
            // The three form lists are created before the switch so that Add can append to them
            // and FormeAutorite.Count can be tested on every path.
            FormeAutorite = new List<IFormeAffichable>();
			FormeRejetes = new List<IFormeAffichable>();
			FormeParalleles = new List<IFormeAffichable>();

			// Rows without an id are dropped rather than failing on .Value, so ids [3, null, 7]
			// give [3, 7].
			IdDistinction = auteur.Auteur_DistinctionObtenue.Where(do_ => do_.IdDistinctionHonorifique.HasValue).Select(do_ => do_.IdDistinctionHonorifique.Value).ToList();
			IdPrixLitteraire = auteur.Auteur_PrixLitteraireObtenu.Where(pl => pl.IdPrixLitteraire.HasValue).Select(pl => pl.IdPrixLitteraire.Value).ToList();

			IdAuteur = auteur.Id;
			IsAuteur = true;
			Personne_Personne personne = null;
			Collectivite_Collectivite collectivite = null;
			Congres_Congres congres = null;
			IdCategorie = auteur.IdCategorie;
			// One id per liaison row, with duplicates kept.
			AuteurLies = auteur.Auteur_Liaison.Select(auteurLiaison => auteurLiaison.IdAuteurLie).ToList();
			// Each known category captures its one entity and then jumps into the IdInconnu case,
			// which holds the shared body. An author whose category is IdInconnu reaches that body
			// with all three entities null and only receives the empty language lists.
			switch (auteur.IdCategorie)
			{
				case Constants.Auteur.Categorie.IdPersonnePhysique:
					personne = auteur.Auteur_AuteurPersonne.Personne_Personne;
					goto case Constants.Auteur.Categorie.IdInconnu;
				case Constants.Auteur.Categorie.IdCollectivite:
					collectivite = auteur.Auteur_AuteurCollectivite.Collectivite_Collectivite;
					goto case Constants.Auteur.Categorie.IdInconnu;
				case Constants.Auteur.Categorie.IdCongres:
					congres = auteur.Auteur_AuteurCongres.Congres_Congres;
					goto case Constants.Auteur.Categorie.IdInconnu;
				// Any category id other than the four handled ones throws before any entity data
				// is read.
				default:
					throw new InvalidOperationException();
				case Constants.Auteur.Categorie.IdInconnu:
					if (personne != null)
					{
						IdPersonne = personne.Id;
						// NoAuteur is derived from the entity's own id, not from IdAuteur.
						NoAuteur = SynoVex.Welnolia.Refonte.Constants.Personne.Personne.NoCalipseAuteur(personne.Id);
						// Reset to empty so that an author without a linked notice shows an empty
						// number rather than null. The notice block below overwrites it.
						NoObvolio = "";
						Etat = (Etat)personne.IdEtat;
						Statut = (Statut)personne.IdStatut;
						Source = (Source)personne.IdSource;
						// IdFournisseur is read with .Value, so the entity must carry a supplier
						// id, otherwise InvalidOperationException is thrown.
						Fournisseur = (Fournisseur)personne.IdFournisseur.Value;
						NiveauLiaisonObvoLio = personne.NiveauLiaisonObvoLio;
						// True as soon as a reconciliation timestamp exists. The timestamp itself
						// is not kept.
						Rapproche = personne.QuandRapprochement.HasValue;
						NoObvoLioPrevu = personne.IdNoticeObvoLioPrevu;
						Ingres_au_cnonotice = personne.Ingres_au_cnonotice;

						Personne_Fiche personneFiche = personne.Personne_Fiche;
						if (personneFiche != null)
						{
							Nationalite1 = personneFiche.Global_Localite;
							Nationalite2 = personneFiche.IdNationalite2Global_Localite;
							PaysNaissance = personneFiche.IdPaysNaissanceGlobal_Localite;
							Sexe = personneFiche.Global_Sexe;
							
							// The flag passed to ToDisplayDateString is true only in Liste format,
							// so the same stored date can render differently in list and full
							// views.
							DateDebutNaissance = personneFiche.DateNaissance.ToDisplayDateString(format == Format.Liste);
							DateFinMort = personneFiche.DateMort.ToDisplayDateString(format == Format.Liste);
							IdEpoque = personneFiche.IdEpoque;
							IdPeriodeHistorique = personneFiche.IdPeriodeHistorique;

							// Display strings and ids for each language kind are assigned together
							// from the same source field, here and in every fallback below.
							LangueEcritureList = globalDataService.IdLanguesToStrings(personneFiche.IdLanguesEcriture);
							LangueTraductionList = globalDataService.IdLanguesToStrings(personneFiche.IdLanguesTraduction);
							IdLangueEcritureList = GlobalDataService.IdLanguesXmlToList(personneFiche.IdLanguesEcriture, false);
							IdLangueTraductionList = GlobalDataService.IdLanguesXmlToList(personneFiche.IdLanguesTraduction, false);
						}

						// Local forms are added first so that the notice can supply authority
						// forms only when none exist here.
						if (personne.Personne_Forme.Count > 0)
						{
							Add(FormeAutorite, personne.Personne_Forme.Where(forme => forme.IdTypeForme == TypeForme.IdAutorite));
							// Liste views get authority forms only, and rejected and parallel
							// forms are skipped.
							if (format != Format.Liste)
							{
								Add(FormeRejetes, personne.Personne_Forme.Where(forme => forme.IdTypeForme == TypeForme.IdRejetee));
								Add(FormeParalleles, personne.Personne_Forme.Where(forme => forme.IdTypeForme == TypeForme.IdParallele));
							}
						}

						Personne_NoticeObvoLio personneNoticeObvoLio = personne.Personne_NoticeObvoLio;
						if (personneNoticeObvoLio != null)
						{
							NoObvolio = ObvoLio_Notice.NoObvoLioComplet(personneNoticeObvoLio.IdNotice);
							ObvoLio_Personne obvolioPersonne = personneNoticeObvoLio.ObvoLio_Personne;
							// A linked notice is expected to carry its library entity; obvolioPersonne
							// is dereferenced without a null check.
							ISNI = obvolioPersonne.ISNI;
							ARK = obvolioPersonne.ARK;
							
							// From here on notice values only fill gaps, and anything already
							// taken from the local fiche wins. For example, a fiche giving a birth
							// string but an empty death string keeps its birth date and takes the
							// death date from the notice.
							if (Sexe == null)
							{
								Sexe = obvolioPersonne.Global_Sexe;
							}
							if (String.IsNullOrEmpty(DateDebutNaissance))
							{
								DateDebutNaissance = obvolioPersonne.DateNaissance.ToDisplayDateString(format == Format.Liste);
							}
							if (String.IsNullOrEmpty(DateFinMort))
							{
								DateFinMort = obvolioPersonne.DateMort.ToDisplayDateString(format == Format.Liste);
							}
							byte epoque;
							byte periodeHistorique;
							// Epoch and historical period are derived from the notice's dates, not
							// the fiche's, and applied only where the fiche left them null.
							PersonneDataService.GetEpoquePeriodeHistorique(obvolioPersonne.DateNaissance, obvolioPersonne.DateMort, out epoque, out periodeHistorique);
							if (!IdEpoque.HasValue)
							{
								IdEpoque = epoque;
							}
							if (!IdPeriodeHistorique.HasValue)
							{
								IdPeriodeHistorique = periodeHistorique;
							}
							if (Nationalite1 == null)
							{
								Nationalite1 = obvolioPersonne.Global_Localite;
							}
							// Authority forms come from the notice only as a fallback. Rejected
							// and parallel forms below are appended on top of the local ones, so
							// both sources can appear in those lists.
							if (FormeAutorite.Count == 0)
							{
								Add(FormeAutorite, obvolioPersonne.ObvoLio_PersonneForme.Where(pf => pf.IdTypeForme == TypeForme.IdAutorite));
							}
							if (format != Format.Liste)
							{
								Add(FormeRejetes, obvolioPersonne.ObvoLio_PersonneForme.Where(pf => pf.IdTypeForme == TypeForme.IdRejetee));
								Add(FormeParalleles, obvolioPersonne.ObvoLio_PersonneForme.Where(pf => pf.IdTypeForme == TypeForme.IdParallele));
							}
							// Null here means the fiche did not set the list, so the notice
							// supplies both the strings and the ids.
							if (LangueEcritureList == null)
							{
								LangueEcritureList = globalDataService.IdLanguesToStrings(obvolioPersonne.IdLanguesEcriture);
								IdLangueEcritureList = GlobalDataService.IdLanguesXmlToList(obvolioPersonne.IdLanguesEcriture, false);
							}
							if (LangueTraductionList == null)
							{
								LangueTraductionList = globalDataService.IdLanguesToStrings(obvolioPersonne.IdLanguesTraduction);
								IdLangueTraductionList = GlobalDataService.IdLanguesXmlToList(obvolioPersonne.IdLanguesTraduction, false);
							}
						}
					}
					
					// Corporate bodies follow the same local-then-notice order as persons, but
					// carry a genre instead of sex, birth country and epoch, which stay unset.
					if (collectivite != null)
					{
						IdCollectivite = collectivite.Id;
						NoAuteur = SynoVex.Welnolia.Refonte.Constants.Collectivite.Collectivite.NoCalipseAuteur(collectivite.Id);
						NoObvolio = "";
						Etat = (Etat)collectivite.IdEtat;
						Statut = (Statut)collectivite.IdStatut;
						Source = (Source)collectivite.IdSource;
						Fournisseur = (Fournisseur)collectivite.IdFournisseur.Value;
						NiveauLiaisonObvoLio = collectivite.NiveauLiaisonObvoLio;
						Rapproche = collectivite.QuandRapprochement.HasValue;
						NoObvoLioPrevu = collectivite.IdNoticeObvoLioPrevu;
						Ingres_au_cnonotice = collectivite.Ingres_au_cnonotice;

						Collectivite_Fiche collectiviteFiche = collectivite.Collectivite_Fiche;
						if (collectiviteFiche != null)
						{
							GenreCollectivite = collectiviteFiche.Collectivite_Genre;
							Nationalite1 = collectiviteFiche.Global_Localite;
							Nationalite2 = collectiviteFiche.IdNationalite2Global_Localite;

							DateDebutNaissance = collectiviteFiche.DateDebut.ToDisplayDateString(format == Format.Liste);
							DateFinMort = collectiviteFiche.DateFin.ToDisplayDateString(format == Format.Liste);

							LangueEcritureList = globalDataService.IdLanguesToStrings(collectiviteFiche.IdLanguesEcriture);
							LangueTraductionList = globalDataService.IdLanguesToStrings(collectiviteFiche.IdLanguesTraduction);
							IdLangueEcritureList = GlobalDataService.IdLanguesXmlToList(collectiviteFiche.IdLanguesEcriture, false);
							IdLangueTraductionList = GlobalDataService.IdLanguesXmlToList(collectiviteFiche.IdLanguesTraduction, false);
						}

						if (collectivite.Collectivite_Forme.Count > 0)
						{
							Add(FormeAutorite, collectivite.Collectivite_Forme.Where(forme => forme.IdTypeForme == TypeForme.IdAutorite));
							if (format != Format.Liste)
							{
								Add(FormeRejetes, collectivite.Collectivite_Forme.Where(forme => forme.IdTypeForme == TypeForme.IdRejetee));
								Add(FormeParalleles, collectivite.Collectivite_Forme.Where(forme => forme.IdTypeForme == TypeForme.IdParallele));
							}
						}

						Collectivite_NoticeObvoLio collectiviteNoticeObvoLio = collectivite.Collectivite_NoticeObvoLio;
						if (collectiviteNoticeObvoLio != null)
						{
							NoObvolio = ObvoLio_Notice.NoObvoLioComplet(collectiviteNoticeObvoLio.IdNotice);
							ObvoLio_Collectivite obvolioCollectivite = collectiviteNoticeObvoLio.ObvoLio_Collectivite;
							// ISNI and ARK come only from a linked notice and stay null without
							// one.
							ISNI = obvolioCollectivite.ISNI;
							ARK = obvolioCollectivite.ARK;

							if (String.IsNullOrEmpty(DateDebutNaissance))
							{
								DateDebutNaissance = obvolioCollectivite.DateDebut.ToDisplayDateString(format == Format.Liste);
							}
							if (String.IsNullOrEmpty(DateFinMort))
							{
								DateFinMort = obvolioCollectivite.DateFin.ToDisplayDateString(format == Format.Liste);
							}
							if (Nationalite1 == null)
							{
								Nationalite1 = obvolioCollectivite.Global_Localite;
							}
							// The genre is the one extra gap the notice fills for corporate
							// bodies.
							if (GenreCollectivite == null)
							{
								GenreCollectivite = obvolioCollectivite.Collectivite_Genre;
							}
							if (FormeAutorite.Count == 0)
							{
								Add(FormeAutorite, obvolioCollectivite.ObvoLio_CollectiviteForme.Where(pf => pf.IdTypeForme == TypeForme.IdAutorite));
							}
							if (format != Format.Liste)
							{
								Add(FormeRejetes, obvolioCollectivite.ObvoLio_CollectiviteForme.Where(pf => pf.IdTypeForme == TypeForme.IdRejetee));
								Add(FormeParalleles, obvolioCollectivite.ObvoLio_CollectiviteForme.Where(pf => pf.IdTypeForme == TypeForme.IdParallele));
							}
							if (LangueEcritureList == null)
							{
								LangueEcritureList = globalDataService.IdLanguesToStrings(obvolioCollectivite.IdLanguesEcriture);
								IdLangueEcritureList = GlobalDataService.IdLanguesXmlToList(obvolioCollectivite.IdLanguesEcriture, false);
							}
							if (LangueTraductionList == null)
							{
								LangueTraductionList = globalDataService.IdLanguesToStrings(obvolioCollectivite.IdLanguesTraduction);
								IdLangueTraductionList = GlobalDataService.IdLanguesXmlToList(obvolioCollectivite.IdLanguesTraduction, false);
							}
						}
					}

					// Congresses mirror the corporate-body path, with GenreCongres as the genre
					// field.
					if (congres != null)
					{
						IdCongres = congres.Id;
						NoAuteur = SynoVex.Welnolia.Refonte.Constants.Congres.Congres.NoCalipseAuteur(congres.Id);
						NoObvolio = "";
						Etat = (Etat)congres.IdEtat;
						Statut = (Statut)congres.IdStatut;
						Source = (Source)congres.IdSource;
						Fournisseur = (Fournisseur)congres.IdFournisseur.Value;
						NiveauLiaisonObvoLio = congres.NiveauLiaisonObvoLio;
						Rapproche = congres.QuandRapprochement.HasValue;
						NoObvoLioPrevu = congres.IdNoticeObvoLioPrevu;
						Ingres_au_cnonotice = congres.Ingres_au_cnonotice;

						Congres_Fiche congresFiche = congres.Congres_Fiche;
						if (congresFiche != null)
						{
							GenreCongres = congresFiche.Congres_Genre;
							Nationalite1 = congresFiche.Global_Localite;
							Nationalite2 = congresFiche.IdNationalite2Global_Localite;

							DateDebutNaissance = congresFiche.DateDebut.ToDisplayDateString(format == Format.Liste);
							DateFinMort = congresFiche.DateFin.ToDisplayDateString(format == Format.Liste);

							LangueEcritureList = globalDataService.IdLanguesToStrings(congresFiche.IdLanguesEcriture);
							LangueTraductionList = globalDataService.IdLanguesToStrings(congresFiche.IdLanguesTraduction);
							IdLangueEcritureList = GlobalDataService.IdLanguesXmlToList(congresFiche.IdLanguesEcriture, false);
							IdLangueTraductionList = GlobalDataService.IdLanguesXmlToList(congresFiche.IdLanguesTraduction, false);
						}

						if (congres.Congres_Forme.Count > 0)
						{
							Add(FormeAutorite, congres.Congres_Forme.Where(forme => forme.IdTypeForme == TypeForme.IdAutorite));
							if (format != Format.Liste)
							{
								Add(FormeRejetes, congres.Congres_Forme.Where(forme => forme.IdTypeForme == TypeForme.IdRejetee));
								Add(FormeParalleles, congres.Congres_Forme.Where(forme => forme.IdTypeForme == TypeForme.IdParallele));
							}
						}

						Congres_NoticeObvoLio congresNoticeObvoLio = congres.Congres_NoticeObvoLio;
						if (congresNoticeObvoLio != null)
						{
							NoObvolio = ObvoLio_Notice.NoObvoLioComplet(congresNoticeObvoLio.IdNotice);
							ObvoLio_Congres obvolioCongres = congresNoticeObvoLio.ObvoLio_Congres;
							ISNI = obvolioCongres.ISNI;
							ARK = obvolioCongres.ARK;

							if (String.IsNullOrEmpty(DateDebutNaissance))
							{
								DateDebutNaissance = obvolioCongres.DateDebut.ToDisplayDateString(format == Format.Liste);
							}
							if (String.IsNullOrEmpty(DateFinMort))
							{
								DateFinMort = obvolioCongres.DateFin.ToDisplayDateString(format == Format.Liste);
							}
							if (Nationalite1 == null)
							{
								Nationalite1 = obvolioCongres.Global_Localite;
							}
							if (GenreCongres == null)
							{
								GenreCongres = obvolioCongres.Congres_Genre;
							}
							if (FormeAutorite.Count == 0)
							{
								Add(FormeAutorite, obvolioCongres.ObvoLio_CongresForme.Where(pf => pf.IdTypeForme == TypeForme.IdAutorite));
							}
							if (format != Format.Liste)
							{
								Add(FormeRejetes, obvolioCongres.ObvoLio_CongresForme.Where(pf => pf.IdTypeForme == TypeForme.IdRejetee));
								Add(FormeParalleles, obvolioCongres.ObvoLio_CongresForme.Where(pf => pf.IdTypeForme == TypeForme.IdParallele));
							}
							if (LangueEcritureList == null)
							{
								LangueEcritureList = globalDataService.IdLanguesToStrings(obvolioCongres.IdLanguesEcriture);
								IdLangueEcritureList = GlobalDataService.IdLanguesXmlToList(obvolioCongres.IdLanguesEcriture, false);
							}
							if (LangueTraductionList == null)
							{
								LangueTraductionList = globalDataService.IdLanguesToStrings(obvolioCongres.IdLanguesTraduction);
								IdLangueTraductionList = GlobalDataService.IdLanguesXmlToList(obvolioCongres.IdLanguesTraduction, false);
							}
						}
					}

					// These final defaults make both language lists non-null for every category
					// that reaches this point, including IdInconnu and entities with neither fiche
					// nor notice.
					if (LangueEcritureList == null)
					{
						LangueEcritureList = new List<String>(0);
						IdLangueEcritureList = new List<short>(0);
					}
					if (LangueTraductionList == null)
					{
						LangueTraductionList = new List<String>(0);
						IdLangueTraductionList = new List<short>(0);
					}
					break;
			}
		}

		/// <summary>
		/// There is one overload per form entity type, picked from the element type of the filtered
		/// sequence, and each element is stored as IFormeAffichable. The Where filter passed in is
		/// enumerated here, at call time.
		/// </summary>
		private void Add(IList<IFormeAffichable> liste, IEnumerable<ObvoLio_PersonneForme> formes)
		{
			foreach (ObvoLio_PersonneForme forme in formes)
			{
				liste.Add(forme);
			}
		}

		private void Add(IList<IFormeAffichable> liste, IEnumerable<Personne_Forme> formes)
		{
			foreach (Personne_Forme forme in formes)
			{
				liste.Add(forme);
			}
		}

		private void Add(IList<IFormeAffichable> liste, IEnumerable<ObvoLio_CollectiviteForme> formes)
		{
			foreach (ObvoLio_CollectiviteForme forme in formes)
			{
				liste.Add(forme);
			}
		}

		private void Add(IList<IFormeAffichable> liste, IEnumerable<Collectivite_Forme> formes)
		{
			foreach (Collectivite_Forme forme in formes)
			{
				liste.Add(forme);
			}
		}

		private void Add(IList<IFormeAffichable> liste, IEnumerable<ObvoLio_CongresForme> formes)
		{
			foreach (ObvoLio_CongresForme forme in formes)
			{
				liste.Add(forme);
			}
		}

		private void Add(IList<IFormeAffichable> liste, IEnumerable<Congres_Forme> formes)
		{
			foreach (Congres_Forme forme in formes)
			{
				liste.Add(forme);
			}
		}

        /// <summary>
        /// Scans the matching forms one by one, comparing the form's Source as an int and its Id.
        /// For example, a form with Source value 2 and Id 15 matches an AuteurForme with Source 2
        /// and IdForme 15, but not one with Source 1 and IdForme 15.
        /// </summary>
        public bool IsMatchingForme(IFormeAffichable forme)
        {
            return m_MatchingFormes != null && m_MatchingFormes.Any(matchingForme => matchingForme.Source == (int) forme.Source && matchingForme.IdForme == forme.Id);
        }

		public byte IdCategorie { get; set; }
		public int IdAuteur { get; set; }
		/// <summary>
		/// Only the id for the author's category is set, and the other two keep 0.
		/// </summary>
		public int IdPersonne { get; set; }
		public int IdCollectivite { get; set; }
		/// <summary>
		/// Set only from a collectivite fiche or notice, so it stays null for persons and
		/// congresses.
		/// </summary>
		public Collectivite_Genre GenreCollectivite { get; set; }
		public int IdCongres { get; set; }
		/// <summary>
		/// Set only from a congress fiche or notice.
		/// </summary>
		public Congres_Genre GenreCongres { get; set; }

		public Etat Etat { get; set; }
		public Statut Statut { get; set; }
		public Source Source { get; set; }
		public Fournisseur Fournisseur { get; set; }
		/// <summary>
		/// Copied unchanged from the entity.
		/// </summary>
		public byte NiveauLiaisonObvoLio { get; set; }
		public bool Rapproche { get; set; }

		/// <summary>
		/// Never null after construction. In Liste format FormeRejetes and FormeParalleles stay
		/// empty.
		/// </summary>
		public IList<IFormeAffichable> FormeAutorite { get; private set; }
		public IList<IFormeAffichable> FormeRejetes { get; private set; }
		public IList<IFormeAffichable> FormeParalleles { get; private set; }
		public IList<int> AuteurLies { get; private set; }

		/// <summary>
		/// Set to true by every constructed instance.
		/// </summary>
		public bool IsAuteur { get; set; }

		public IList<String> LangueEcritureList { get; private set; }
		public IList<String> LangueTraductionList { get; private set; }
		public IList<Int16> IdLangueEcritureList { get; private set; }
		public IList<Int16> IdLangueTraductionList { get; private set; }
		/// <summary>
		/// Named for persons, but these also hold the start and end dates of corporate bodies and
		/// congresses.
		/// </summary>
		public String DateDebutNaissance { get; set; }
		public String DateFinMort { get; set; }
		/// <summary>
		/// Only the person path sets these, from the fiche or else from the notice dates.
		/// </summary>
		public byte? IdEpoque { get; set; }
		public byte? IdPeriodeHistorique { get; set; }
		public Global_Localite Nationalite1 { get; set; }
		public Global_Localite Nationalite2 { get; set; }
		/// <summary>
		/// Filled only from a person's fiche, never from the notice. Nationalite2 likewise comes
		/// only from a fiche.
		/// </summary>
		public Global_Localite PaysNaissance { get; set; }
		/// <summary>
		/// Only persons carry a sex, taken from the fiche first and then from the notice.
		/// </summary>
		public Global_Sexe Sexe { get; set; }

		public IList<short> IdDistinction { get; private set; }
		public IList<short> IdPrixLitteraire { get; private set; }

		/// <summary>
		/// Empty when the entity has no linked notice, and null for IdInconnu authors, which never
		/// reach an assignment.
		/// </summary>
		public string NoObvolio { get; set; }
		public string NoObvoLioPrevu { get; set; }
		public string NoAuteur { get; set; }
		public decimal? Ingres_au_cnonotice { get; set; }
		public string ISNI { get; set; }
		public string ARK { get; set; }
	}
}
