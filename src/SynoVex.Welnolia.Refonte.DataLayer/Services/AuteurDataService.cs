/*
 * Assembles author data from the database context for display, lists, search indexing, export and
 * deletion checks. An author belongs to one of four categories: natural person, collectivité,
 * congrès or unknown. Each of the first three is reached through its own link table and then the
 * matching record. The detailed view fills an object in a fixed order: the ObvoLio notice first,
 * then the local fiche, whose present values override it, then the local forms. The batch loaders
 * add directly linked authors to the requested ids and create one object per id. They spread the
 * looked-up rows over those objects, let the static methods of the person, collectivité and
 * congrès services fill the category parts in place, and finally return only the requested ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Domain;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.AuteurHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.GestionHelpers;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.Constants.Auteur;
using SynoVex.Welnolia.Refonte.Constants.Collectivite;
using SynoVex.Welnolia.Refonte.Constants.Congres;
using SynoVex.Welnolia.Refonte.Constants.Personne;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class AuteurDataService : AuteurTableData
    {
        /// <summary>
        /// Label lookups shared with the other services: sex, localité, languages and literary
        /// prizes.
        /// </summary>
        private readonly GlobalDataService m_GlobalDataService;
        /// <summary>
        /// Gives the epoch, historical period and profession labels, and the person block-gestion
        /// list used when a person author is filled.
        /// </summary>
        private readonly PersonneDataService m_PersonneDataService;
        /// <summary>
        /// Gives the collectivité genre labels and the collectivité block-gestion list.
        /// </summary>
        private readonly CollectiviteDataService m_CollectiviteDataService;
        /// <summary>
        /// Gives the congrès genre labels and the congrès block-gestion list.
        /// </summary>
        private readonly CongresDataService m_CongresDataService;
        private readonly IndexationDataService m_IndexationDataService;
        /// <summary>
        /// Block-gestion captions for authors themselves, passed to
        /// CommonDataUtils.SetBlockGestionDataList in GetAuteurData. Volatile makes a thread that
        /// reads the reference see the latest one written.
        /// </summary>
        private volatile IList<IdLibelle<short>> m_BlockGestionList;

        /// <summary>
        /// Internal, so only code in this assembly builds the service. It receives its sibling
        /// services instead of creating them.
        /// </summary>
        internal AuteurDataService(GlobalDataService globalDataService, PersonneDataService personneDataService, CollectiviteDataService collectiviteDataService, CongresDataService congresDataService, IndexationDataService indexationDataService)
        {
            m_GlobalDataService = globalDataService;
            m_PersonneDataService = personneDataService;
            m_CollectiviteDataService = collectiviteDataService;
            m_CongresDataService = congresDataService;
            m_IndexationDataService = indexationDataService;

            // This runs after every service field is set, so the instance handed to the factory
            // already has its dependencies assigned.
            MentionsCalculeesFactory = new MentionsCalculeesFactory(globalDataService, this);
        }
        /// <summary>
        /// Set once in the constructor. The private setter keeps callers from replacing it.
        /// </summary>
        internal MentionsCalculeesFactory MentionsCalculeesFactory { get; private set; }
        public object ServiceFactory { get; private set; }

        /// <summary>
        /// Copies the reference lists and dictionaries inherited from AuteurTableData into the
        /// contract object. Only the MDR contribution codes are converted on the way.
        /// </summary>
        public DataContracts.Auteur.TableData GetTableData()
        {
            // Each value of CodeContributionMdrDictionary becomes an IdLibelle. The list follows
            // the dictionary's enumeration order, not a sort.
            var testsBudgetLie = new List<IdLibelle<short>>(CodeContributionMdrDictionary.Values
                .Select(ccm => ccm.ToIdLibelle()));

            return new DataContracts.Auteur.TableData
            {
                CategorieList = CategorieList,
                CodeContributionList = CodeContribution.List,
                CodeContributionMdrList = testsBudgetLie,
                CodeContributionRoleDictionary = CodeContributionRoleDictionary,
                CodeContributionGenreOeuvreDictionary = CodeContributionGenreOeuvreDictionary,
                CodeContributionToRangDictionary = CodeContributionToRangDictionary,
                DistinctionHonorifiqueList = DistinctionHonorifiqueList,
                TypeLiaisonList = TypeLiaisonList,
                TypeLiaisonInverseDictionary = TypeLiaisonInverseDictionary,
            };
        }

        #region AuteurData

        /// <summary>
        /// Builds the full detail view of one author. It reads the author row and its link ids,
        /// lets one category filler complete the object, then adds the author's own block-gestion
        /// data, biography, contribution labels, distinctions and literary prizes.
        /// </summary>
        public AuteurData GetAuteurData(int idAuteur, RefonteDataContext refonteDataContext)
        {
            // A single query returns the author row and the three link ids. The casts to int? let
            // a link id come back as null when the author has no row in that link table.
            // SingleOrDefault returns null for no match and throws if more than one row matches.
            var res = refonteDataContext.Auteur_Auteur
                .Where(aa => aa.Id == idAuteur)
                .Select(aa => 
                    new
                    {
                        Auteur = aa,
                        IdPersonne = (int?)aa.Auteur_AuteurPersonne.IdPersonne,
                        IdCollectivite = (int?)aa.Auteur_AuteurCollectivite.IdCollectivite,
                        IdCongres = (int?)aa.Auteur_AuteurCongres.IdCongres
                    }).SingleOrDefault();
            // A missing author is reported as EntityNotFoundException carrying the requested id,
            // rather than as a null return.
            if (res == null)
            {
                throw new EntityNotFoundException(typeof(AuteurData), idAuteur);
            }

            // The object is created first so the category-specific fillers below can complete it.
            var rv = AuteurData.ServerCreate(idAuteur, res.Auteur.IdCategorie);

            // The category decides which link id is used. Exactly one filler runs, so the other
            // two link ids are ignored even if present.
            switch (res.Auteur.IdCategorie)
            {
                case Categorie.IdPersonnePhysique:
                {
                    // .Value assumes that every author of this category has a matching link row. A
                    // missing link throws InvalidOperationException.
                    FillPersonneData(rv, res.IdPersonne.Value, refonteDataContext);
                    break;
                }
                case Categorie.IdCollectivite:
                {
                    FillCollectiviteData(rv, res.IdCollectivite.Value, refonteDataContext);
                    break;
                }
                case Categorie.IdCongres:
                {
                    FillCongresData(rv, res.IdCongres.Value, refonteDataContext);
                    break;
                }
                // Assumes an Auteur_AuteurInconnu row exists for this author. Its free label
                // serves as both the authority form and the nominal form, because unknown authors
                // have no separate normed form.
                case Categorie.IdInconnu:
                {
                    rv.FormeAutorite = res.Auteur.Auteur_AuteurInconnu.Libelle;
                    rv.FormeNominaleAutorite = rv.FormeAutorite;
                    break;
                }
                default:
                {
                    // An unknown category id is treated as corrupt data.
                    throw new InvalidOperationException();
                }
            }

            // This uses the author's own block-gestion list. Each category filler also sets the
            // block list of the underlying person, collectivité or congrès record.
            CommonDataUtils.SetBlockGestionDataList(rv, m_BlockGestionList, refonteDataContext.Auteur_Gestion, ag => ag.IdAuteur == idAuteur);

            // The biography note is copied as stored. The contribution codes that follow merge
            // oeuvre and series links, drop repeats and sort by code before each becomes its
            // label, so codes 5, 2 and 5 give the labels for 2 then 5.
            rv.NoteBiographique = res.Auteur.NoteBiographique;

            // Liaisons
            rv.TypeContribution = res.Auteur.Oeuvre_LiaisonAuteur
                .Select(o => o.IdCodeContribution)
                .Union(res.Auteur.Serie_LiaisonAuteur.Select(o => o.IdCodeContribution))
                .Distinct()
                .OrderBy(o => o)
                .Select(o => CodeContribution.GetCodeLibelle(o))
                .ToList();

            // Distinctions et Prix littéraires
            var sb = new StringBuilder();
            // Each obtained distinction becomes one display line. It joins the honorific label,
            // the text from GetDistinctionHonorifique for its id, and the free name, in that
            // order.
            foreach (var ado in res.Auteur.Auteur_DistinctionObtenue)
            {
                // The builder is reused across iterations, so it is reset before each line.
                sb.Length = 0;
                // The navigation is null when the row has no linked honorific distinction, and
                // then the line starts with the later parts.
                if (ado.Auteur_DistinctionHonorifique != null)
                {
                    sb.Append(ado.Auteur_DistinctionHonorifique.LibelleFr);
                }
                // The separator is only written when text is appended, so a missing part leaves no
                // stray ", ".
                sb.AppendWithSeparatorIf(", ", GetDistinctionHonorifique(ado.IdDistinctionHonorifique));
                sb.AppendWithSeparatorIf(", ", ado.Nom);
                rv.DistinctionsObtenues.Add(sb.ToString());
            }
            // Each obtained prize becomes one line. Its parts are the catalogue prize, the free
            // name, the code label, the award date and the country, in this order, and any part
            // that yields no text is dropped.
            foreach (var aplo in res.Auteur.Auteur_PrixLitteraireObtenu)
            {
                sb.Length = 0;
                sb.AppendWithSeparatorIf(", ", m_GlobalDataService.GetPrixLitteraire(aplo.IdPrixLitteraire));
                sb.AppendWithSeparatorIf(", ", aplo.Nom);
                sb.AppendWithSeparatorIf(", ", m_GlobalDataService.GetPrixLitteraireCodeIf(aplo.IdPrixLitteraireCode));
                sb.AppendWithSeparatorIf(", ", aplo.DateAttribution.ToDisplayDateString());
                sb.AppendWithSeparatorIf(", ", m_GlobalDataService.GetLocaliteIf(aplo.IdPays));
                rv.PrixLitterairesObtenus.Add(sb.ToString());
            }

            // The returned object carries the category part, block-gestion data, biography,
            // contribution labels and one string per distinction and per prize.
            return rv;
        }

        /// <summary>
        /// Similaire à GetAuteurData mais uniquement les données EntiteReferenceLibelle et les zones ObvoLio. 
        /// Pas de gestion data et pas d'indexation des données. 
        /// </summary>
        public AuteurDataObvoLio GetAuteurDataObvoLio(int idAuteur, RefonteDataContext refonteDataContext)
        {
            // Same query shape as GetAuteurData: the author row plus the nullable link ids, with
            // the same null or throw behaviour of SingleOrDefault.
            var res = refonteDataContext.Auteur_Auteur
                .Where(aa => aa.Id == idAuteur)
                .Select(aa =>
                    new
                    {
                        Auteur = aa,
                        IdPersonne = (int?)aa.Auteur_AuteurPersonne.IdPersonne,
                        IdCollectivite = (int?)aa.Auteur_AuteurCollectivite.IdCollectivite,
                        IdCongres = (int?)aa.Auteur_AuteurCongres.IdCongres
                    }).SingleOrDefault();
            // The exception names AuteurData as the entity type, as GetAuteurData does, with the
            // requested id.
            if (res == null)
            {
                throw new EntityNotFoundException(typeof(AuteurData), idAuteur);
            }

            // This method has no Inconnu case: an unknown author throws here, whereas
            // GetAuteurData handles it.
            var rv = new AuteurDataObvoLio();

            // Only the three resolvable categories are accepted. Each ObvoLio filler reads only
            // the ObvoLio notice of the linked record.
            switch (res.Auteur.IdCategorie)
            {
                case Categorie.IdPersonnePhysique:
                    {
                        // .Value throws InvalidOperationException if this person author has no
                        // link row.
                        FillPersonneDataObvoLio(rv, res.IdPersonne.Value, refonteDataContext);
                        break;
                    }
                case Categorie.IdCollectivite:
                    {
                        FillCollectiviteDataObvoLio(rv, res.IdCollectivite.Value, refonteDataContext);
                        break;
                    }
                case Categorie.IdCongres:
                    {
                        FillCongresDataObvoLio(rv, res.IdCongres.Value, refonteDataContext);
                        break;
                    }
                // Any other category, the unknown one included, ends the call here.
                default:
                    {
                        throw new InvalidOperationException();
                    }
            }

            // AuteurLie du Reservoir externe
            var idsReservoirData = res.Auteur.Auteur_Liaison
                .Where(la => la.IdSource == Source.Welnolia.GetId())
                .Select(la => la.IdAuteurLie).ToList();
            // Pas d'index
            Dictionary<int, FormeAutorite> formesAutorites = GetFormesAutorites(idsReservoirData, true, refonteDataContext, false);

            // The labels use the normed form (formeNormee true) with the cache allowed. Entries
            // follow the order of the Welnolia link rows, and an id linked twice is added twice.
            foreach (var ra in idsReservoirData)
            {
                // GetFormesAutorites guarantees a key for every id passed in, so this indexer
                // cannot throw. An id with no category gets the "AU" placeholder.
                rv.AuteursLiees.Add(IdLibelle.New(ra, formesAutorites[ra].Libelle));
            }

            // Linked authors from other sources are not included, because the links were filtered
            // on the Welnolia source id.
            return rv;
        }

        /// <summary>
        /// Builds the display label and the sort or compare string for a batch of authors.
        /// formeNormee chooses the normed form over the nominal form. Ids that match no category
        /// still get a placeholder entry.
        /// </summary>
        public static Dictionary<int, FormeAutorite> GetFormesAutorites(ICollection<int> idsAuteurs, bool formeNormee, RefonteDataContext rdc, bool skipCache)
        {
            // The result is sized for the requested ids. Every requested id ends up as a key,
            // either resolved or as a placeholder.
            var rv = new Dictionary<int, FormeAutorite>(idsAuteurs.Count);
            // An empty request returns an empty dictionary without any query.
            if (idsAuteurs.Count == 0)
            {
                return rv;
            }

            // A private copy is used, so removing resolved ids never changes the caller's
            // collection.
            var idsToDo = new List<int>(idsAuteurs);

            // PP en premier
            var idsPP = rdc.Auteur_AuteurPersonne.Where(ap => idsToDo.Contains(ap.IdAuteur)).ToDictionary(ap => ap.IdPersonne, ap => ap.IdAuteur);
            // The dictionary maps person id to author id. ToDictionary throws ArgumentException if
            // two requested authors point at the same person. The Contains on the local list
            // becomes a set test in the database query.
            if (idsPP.Count > 0)
            {
                // GetFormesXml returns entries keyed by person id. Persons it does not return stay
                // in idsToDo and fall through to the later categories or the placeholder.
                foreach (var kv in PersonneDataService.GetFormesXml(idsPP.Keys, rdc, skipCache))
                {
                    var id = kv.Key;
                    var pfx = kv.Value;

                    // Normed form or nominal form, chosen by the caller. The sort forms below are
                    // always taken with GetSortFormes(false), whichever label is chosen.
                    var libelle = formeNormee ? pfx.GetFormeNormee(false) : pfx.FormeNominale;

                    // Maps the person id back to the author id, so the result is keyed by author
                    // and never by person.
                    var idAuteur = idsPP[id];
                    // The IList constructor folds the sort forms into one compare string, and
                    // FormeLH equals the label here.
                    rv.Add(idAuteur, new FormeAutorite(libelle, pfx.GetSortFormes(false)) { IdCategorie = Categorie.IdPersonnePhysique });
                    // Removing the id is what stops the shared overload from resolving the same
                    // author again and adding a duplicate key to rv.
                    idsToDo.Remove(idAuteur);
                }
            }
            // The rest is resolved as collectivités, congrès or unknowns. The full idsAuteurs is
            // passed too so that placeholders can be added for anything left.
            GetFormesAutorites(rv, idsToDo, idsAuteurs, formeNormee, rdc, skipCache);
            return rv;
        }
        /// <summary>
        /// A variant for local author data. Persons take three ready-made strings from the person
        /// service (label, heading form, compare string). The other categories always use the
        /// normed form.
        /// </summary>
        public static Dictionary<int, FormeAutorite> GetFormesAutoritesForLocalAuteurData(ICollection<int> idsAuteurs, RefonteDataContext rdc, bool skipCache)
        {
            // Same contract as GetFormesAutorites: every requested id becomes a key, and an empty
            // request returns at once.
            var rv = new Dictionary<int, FormeAutorite>(idsAuteurs.Count);
            if (idsAuteurs.Count == 0)
            {
                return rv;
            }

            // A copy again, so that resolved ids can be removed without touching the input.
            var idsToDo = new List<int>(idsAuteurs);

            // PP en premier
            var idsPP = rdc.Auteur_AuteurPersonne.Where(ap => idsToDo.Contains(ap.IdAuteur)).ToDictionary(ap => ap.IdPersonne, ap => ap.IdAuteur);
            // The map is person id to author id. A person linked to two requested authors makes
            // the preceding ToDictionary throw.
            if (idsPP.Count > 0)
            {
                // The person service returns, for each person id, an array of ready-made strings
                // instead of a forms object. No normed or nominal choice is made for persons here.
                foreach (var kv in PersonneDataService.GetFormesAutoritesForLocalAuteurData(idsPP.Keys, rdc, skipCache))
                {
                    var id = kv.Key;
                    var libelles = kv.Value;

                    var idAuteur = idsPP[id];
                    // The array is read by index: 0 is the label, 1 is the heading form (FormeLH)
                    // and 2 is the compare string.
                    rv.Add(idAuteur, new FormeAutorite(libelles[0], libelles[1], libelles[2]) { IdCategorie = Categorie.IdPersonnePhysique });
                    // Only ids the person service resolved are removed. The others are retried as
                    // the later categories.
                    idsToDo.Remove(idAuteur);
                }
            }
            // formeNormee is fixed to true, so collectivités, congrès and the placeholder step
            // always use the normed form.
            GetFormesAutorites(rv, idsToDo, idsAuteurs, true, rdc, skipCache);
            return rv;
        }

        /// <summary>
        /// Fills rv for the ids still in idsToDo and removes them from it as they resolve. The
        /// caller must already have removed persons. It returns early as soon as nothing is left to
        /// resolve.
        /// </summary>
        public static void GetFormesAutorites(Dictionary<int, FormeAutorite> rv, List<int> idsToDo, ICollection<int> idsAuteurs, bool formeNormee, RefonteDataContext rdc, bool skipCache)
        {
            // Also reached when persons resolved every id. The placeholder step is then skipped
            // safely, because every id already has a key.
            if (idsToDo.Count == 0)
            {
                return;
            }

            // CP en second
            var idsCL = rdc.Auteur_AuteurCollectivite.Where(acl => idsToDo.Contains(acl.IdAuteur)).ToDictionary(acl => acl.IdCollectivite, acl => acl.IdAuteur);
            // The map is collectivité id to author id. It needs each collectivité to be linked to
            // at most one of the remaining authors, or ToDictionary throws.
            if (idsCL.Count > 0)
            {
                // The keys are copied to an array for the collectivité service. Returned entries
                // are keyed by collectivité id.
                foreach (var kv in CollectiviteDataService.GetFormesXml(idsCL.Keys.ToArray(), rdc, skipCache))
                {
                    var id = kv.Key;
                    var cfx = kv.Value;

                    // The same normed or nominal choice as for persons. The sort forms again come
                    // from GetSortFormes(false).
                    var libelle = formeNormee ? cfx.GetFormeNormee(false) : cfx.FormeNominale;

                    var idAuteur = idsCL[id];
                    // rv.Add throws on a duplicate key. This is why each resolved author is
                    // removed from idsToDo before the next category is queried.
                    rv.Add(idAuteur, new FormeAutorite(libelle, cfx.GetSortFormes(false)) { IdCategorie = Categorie.IdCollectivite });
                    idsToDo.Remove(idAuteur);
                }
            }
            // Stops before the congrès query when collectivités resolved everything left.
            if (idsToDo.Count == 0)
            {
                return;
            }

            // Cg en troisième
            var idsCG = rdc.Auteur_AuteurCongres.Where(acg => idsToDo.Contains(acg.IdAuteur)).ToDictionary(acg => acg.IdCongres, acg => acg.IdAuteur);
            // The map is congrès id to author id, with the same uniqueness need as the other
            // categories.
            if (idsCG.Count > 0)
            {
                foreach (var kv in CongresDataService.GetFormesXml(idsCG.Keys.ToArray(), rdc, skipCache))
                {
                    var id = kv.Key;
                    var cgfx = kv.Value;

                    // The same normed or nominal choice as the other categories.
                    var libelle = formeNormee ? cgfx.GetFormeNormee(false) : cgfx.FormeNominale;

                    var idAuteur = idsCG[id];
                    // The congrès forms expose SortFormes as a property, not through
                    // GetSortFormes(false). The compare string is still folded by the IList
                    // constructor.
                    rv.Add(idAuteur, new FormeAutorite(libelle, cgfx.SortFormes) { IdCategorie = Categorie.IdCongres });
                    idsToDo.Remove(idAuteur);
                }
            }
            // Stops before the unknown-author query when nothing is left.
            if (idsToDo.Count == 0)
            {
                return;
            }

            // Incon en dernier
            foreach (var ai in rdc.Auteur_AuteurInconnu.Where(ai => idsToDo.Contains(ai.IdAuteur)))
            {
                // An unknown author has only a free label, so that label is both the display form
                // and, once normalised, the compare string. The two-string constructor also copies
                // it into FormeLH.
                rv.Add(ai.IdAuteur, new FormeAutorite(ai.Libelle, FrenchCulture.NormalizeCompareString(ai.Libelle)) { IdCategorie = Categorie.IdInconnu });
            }

            // Any id still missing after the four category passes gets a placeholder whose label
            // and sort form are both "AU" followed by the id, tagged as Inconnu. For id 42 that
            // gives "AU42". Callers can therefore index the result by any requested id without a
            // KeyNotFoundException.
            rv.EnsureKeysExist(idsAuteurs, id => new FormeAutorite("AU" + id, "AU" + id) { IdCategorie = Categorie.IdInconnu });
        }

        #region Item Data

        /// <summary>
        /// Appends the notes of one ObvoLio notice to the given list. It never clears the list
        /// first, so existing entries stay in front.
        /// </summary>
        private static void GetNotes(string idNoticeObvoLio, RefonteDataContext refonteDataContext, IList<AuteurData.Note> auteurDataNotes)
        {
            // A null result, such as a notice with no notes, leaves the list as it was.
            var notes = ObvoLioDataService.GetNotes(idNoticeObvoLio, refonteDataContext);
            if (notes != null)
            {
                foreach (var obvoLioNote in notes)
                {
                    // Only the caption and the text of each note are copied.
                    auteurDataNotes.Add(new AuteurData.Note
                    {
                        Libelle = obvoLioNote.Libelle,
                        Texte = obvoLioNote.Texte
                    });
                }
            }
        }
        #endregion

        #region Titre de Forme Data

        /// <summary>
        /// Fills person details from the ObvoLio notice first and the local fiche second. Any local
        /// value that is present overwrites the ObvoLio value, and the local forms are applied last.
        /// The Source texts from both origins are concatenated into SourceNote.
        /// </summary>
        private void FillPersonneData(AuteurData ad, int idPersonne, RefonteDataContext rdc)
        {
            // Fills the person part of the detail view and records the person id it came from.
            ad.IdPersonne = idPersonne;
            ad.CategorieAuteur = GetCategorie(Categorie.IdPersonnePhysique);

            // These captions tell the display that DateDebut and DateFin are the birth and death
            // dates for a person.
            ad.DateDebutTexte = "Date de naissance";
            ad.DateFinTexte = "Date de mort";

            // The Welnolia number is derived from the person id alone, so it is set even when no
            // ObvoLio notice or fiche exists.
            ad.NoWelnolia = Personne.NoCalipseAuteur(idPersonne);

            var sb = new StringBuilder();

            // First() throws if the person row is missing. The link row from Auteur_AuteurPersonne
            // is expected to point to an existing person.
            var res = rdc.Personne_Personne
                .Where(pp => pp.Id == idPersonne)
                .Select(pp => new { Personne = pp, pp.Personne_Fiche, pp.Personne_NoticeObvoLio })
                .First();
            // Creation and update data come from the person row, not from the author row.
            var p = res.Personne;
            CommonDataUtils.SetCreationMiseAJour(ad, p);

            // Gestion data is taken from the person history rows for this person only.
            CommonDataUtils.SetGestionData(ad, p, rdc.Personne_Historique, ph => ph.IdPersonne == idPersonne);
            // Block-gestion data of the person record uses the person service's caption list,
            // which is separate from the author-level list.
            CommonDataUtils.SetBlockGestionDataList(ad, m_PersonneDataService.m_BlockGestionList, rdc.Personne_Gestion, pg => pg.IdPersonne == idPersonne);

            ad.Ingres_au_cnonotice = p.Ingres_au_cnonotice;
            // IdMatiere stays null when the person is not used as a subject authority.
            ad.IdMatiere = p.Matiere_AutoritePersonne == null ? null : p.Matiere_AutoritePersonne.IdAutorite;
            // ObvoLio
            var bnfp = (ObvoLio_Personne)null;

            // A person with no ObvoLio notice skips the whole ObvoLio block. All values then come
            // from the fiche and the local forms.
            if (res.Personne_NoticeObvoLio != null)
            {
                bnfp = res.Personne_NoticeObvoLio.ObvoLio_Personne;
            }

            if (bnfp != null)
            {
                // Every value in this block is a baseline. Many of them are overwritten below when
                // the local fiche has a value.
                ad.NoObvoLio = ObvoLio_Notice.NoObvoLioComplet(bnfp.IdNotice);
                ad.CreationObvoLioQuand = bnfp.QuandCreation.ToDisplayWeekdayDate();
                ad.ARK = bnfp.ARK;
                ad.ISNI = bnfp.ISNI;
                // With no authority notice row, a blank ObvoLio_NoticeAutorite is used, so NPU takes
                // that type's default for Supprime.
                ad.NPU = (rdc.ObvoLio_NoticeAutorite.SingleOrDefault(n => n.IdNotice == bnfp.IdNotice) ?? new ObvoLio_NoticeAutorite()).Supprime;
                // The If lookups are used on these ObvoLio ids, so an id with no match gives no
                // label instead of failing.
                ad.Sexe = m_GlobalDataService.GetSexeIf(bnfp.IdSexe);
                ad.Nationalite = m_GlobalDataService.GetLocaliteIf(bnfp.IdNationalite);
                ad.DateDebut = bnfp.DateNaissance.ToDisplayDateString();
                ad.DateFin = bnfp.DateMort.ToDisplayDateString();
                // Epoch and period are worked out from the ObvoLio birth and death dates through
                // out parameters. The ids are then turned into labels.
                byte epoque, periode;
                PersonneDataService.GetEpoquePeriodeHistorique(bnfp.DateNaissance, bnfp.DateMort, out epoque, out periode);
                ad.Epoque = m_PersonneDataService.GetEpoqueIf(epoque);
                ad.PeriodeHistorique = m_PersonneDataService.GetPeriodeHistoriqueIf(periode);
                // Writing and translation languages are stored as id lists and turned into one
                // display string.
                ad.LanguesEcriture = m_GlobalDataService.IdLanguesToString(bnfp.IdLanguesEcriture);
                ad.LanguesTraduction = m_GlobalDataService.IdLanguesToString(bnfp.IdLanguesTraduction);
                GetNotes(bnfp.IdNotice, rdc, ad.Notes);

                // The ObvoLio source is written first, so SourceNote reads ObvoLio text before
                // local text.
                sb.AppendLineIf(bnfp.Source);
                // ObvoLio forms are applied in id order. If several are authorised forms, the last one
                // wins.
                foreach (var pf in bnfp.ObvoLio_PersonneForme.OrderBy(pf => pf.Id))
                {
                    // Any form type other than authorised, rejected or parallel throws. Adding a
                    // form type needs a new case here.
                    switch (pf.IdTypeForme)
                    {
                        case TypeForme.IdAutorite:
                            ad.FormeAutorite = pf.FormeNormee;
                            ad.FormeNominaleAutorite = pf.FormeNominale;
                            break;
                        case TypeForme.IdRejetee:
                            ad.FormesRejetees.Add(pf.FormeNormee);
                            break;
                        case TypeForme.IdParallele:
                            ad.FormesParalleles.Add(pf.FormeNormee);
                            break;
                        default:
                            throw new InvalidOperationException();
                    }
                }
            }

            // Reservoir

            var f = res.Personne_Fiche;
            // The local fiche is optional. Without it, the ObvoLio values stay as they were.
            if (f != null)
            {
                // Each fiche value replaces the ObvoLio one only when the fiche has it, so a blank
                // fiche field keeps the ObvoLio data.
                if (f.IdSexe.HasValue)
                {
                    ad.Sexe = m_GlobalDataService.GetSexeIf(f.IdSexe.Value);
                }

                if (f.IdNationalite.HasValue)
                {
                    ad.Nationalite = m_GlobalDataService.GetLocaliteIf(f.IdNationalite.Value);
                    // Zero means there is no second nationality.
                    if (f.IdNationalite2 != 0)
                    {
                        // The second nationality uses GetLocalite, not GetLocaliteIf, so its id is
                        // expected to exist. The result reads as "first, second".
                        ad.Nationalite += ", " + m_GlobalDataService.GetLocalite(f.IdNationalite2);
                    }
                }
                if (!string.IsNullOrEmpty(f.NoteNationalite))
                {
                    ad.NoteNationalite = f.NoteNationalite;
                }

                // This is assigned with no presence test, unlike the surrounding fields, so the
                // local fiche always decides this value.
                ad.PaysDeNaissance = m_GlobalDataService.GetLocaliteIf(f.IdPaysNaissance);
                // Fiche dates are tested for null only. An empty string therefore still replaces
                // the ObvoLio date.
                if (f.DateNaissance != null)
                {
                    ad.DateDebut = f.DateNaissance.ToDisplayDateString();
                }
                if (f.DateMort != null)
                {
                    ad.DateFin = f.DateMort.ToDisplayDateString();
                }
                if (f.IdEpoque.HasValue)
                {
                    ad.Epoque = m_PersonneDataService.GetEpoqueIf(f.IdEpoque.Value);
                }
                if (f.IdPeriodeHistorique.HasValue)
                {
                    ad.PeriodeHistorique = m_PersonneDataService.GetPeriodeHistoriqueIf(f.IdPeriodeHistorique.Value);
                }
                if (!string.IsNullOrEmpty(f.Commentaire))
                {
                    ad.Commentaire = f.Commentaire;
                }
                // Profession and its note are assigned with no presence test, so the fiche decides
                // them, even when they are empty.
                ad.Profession = m_PersonneDataService.GetProfessionIf(f.IdProfession);
                ad.NoteProfession = f.NoteProfession;
                // A null language list keeps the ObvoLio languages. A non-null list replaces them,
                // even if it is empty.
                if (f.IdLanguesEcriture != null)
                {
                    ad.LanguesEcriture = m_GlobalDataService.IdLanguesToString(f.IdLanguesEcriture);
                }
                if (f.IdLanguesTraduction != null)
                {
                    ad.LanguesTraduction = m_GlobalDataService.IdLanguesToString(f.IdLanguesTraduction);
                }

                // The local source follows the ObvoLio source on its own line.
                sb.AppendLineIf(f.Source);
            }

            // Local forms are applied after all ObvoLio data, so a local authorised form always
            // has the final say.
            foreach (var pf in p.Personne_Forme.OrderBy(pf => pf.IdTypeForme).ThenBy(pf => pf.RangForme))
            {
                switch (pf.IdTypeForme)
                {
                    case TypeForme.IdAutorite:
                        if (ad.FormeAutorite != null)
                        {
                            // When the ObvoLio notice already supplied an authorised form, the local
                            // authorised form replaces it and the ObvoLio one is pushed to the front
                            // of the rejected forms, so it is not lost. Forms are ordered by type
                            // then rank, so the authorised form is handled before the local
                            // rejected forms are appended after it.
                            ad.FormesRejetees.Insert(0, ad.FormeAutorite);
                        }
                        ad.FormeAutorite = pf.FormeNormee;
                        ad.FormeNominaleAutorite = pf.FormeNominale;
                        break;
                    case TypeForme.IdRejetee:
                        // Local rejected forms are added after any ObvoLio ones and after a
                        // displaced ObvoLio authorised form.
                        ad.FormesRejetees.Add(pf.FormeNormee);
                        break;
                    case TypeForme.IdParallele:
                        ad.FormesParalleles.Add(pf.FormeNormee);
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }

            // Both sources are joined in one note, ObvoLio first.
            ad.SourceNote = sb.ToString();
        }

        /// <summary>
        /// A reduced fill with ObvoLio data only. It returns with just the category and the date
        /// captions when the person has no ObvoLio notice.
        /// </summary>
        private void FillPersonneDataObvoLio(AuteurDataObvoLio adb, int idPersonne, RefonteDataContext refonteDataContext)
        {
            // Category and captions are set before the notice lookup, so they are present even
            // when the method returns early.
            adb.CategorieAuteur = GetCategorie(Categorie.IdPersonnePhysique);

            adb.DateDebutTexte = "Date de naissance";
            adb.DateFinTexte = "Date de mort";

            // The notice is found through the person's ObvoLio link. The first match is used when
            // there are several.
            var bnfp = refonteDataContext.ObvoLio_Personne.Where(bp => bp.Personne_NoticeObvoLio.IdPersonne == idPersonne).FirstOrDefault();
            if (bnfp == null)
            {
                return;
            }

            adb.NoObvoLio = ObvoLio_Notice.NoObvoLioComplet(bnfp.IdNotice);
            adb.CreationObvoLioQuand = bnfp.QuandCreation.ToDisplayWeekdayDate();
            // Unlike the full fill, no ARK, ISNI or deletion flag is set here.
            adb.Sexe = m_GlobalDataService.GetSexeIf(bnfp.IdSexe);
            adb.Nationalite = m_GlobalDataService.GetLocaliteIf(bnfp.IdNationalite);
            // A date made only of blanks counts as absent and leaves the previous value unchanged.
            if (bnfp.DateNaissance.Trim().Length != 0)
            {
                adb.DateDebut = bnfp.DateNaissance.ToDisplayDateString();
            }
            // The same blank test applies to the death date.
            if (bnfp.DateMort.Trim().Length != 0)
            {
                adb.DateFin = bnfp.DateMort.ToDisplayDateString();
            }
            adb.LanguesEcriture = m_GlobalDataService.IdLanguesToString(bnfp.IdLanguesEcriture);
            adb.LanguesTraduction = m_GlobalDataService.IdLanguesToString(bnfp.IdLanguesTraduction);
            GetNotes(bnfp.IdNotice, refonteDataContext, adb.Notes);

            // Notice forms are applied in id order. Only the normed form is kept, and the last
            // authorised form wins.
            foreach (var pf in bnfp.ObvoLio_PersonneForme.OrderBy(pf => pf.Id))
            {
                switch (pf.IdTypeForme)
                {
                    case TypeForme.IdAutorite:
                        adb.FormeAutorite = pf.FormeNormee;
                        break;
                    case TypeForme.IdRejetee:
                        adb.FormesRejetees.Add(pf.FormeNormee);
                        break;
                    case TypeForme.IdParallele:
                        adb.FormesParalleles.Add(pf.FormeNormee);
                        break;
                    default:
                        // An unexpected form type throws, as in the full fill.
                        throw new InvalidOperationException();
                }
            }
        }
        /// <summary>
        /// Same merge order as for persons: ObvoLio first, then local fiche overrides, then local
        /// forms. Source and address are built from both origins.
        /// </summary>
        private void FillCollectiviteData(AuteurData ad, int idCollectivite, RefonteDataContext rdc)
        {
            // Records the collectivité id and the category for the detail view.
            ad.IdCollectivite = idCollectivite;
            ad.CategorieAuteur = GetCategorie(Categorie.IdCollectivite);

            // For a collectivité, DateDebut and DateFin are creation and end dates.
            ad.DateDebutTexte = "Date de création";
            ad.DateFinTexte = "Date de fin";

            // The Welnolia number is derived from the collectivité id.
            ad.NoWelnolia = Collectivite.NoCalipseAuteur(idCollectivite);

            var sb = new StringBuilder();
            // A second builder gathers the postal address from both sources, in the same order as
            // the source note.
            var sbAdresse = new StringBuilder();

            // First() throws if the collectivité row is missing, so the author link must point to
            // an existing collectivité.
            var res = rdc.Collectivite_Collectivite
                .Where(cc => cc.Id == idCollectivite)
                .Select(cc => new { Collectivite = cc, cc.Collectivite_Fiche, cc.Collectivite_NoticeObvoLio })
                .First();
            var c = res.Collectivite;
            CommonDataUtils.SetCreationMiseAJour(ad, c);

            // Gestion and block-gestion data come from the collectivité tables and the
            // collectivité service's caption list.
            CommonDataUtils.SetGestionData(ad, c, rdc.Collectivite_Historique, ch => ch.IdCollectivite == idCollectivite);
            CommonDataUtils.SetBlockGestionDataList(ad, m_CollectiviteDataService.m_BlockGestionList, rdc.Collectivite_Gestion, cg => cg.IdCollectivite == idCollectivite);

            ad.Ingres_au_cnonotice = c.Ingres_au_cnonotice;
            // IdMatiere stays null when the collectivité is not a subject authority.
            ad.IdMatiere = c.Matiere_AutoriteCollectivite == null ? null : c.Matiere_AutoriteCollectivite.IdAutorite;

            // The genre id is kept apart from its label so the international check at the end can
            // test it.
            byte? genre = null;
            // ObvoLio
            var bnfc = (ObvoLio_Collectivite)null;

            if (res.Collectivite_NoticeObvoLio != null)
            {
                bnfc = res.Collectivite_NoticeObvoLio.ObvoLio_Collectivite;
            }

            if (bnfc != null)
            {
                ad.NoObvoLio = ObvoLio_Notice.NoObvoLioComplet(bnfc.IdNotice);
                ad.CreationObvoLioQuand = bnfc.QuandCreation.ToDisplayWeekdayDate();
                ad.ARK = bnfc.ARK;
                ad.ISNI = bnfc.ISNI;
                // With no authority notice row, a blank ObvoLio_NoticeAutorite gives the default
                // deletion flag.
                ad.NPU = (rdc.ObvoLio_NoticeAutorite.SingleOrDefault(n => n.IdNotice == bnfc.IdNotice) ?? new ObvoLio_NoticeAutorite()).Supprime;
                ad.GenreCollectivite = m_CollectiviteDataService.GetGenreIf(bnfc.IdGenre);
                // The ObvoLio genre is recorded first. A fiche genre replaces it below.
                genre = bnfc.IdGenre;
                ad.Nationalite = m_GlobalDataService.GetLocaliteIf(bnfc.IdNationalite);
                // Trim needs the ObvoLio date strings to be non-null. A value made only of blanks
                // keeps whatever was already there.
                if (bnfc.DateDebut.Trim().Length != 0)
                {
                    ad.DateDebut = bnfc.DateDebut.ToDisplayDateString();
                }
                if (bnfc.DateFin.Trim().Length != 0)
                {
                    ad.DateFin = bnfc.DateFin.ToDisplayDateString();
                }
                ad.LanguesEcriture = m_GlobalDataService.IdLanguesToString(bnfc.IdLanguesEcriture);
                ad.LanguesTraduction = m_GlobalDataService.IdLanguesToString(bnfc.IdLanguesTraduction);
                GetNotes(bnfc.IdNotice, rdc, ad.Notes);

                sb.AppendLineIf(bnfc.Source);
                // The ObvoLio address comes before the local one.
                sbAdresse.AppendLineIf(bnfc.Adresse);
                // ObvoLio forms are applied in id order, and the last authorised form wins.
                foreach (var cf in bnfc.ObvoLio_CollectiviteForme.OrderBy(cf => cf.Id))
                {
                    switch (cf.IdTypeForme)
                    {
                        case TypeForme.IdAutorite:
                            ad.FormeAutorite = cf.FormeNormee;
                            ad.FormeNominaleAutorite = cf.FormeNominale;
                            break;
                        case TypeForme.IdRejetee:
                            ad.FormesRejetees.Add(cf.FormeNormee);
                            break;
                        case TypeForme.IdParallele:
                            ad.FormesParalleles.Add(cf.FormeNormee);
                            break;
                        default:
                            throw new InvalidOperationException();
                    }
                }
            }

            // Reservoir

            var f = res.Collectivite_Fiche;
            if (f != null)
            {
                // A fiche genre replaces both the label and the id that the international check
                // uses.
                if (f.IdGenre.HasValue)
                {
                    ad.GenreCollectivite = m_CollectiviteDataService.GetGenreIf(f.IdGenre.Value);
                    genre = f.IdGenre;
                }
                if (f.IdNationalite.HasValue)
                {
                    ad.Nationalite = m_GlobalDataService.GetLocaliteIf(f.IdNationalite.Value);
                    // Zero means no second nationality. Otherwise its label is appended after a
                    // comma.
                    if (f.IdNationalite2 != 0)
                    {
                        ad.Nationalite += ", " + m_GlobalDataService.GetLocalite(f.IdNationalite2);
                    }
                }
                if (!string.IsNullOrEmpty(f.NoteNationalite))
                {
                    ad.NoteNationalite = f.NoteNationalite;
                }
                // Fiche dates are only tested for null, so an empty string replaces the ObvoLio
                // date.
                if (f.DateDebut != null)
                {
                    ad.DateDebut = f.DateDebut.ToDisplayDateString();
                }
                if (f.DateFin != null)
                {
                    ad.DateFin = f.DateFin.ToDisplayDateString();
                }
                if (!string.IsNullOrEmpty(f.Commentaire))
                {
                    ad.Commentaire = f.Commentaire;
                }
                // A non-null fiche language list replaces the ObvoLio languages, even if it is
                // empty.
                if (f.IdLanguesEcriture != null)
                {
                    ad.LanguesEcriture = m_GlobalDataService.IdLanguesToString(f.IdLanguesEcriture);
                }
                if (f.IdLanguesTraduction != null)
                {
                    ad.LanguesTraduction = m_GlobalDataService.IdLanguesToString(f.IdLanguesTraduction);
                }

                sb.AppendLineIf(f.Source);
                // The local address follows the ObvoLio address on its own line.
                sbAdresse.AppendLineIf(f.Adresse);
            }

            // Local forms are sorted by type then rank and applied after all ObvoLio data.
            foreach (var cf in c.Collectivite_Forme.OrderBy(cf => cf.IdTypeForme).ThenBy(cf => cf.RangForme))
            {
                switch (cf.IdTypeForme)
                {
                    case TypeForme.IdAutorite:
                        if (ad.FormeAutorite != null)
                        {
                            // The local authorised form overrides the ObvoLio one in the same way as
                            // for persons, and the displaced ObvoLio form goes first among the
                            // rejected forms.
                            ad.FormesRejetees.Insert(0, ad.FormeAutorite);
                        }
                        ad.FormeAutorite = cf.FormeNormee;
                        ad.FormeNominaleAutorite = cf.FormeNominale;
                        break;
                    case TypeForme.IdRejetee:
                        ad.FormesRejetees.Add(cf.FormeNormee);
                        break;
                    case TypeForme.IdParallele:
                        ad.FormesParalleles.Add(cf.FormeNormee);
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }

            // The source note and address join both origins, ObvoLio first.
            ad.SourceNote = sb.ToString();

            ad.Adresse = sbAdresse.ToString();

            // For this genre the nationality is always blanked. The check runs after both the ObvoLio
            // and local passes, so it wins over whichever source set the nationality, and genre
            // holds the local value when one exists.
            if (genre == Constants.Collectivite.Genre.IdInternationale)
            {
                ad.Nationalite = string.Empty;
            }
        }

        /// <summary>
        /// ObvoLio-only fill for a collectivité. It returns with only the category and date
        /// captions when there is no ObvoLio notice.
        /// </summary>
        private void FillCollectiviteDataObvoLio(AuteurDataObvoLio adb, int idCollectivite, RefonteDataContext refonteDataContext)
        {
            adb.CategorieAuteur = GetCategorie(Categorie.IdCollectivite);

            adb.DateDebutTexte = "Date de création";
            adb.DateFinTexte = "Date de fin";

            // The notice is found through the collectivité's ObvoLio link, and the first match is
            // used.
            var bnfc = refonteDataContext.ObvoLio_Collectivite.Where(bc => bc.Collectivite_NoticeObvoLio.IdCollectivite == idCollectivite).FirstOrDefault();
            if (bnfc == null)
            {
                return;
            }

            adb.NoObvoLio = ObvoLio_Notice.NoObvoLioComplet(bnfc.IdNotice);
            adb.CreationObvoLioQuand = bnfc.QuandCreation.ToDisplayWeekdayDate();
            // GetGenreIf gives no label for an unknown genre id instead of failing.
            adb.GenreCollectivite = m_CollectiviteDataService.GetGenreIf(bnfc.IdGenre);
            adb.Nationalite = m_GlobalDataService.GetLocaliteIf(bnfc.IdNationalite);
            // Trim needs non-null dates, and a date made only of blanks is skipped.
            if (bnfc.DateDebut.Trim().Length != 0)
            {
                adb.DateDebut = bnfc.DateDebut.ToDisplayDateString();
            }
            if (bnfc.DateFin.Trim().Length != 0)
            {
                adb.DateFin = bnfc.DateFin.ToDisplayDateString();
            }
            adb.LanguesEcriture = m_GlobalDataService.IdLanguesToString(bnfc.IdLanguesEcriture);
            adb.LanguesTraduction = m_GlobalDataService.IdLanguesToString(bnfc.IdLanguesTraduction);
            GetNotes(bnfc.IdNotice, refonteDataContext, adb.Notes);

            // Only normed forms are copied, in id order, and the last authorised form wins.
            foreach (var cf in bnfc.ObvoLio_CollectiviteForme.OrderBy(cf => cf.Id))
            {
                switch (cf.IdTypeForme)
                {
                    case TypeForme.IdAutorite:
                        adb.FormeAutorite = cf.FormeNormee;
                        break;
                    case TypeForme.IdRejetee:
                        adb.FormesRejetees.Add(cf.FormeNormee);
                        break;
                    case TypeForme.IdParallele:
                        adb.FormesParalleles.Add(cf.FormeNormee);
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }
        /// <summary>
        /// Same merge order as for collectivités, but without the blanked nationality and without
        /// the subject (Matiere) link.
        /// </summary>
        private void FillCongresData(AuteurData ad, int idCongres, RefonteDataContext rdc)
        {
            // Records the congrès id and the category for the detail view.
            ad.IdCongres = idCongres;
            ad.CategorieAuteur = GetCategorie(Categorie.IdCongres);

            // For a congrès, the dates are creation and end dates.
            ad.DateDebutTexte = "Date de création";
            ad.DateFinTexte = "Date de fin";

            // The Welnolia number is derived from the congrès id.
            ad.NoWelnolia = Congres.NoCalipseAuteur(idCongres);

            var sb = new StringBuilder();
            var sbAdresse = new StringBuilder();

            // First() throws if the congrès row is missing.
            var res = rdc.Congres_Congres
                .Where(cc => cc.Id == idCongres)
                .Select(cc => new { Congres = cc, cc.Congres_Fiche, cc.Congres_NoticeObvoLio })
                .First();
            var c = res.Congres;
            CommonDataUtils.SetCreationMiseAJour(ad, c);

            // Gestion and block-gestion data come from the congrès tables and the congrès
            // service's caption list.
            CommonDataUtils.SetGestionData(ad, c, rdc.Congres_Historique, ch => ch.IdCongres == idCongres);
            CommonDataUtils.SetBlockGestionDataList(ad, m_CongresDataService.m_BlockGestionList, rdc.Congres_Gestion, cg => cg.IdCongres == idCongres);

            // No subject authority id is set for a congrès.
            ad.Ingres_au_cnonotice = c.Ingres_au_cnonotice;

            // ObvoLio
            var bnfc = (ObvoLio_Congres)null;

            // Without an ObvoLio notice the block is skipped, and only fiche data and local forms
            // fill the object.
            if (res.Congres_NoticeObvoLio != null)
            {
                bnfc = res.Congres_NoticeObvoLio.ObvoLio_Congres;
            }

            if (bnfc != null)
            {
                ad.NoObvoLio = ObvoLio_Notice.NoObvoLioComplet(bnfc.IdNotice);
                ad.CreationObvoLioQuand = bnfc.QuandCreation.ToDisplayWeekdayDate();
                ad.ARK = bnfc.ARK;
                ad.ISNI = bnfc.ISNI;
                // A missing authority notice row gives the default deletion flag of a blank
                // ObvoLio_NoticeAutorite.
                ad.NPU = (rdc.ObvoLio_NoticeAutorite.SingleOrDefault(n => n.IdNotice == bnfc.IdNotice) ?? new ObvoLio_NoticeAutorite()).Supprime;
                // This uses GetGenre, not GetGenreIf, so the genre id is expected to be valid.
                ad.GenreCongres = m_CongresDataService.GetGenre(bnfc.IdGenre);
                ad.Nationalite = m_GlobalDataService.GetLocaliteIf(bnfc.IdNationalite);
                // Trim needs non-null ObvoLio dates, and blank dates keep the earlier value.
                if (bnfc.DateDebut.Trim().Length != 0)
                {
                    ad.DateDebut = bnfc.DateDebut.ToDisplayDateString();
                }
                if (bnfc.DateFin.Trim().Length != 0)
                {
                    ad.DateFin = bnfc.DateFin.ToDisplayDateString();
                }
                ad.LanguesEcriture = m_GlobalDataService.IdLanguesToString(bnfc.IdLanguesEcriture);
                ad.LanguesTraduction = m_GlobalDataService.IdLanguesToString(bnfc.IdLanguesTraduction);
                GetNotes(bnfc.IdNotice, rdc, ad.Notes);

                sb.AppendLineIf(bnfc.Source);
                sbAdresse.AppendLineIf(bnfc.Adresse);
                // ObvoLio forms are applied in id order, and the last authorised form wins.
                foreach (var cf in bnfc.ObvoLio_CongresForme.OrderBy(cf => cf.Id))
                {
                    switch (cf.IdTypeForme)
                    {
                        case TypeForme.IdAutorite:
                            ad.FormeAutorite = cf.FormeNormee;
                            ad.FormeNominaleAutorite = cf.FormeNominale;
                            break;
                        case TypeForme.IdRejetee:
                            ad.FormesRejetees.Add(cf.FormeNormee);
                            break;
                        case TypeForme.IdParallele:
                            ad.FormesParalleles.Add(cf.FormeNormee);
                            break;
                        default:
                            throw new InvalidOperationException();
                    }
                }
            }

            // Reservoir

            var f = res.Congres_Fiche;
            if (f != null)
            {
                if (f.IdGenre.HasValue)
                {
                    // A fiche genre replaces the ObvoLio genre, again through GetGenre, so the id
                    // is expected to exist.
                    ad.GenreCongres = m_CongresDataService.GetGenre(f.IdGenre.Value);
                }
                if (f.IdNationalite.HasValue)
                {
                    ad.Nationalite = m_GlobalDataService.GetLocaliteIf(f.IdNationalite.Value);
                    // Zero means no second nationality.
                    if (f.IdNationalite2 != 0)
                    {
                        ad.Nationalite += ", " + m_GlobalDataService.GetLocalite(f.IdNationalite2);
                    }
                }
                if (!string.IsNullOrEmpty(f.NoteNationalite))
                {
                    ad.NoteNationalite = f.NoteNationalite;
                }
                // Fiche dates are tested for null only, so an empty string still replaces the
                // ObvoLio date.
                if (f.DateDebut != null)
                {
                    ad.DateDebut = f.DateDebut.ToDisplayDateString();
                }
                if (f.DateFin != null)
                {
                    ad.DateFin = f.DateFin.ToDisplayDateString();
                }
                if (!string.IsNullOrEmpty(f.Commentaire))
                {
                    ad.Commentaire = f.Commentaire;
                }
                // A non-null fiche language list replaces the ObvoLio languages.
                if (f.IdLanguesEcriture != null)
                {
                    ad.LanguesEcriture = m_GlobalDataService.IdLanguesToString(f.IdLanguesEcriture);
                }
                if (f.IdLanguesTraduction != null)
                {
                    ad.LanguesTraduction = m_GlobalDataService.IdLanguesToString(f.IdLanguesTraduction);
                }

                sb.AppendLineIf(f.Source);
                sbAdresse.AppendLineIf(f.Adresse);
            }

            // Local forms are sorted by type then rank and applied last.
            foreach (var cf in c.Congres_Forme.OrderBy(cf => cf.IdTypeForme).ThenBy(cf => cf.RangForme))
            {
                switch (cf.IdTypeForme)
                {
                    case TypeForme.IdAutorite:
                        if (ad.FormeAutorite != null)
                        {
                            // The local authorised form overrides the ObvoLio one, and the ObvoLio form is
                            // kept at the head of the rejected forms.
                            ad.FormesRejetees.Insert(0, ad.FormeAutorite);
                        }
                        ad.FormeAutorite = cf.FormeNormee;
                        ad.FormeNominaleAutorite = cf.FormeNominale;
                        break;
                    case TypeForme.IdRejetee:
                        ad.FormesRejetees.Add(cf.FormeNormee);
                        break;
                    case TypeForme.IdParallele:
                        ad.FormesParalleles.Add(cf.FormeNormee);
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }

            ad.SourceNote = sb.ToString();

            // The address joins the ObvoLio and local addresses in that order.
            ad.Adresse = sbAdresse.ToString();
        }

        /// <summary>
        /// ObvoLio-only fill for a congrès. It stops after the category and captions when there is
        /// no notice.
        /// </summary>
        private void FillCongresDataObvoLio(AuteurDataObvoLio adb, int idCongres, RefonteDataContext refonteDataContext)
        {
            adb.CategorieAuteur = GetCategorie(Categorie.IdCongres);

            adb.DateDebutTexte = "Date de création";
            adb.DateFinTexte = "Date de fin";

            // The notice is found through the congrès's ObvoLio link, and the first match is used.
            var bnfc = refonteDataContext.ObvoLio_Congres.Where(bc => bc.Congres_NoticeObvoLio.IdCongres == idCongres).FirstOrDefault();
            if (bnfc == null)
            {
                return;
            }

            adb.NoObvoLio = ObvoLio_Notice.NoObvoLioComplet(bnfc.IdNotice);
            adb.CreationObvoLioQuand = bnfc.QuandCreation.ToDisplayWeekdayDate();
            // GetGenre, not GetGenreIf, so the ObvoLio genre id is expected to exist.
            adb.GenreCongres = m_CongresDataService.GetGenre(bnfc.IdGenre);
            adb.Nationalite = m_GlobalDataService.GetLocaliteIf(bnfc.IdNationalite);
            // Trim needs non-null dates, and blank dates are skipped.
            if (bnfc.DateDebut.Trim().Length != 0)
            {
                adb.DateDebut = bnfc.DateDebut.ToDisplayDateString();
            }
            if (bnfc.DateFin.Trim().Length != 0)
            {
                adb.DateFin = bnfc.DateFin.ToDisplayDateString();
            }
            adb.LanguesEcriture = m_GlobalDataService.IdLanguesToString(bnfc.IdLanguesEcriture);
            adb.LanguesTraduction = m_GlobalDataService.IdLanguesToString(bnfc.IdLanguesTraduction);
            GetNotes(bnfc.IdNotice, refonteDataContext, adb.Notes);

            // Only normed forms are copied, in id order, and the last authorised form wins.
            foreach (var cf in bnfc.ObvoLio_CongresForme.OrderBy(cf => cf.Id))
            {
                switch (cf.IdTypeForme)
                {
                    case TypeForme.IdAutorite:
                        adb.FormeAutorite = cf.FormeNormee;
                        break;
                    case TypeForme.IdRejetee:
                        adb.FormesRejetees.Add(cf.FormeNormee);
                        break;
                    case TypeForme.IdParallele:
                        adb.FormesParalleles.Add(cf.FormeNormee);
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }
        }
        #endregion

        #endregion

        #region main lists fill

        /// <summary>
        /// The result is keyed by EntiteReference.Id. ToDictionary throws if two entries carry the
        /// same reference id.
        /// </summary>
        public static Dictionary<int, AuteurListData2> GetAuteurListData2(int[] uniqueIdsAuteur, RefonteDataContext rdc)
        {
            // The list-data variant reuses the search loader with forSearchEngine false and
            // unwraps listData, keyed by the entity id.
            return GetAuteurSearchData(uniqueIdsAuteur, false, rdc)
             .Values.ToDictionary(
                msd => msd.listData.EntiteReference.Id,
                msd => msd.listData);
        }
        /// <summary>
        /// The search-engine variant: unknown authors get searchFormes, and the category services
        /// are told to fill data for indexing.
        /// </summary>
        public static Dictionary<int, AuteurSearchData> GetAuteurSearchData(int[] uniqueIdsAuteur, RefonteDataContext rdc)
        {
            return GetAuteurSearchData(uniqueIdsAuteur, true, rdc);
        }

        /// <summary>
        /// Shared loader for search and list data. forSearchEngine decides whether unknown authors
        /// receive searchFormes or a plain ListForme. It is also passed through to the category
        /// services.
        /// </summary>
        private static Dictionary<int, AuteurSearchData> GetAuteurSearchData(int[] uniqueIdsAuteur, bool forSearchEngine, RefonteDataContext rdc)
        {
            // Gets the distinct direct links of the requested authors as a lookup from author to
            // linked authors. Links of the linked authors are not read.
            var liens = rdc.Auteur_Liaison.Where(al => uniqueIdsAuteur.Contains(al.IdAuteur)).Select(al => new { al.IdAuteur, al.IdAuteurLie }).Distinct()
                .ToLookup(x => x.IdAuteur, x => x.IdAuteurLie);

            // Linked authors are loaded too, because each entry's AuteursLies must point at
            // AuteurSearchData objects held in rv. Only the ids that were asked for are returned
            // at the end.
            var uniqueIdsAuteurExpanded = uniqueIdsAuteur.Union(liens.SelectMany(al => al)).ToList();

            // Union has already removed repeats, so this ToDictionary cannot meet a duplicate id.
            var rv = uniqueIdsAuteurExpanded.ToDictionary(id => id, id => new AuteurSearchData(id));

            // Categories
            var categories = rdc.Auteur_Auteur.Where(aa => uniqueIdsAuteurExpanded.Contains(aa.Id)).Select(aa => new { aa.Id, aa.IdCategorie }).ToArray();
            // Ids with no Auteur_Auteur row keep the default category and are left out of every
            // category pass below.
            foreach (var aa in categories)
            {
                var id = aa.Id;
                var idCategorie = aa.IdCategorie;
                var ad = rv[id];
                var ld = ad.listData;
                ld.IdCategorie = idCategorie;
            }

            // Distinctions Honorifiques
            var distinctions = rdc.Auteur_DistinctionObtenue.Where(ado => uniqueIdsAuteurExpanded.Contains(ado.IdAuteur) && ado.IdDistinctionHonorifique != null)
                .Select(ado => new { ado.IdAuteur, IdDistinctionHonorifique = ado.IdDistinctionHonorifique.Value })
                .Distinct()
                .ToLookup(x => x.IdAuteur, x => x.IdDistinctionHonorifique);

            // Prix littéraires
            var prix = rdc.Auteur_PrixLitteraireObtenu.Where(aplo => uniqueIdsAuteurExpanded.Contains(aplo.IdAuteur) && aplo.IdPrixLitteraire != null)
                .Select(aplo => new { aplo.IdAuteur, IdPrixLitteraire = aplo.IdPrixLitteraire.Value })
                .Distinct()
                .ToLookup(x => x.IdAuteur, x => x.IdPrixLitteraire);

            // Contributions
            var contribsOeuvres = rdc.Oeuvre_LiaisonAuteur.Where(ola => uniqueIdsAuteurExpanded.Contains(ola.IdAuteur))
                                  .Select(ola => new { ola.IdAuteur, ola.IdCodeContribution });
            // Contribution pairs from revue roots, which are merged with the oeuvre pairs next.
            var contribsERR = rdc.Enregistrement_RacineEditorialeRevueLiaisonAuteur.Where(ererla => uniqueIdsAuteurExpanded.Contains(ererla.IdAuteur))
                                  .Select(ererla => new { ererla.IdAuteur, ererla.IdCodeContribution });
            // Union removes duplicate (author, code) pairs, so each code appears at most once per
            // author.
            var contribs = contribsOeuvres
                                  .Union(contribsERR)
                                  .ToLookup(x => x.IdAuteur, x => x.IdCodeContribution);

            // Distrib des donnes dans la hierarchie
            foreach (var kv in rv)
            {
                var id = kv.Key;
                var ad = kv.Value;
                var ld = ad.listData;
                // A lookup returns an empty sequence for an id that is not present, so authors
                // with no distinction or prize get empty lists.
                ld.IdsDistinction = distinctions[id].ToList();
                ld.IdsPrixLitteraire = prix[id].ToList();
                // rv[id2] cannot miss, because every linked id was added to
                // uniqueIdsAuteurExpanded. Links are followed only one level deep: a linked
                // author's own links are not loaded, and its lookup gives an empty list.
                ad.AuteursLies = liens[id].Select(id2 => rv[id2]).ToList();
                // The sequence is the lookup's group, held in memory, and is not copied to a new
                // list.
                ad.idsContribution = contribs[id];
                // This is true when the author has any contribution on an oeuvre or a revue root.
                // Series contributions are not counted here.
                ad.hasEnregistrements = ad.idsContribution.Any();
            }

            // Personnes
            {
                // Category groups are taken from the in-memory category rows, so no further author
                // query is needed.
                int[] idsAuteurPP = categories.Where(aa => aa.IdCategorie == Categorie.IdPersonnePhysique).Select(mm => mm.Id).ToArray();
                if (idsAuteurPP.Length > 0)
                {
                    // The map goes from person id to the shared AuteurSearchData of the author.
                    // The person service fills those objects in place, and rv sees the changes.
                    PersonneDataService.FillAuteurSearchData(
                        rdc.Auteur_AuteurPersonne.Where(aap => idsAuteurPP.Contains(aap.IdAuteur))
                        .ToDictionary(aap => aap.IdPersonne, aap => rv[aap.IdAuteur]), forSearchEngine, rdc);
                }
            }

            // Collectivités
            {
                int[] idsAuteurCL = categories.Where(aa => aa.IdCategorie == Categorie.IdCollectivite).Select(mm => mm.Id).ToArray();
                if (idsAuteurCL.Length > 0)
                {
                    // The collectivité pass works the same way: collectivité id to the shared
                    // object, filled in place.
                    CollectiviteDataService.FillAuteurSearchData(
                        rdc.Auteur_AuteurCollectivite.Where(aac => idsAuteurCL.Contains(aac.IdAuteur))
                        .ToDictionary(aac => aac.IdCollectivite, aac => rv[aac.IdAuteur]), forSearchEngine, rdc);
                }
            }

            // Congrès
            {
                int[] idsAuteurCG = categories.Where(aa => aa.IdCategorie == Categorie.IdCongres).Select(mm => mm.Id).ToArray();
                if (idsAuteurCG.Length > 0)
                {
                    // The congrès pass works the same way: congrès id to the shared object, filled
                    // in place.
                    CongresDataService.FillAuteurSearchData(
                        rdc.Auteur_AuteurCongres.Where(aac => idsAuteurCG.Contains(aac.IdAuteur))
                        .ToDictionary(aac => aac.IdCongres, aac => rv[aac.IdAuteur]), forSearchEngine, rdc);
                }
            }

            // Inconnues

            {
                int[] idsAuteurIN = categories.Where(aa => aa.IdCategorie == Categorie.IdInconnu).Select(mm => mm.Id).ToArray();
                if (idsAuteurIN.Length > 0)
                {
                    // The display code is set for every unknown author, even one whose
                    // Auteur_AuteurInconnu row is missing.
                    foreach (var ad in idsAuteurIN)
                    {
                        // Unknown authors have no Welnolia number, so a display code is built in
                        // guillemets. For id 7 that gives "«AU7»".
                        rv[ad].listData.NoCalipse = "«AU" + ad + "»";
                    }

                    // Unknown authors are filled here from their free label, because no other
                    // service handles this category.
                    foreach (var ai in rdc.Auteur_AuteurInconnu.Where(aai => idsAuteurIN.Contains(aai.IdAuteur)))
                    {
                        var idAuteur = ai.IdAuteur;
                        var ad = rv[idAuteur];
                        var ld = ad.listData;
                        // For the search engine, the label becomes the single authorised form and
                        // the only sort form, with Welnolia as its source.
                        if (forSearchEngine)
                        {
                            ad.searchFormes = new SearchFormes
                            {
                                searchFormes = new List<SearchFormes.Forme>()
                                {
                                    new SearchFormes.Forme()
                                    {
                                        forme = ai.Libelle,
                                        idTypeForme = TypeForme.IdAutorite,
                                        source = Source.Welnolia
                                    }
                                },
                                sortFormes = new[] { ai.Libelle }
                            };
                        }
                        else
                        {
                            // For lists, the label is simply the displayed form.
                            ld.ListForme = ai.Libelle;
                        }
                    }
                }
            }

            // Only the requested ids are returned. The extra linked authors are reachable only
            // through AuteursLies.
            return uniqueIdsAuteur.ToDictionary(id => id, id => rv[id]);
        }

        /// <summary>
        /// Same expansion to linked authors as the search loader, but it fills export data.
        /// forMatiere is passed through to the category services.
        /// </summary>
        public static Dictionary<int, AuteurExportData> GetAuteurExportData(int[] uniqueIdsAuteur, bool forMatiere, RefonteDataContext rdc)
        {
            // Gets the distinct direct links of the requested authors, grouped by author.
            var liens = rdc.Auteur_Liaison.Where(al => uniqueIdsAuteur.Contains(al.IdAuteur)).Select(al => new { al.IdAuteur, al.IdAuteurLie }).Distinct()
                .ToLookup(x => x.IdAuteur, x => x.IdAuteurLie);

            // Linked authors are loaded as well, so that AuteursLies can point at objects in rv.
            var uniqueIdsAuteurExpanded = uniqueIdsAuteur.Union(liens.SelectMany(al => al)).ToList();

            // One export object per expanded id. Union has removed repeated ids.
            var rv = uniqueIdsAuteurExpanded.ToDictionary(id => id, id => new AuteurExportData(id));

            // Categories + note biographique
            var categories = rdc.Auteur_Auteur.Where(aa => uniqueIdsAuteurExpanded.Contains(aa.Id))
                .Select(aa => new { aa.Id, aa.IdCategorie, aa.NoteBiographique }).ToArray();
            foreach (var aa in categories)
            {
                var id = aa.Id;
                var idCategorie = aa.IdCategorie;

                var ad = rv[id];
                var ld = ad.listData;
                // The biography note is copied as stored, along with the category.
                ad.noteBiographique = aa.NoteBiographique;
                ld.IdCategorie = idCategorie;
            }

            // Distinctions Honorifiques
            var distinctions = rdc.Auteur_DistinctionObtenue.Where(ado => uniqueIdsAuteurExpanded.Contains(ado.IdAuteur) && ado.IdDistinctionHonorifique != null)
                .Select(ado => new { ado.IdAuteur, IdDistinctionHonorifique = ado.IdDistinctionHonorifique.Value })
                .Distinct()
                .ToLookup(x => x.IdAuteur, x => x.IdDistinctionHonorifique);

            // Export has no contribution data. Only distinctions and linked authors are spread
            // over the objects here.
            foreach (var kv in rv)
            {
                var id = kv.Key;

                var ad = kv.Value;
                var ld = ad.listData;
                ld.IdsDistinction = distinctions[id].ToList();
                // Links go one level deep. A linked author's own AuteursLies come out empty
                // because its links were not loaded.
                ad.AuteursLies = liens[id].Select(id2 => rv[id2]).ToList();
            }

            // Prix littéraires
            foreach (var aplo in rdc.Auteur_PrixLitteraireObtenu.Where(aplo => uniqueIdsAuteurExpanded.Contains(aplo.IdAuteur)).Select(aplo => new
            {
                aplo.IdAuteur,
                aplo.IdPrixLitteraire,
                pf = aplo.Global_PrixLitteraire.LibelleFr,
                aplo.Nom,
                aplo.DateAttribution,
                aplo.IdPrixLitteraireCode,
                aplo.IdPays
            }).ToArray())
            {
                // Each prize row adds one PrixLitteraire to its author. Repeated rows are not
                // merged.
                var idAuteur = aplo.IdAuteur;
                var ad = rv[idAuteur];

                // When neither the catalogue label nor the free name has text, Prix stays unset
                // but the entry is still added.
                var p = new AuteurExportData.PrixLitteraire();
                // The catalogue label of the prize takes priority, and only then is
                // IdPrixLitteraire recorded. Otherwise the free-text name is used, trimmed.
                if (aplo.pf != null && aplo.pf.Length > 0)
                {
                    p.Prix = aplo.pf;
                    p.IdPrixLitteraire = aplo.IdPrixLitteraire;
                }
                else if (aplo.Nom != null && aplo.Nom.Length > 0)
                {
                    p.Prix = aplo.Nom.Trim();
                }
                if (aplo.DateAttribution != null && aplo.DateAttribution.Length > 0)
                {
                    p.Millesime = aplo.DateAttribution.Trim();
                }
                if (aplo.IdPrixLitteraireCode != 0)
                {
                    // A leading "0" is added to the code. Code 3 becomes "03". Zero means no code.
                    p.MentionCode = "0" + aplo.IdPrixLitteraireCode;
                }
                // The country id is copied as is, zero included.
                p.IdPays = aplo.IdPays;
                ad.prixLitteraires.Add(p);
            }

            // Personnes
            {
                int[] idsAuteurPP = categories.Where(aa => aa.IdCategorie == Categorie.IdPersonnePhysique).Select(mm => mm.Id).ToArray();
                if (idsAuteurPP.Length > 0)
                {
                    // The map is person id to the shared export object. forMatiere is passed on to
                    // the person service, which fills the object in place.
                    PersonneDataService.FillAuteurExportData(
                        rdc.Auteur_AuteurPersonne.Where(aap => idsAuteurPP.Contains(aap.IdAuteur))
                        .ToDictionary(aap => aap.IdPersonne, aap => rv[aap.IdAuteur]), forMatiere, rdc);
                }
            }

            // Collectivités
            {
                int[] idsAuteurCL = categories.Where(aa => aa.IdCategorie == Categorie.IdCollectivite).Select(mm => mm.Id).ToArray();
                if (idsAuteurCL.Length > 0)
                {
                    // The collectivité pass fills the shared export objects in place the same way.
                    CollectiviteDataService.FillAuteurExportData(
                        rdc.Auteur_AuteurCollectivite.Where(aac => idsAuteurCL.Contains(aac.IdAuteur))
                        .ToDictionary(aac => aac.IdCollectivite, aac => rv[aac.IdAuteur]), forMatiere, rdc);
                }
            }

            // Congrès
            {
                int[] idsAuteurCG = categories.Where(aa => aa.IdCategorie == Categorie.IdCongres).Select(mm => mm.Id).ToArray();
                if (idsAuteurCG.Length > 0)
                {
                    // The congrès pass fills the shared export objects in place the same way.
                    CongresDataService.FillAuteurExportData(
                        rdc.Auteur_AuteurCongres.Where(aac => idsAuteurCG.Contains(aac.IdAuteur))
                        .ToDictionary(aac => aac.IdCongres, aac => rv[aac.IdAuteur]), forMatiere, rdc);
                }
            }

            // Inconnues

            {
                int[] idsAuteurIN = categories.Where(aa => aa.IdCategorie == Categorie.IdInconnu).Select(mm => mm.Id).ToArray();
                if (idsAuteurIN.Length > 0)
                {
                    // Unknown authors get one authorised export form whose three normed variants
                    // are all the free label.
                    foreach (var ai in rdc.Auteur_AuteurInconnu.Where(aai => idsAuteurIN.Contains(aai.IdAuteur)))
                    {
                        var idAuteur = ai.IdAuteur;
                        var ad = rv[idAuteur];
                        var ed = ad.listData;
                        ad.exportFormes = new ExportFormes()
                        {
                            exportFormes = new List<ExportFormes.Forme>()
                                {
                                    new ExportFormes.Forme()
                                    {
                                        formeNormee = ai.Libelle,
                                        formeNormeeLight = ai.Libelle,
                                        formeNormeeTete = ai.Libelle,
                                        idTypeForme = TypeForme.IdAutorite
                                    }
                                }
                        };
                        // Mise à zero des infos inutiles pour MDR
                        if (ed.IdsNationalite == null)
                        {
                            // Each empty default is set only when the field is still null, so
                            // values already present are kept.
                            ed.IdsNationalite = new int[0];
                        }
                        if (ed.DateDebutNaissance == null)
                        {
                            ed.DateDebutNaissance = "";
                        }
                        if (ed.DateFinMort == null)
                        {
                            ed.DateFinMort = "";
                        }
                        if (ed.IdsLangueEcriture == null)
                        {
                            ed.IdsLangueEcriture = new short[0];
                        }
                        if (ed.IdsLangueTraduction == null)
                        {
                            ed.IdsLangueTraduction = new short[0];
                        }
                    }
                }
            }
            // Only the requested ids are returned. The linked authors loaded for AuteursLies are
            // not keys of the result.
            return uniqueIdsAuteur.ToDictionary(id => id, id => rv[id]);
        }
        #endregion

        #region SearchEngine Miscellaneous

        /// <summary>
        /// Builds a text report, one line per kind of dependency, listing what still refers to the
        /// author. The report does not block deletion itself. Only the first matching category link
        /// is inspected.
        /// </summary>
        public static AuteurDeleteData GetAuteurDeletionImpact(int idAuteur, bool testObvoLio, RefonteDataContext rdc)
        {
            // Checks one author for remaining references. Message lists one line per kind found,
            // with its count, and UtilisationMatiere is set apart when the linked record is a
            // subject authority.
            var rv = new AuteurDeleteData();
            var sb = new StringBuilder();
            // One counter is reused for every check, and each check overwrites it before use.
            int i;

            // SingleOrDefault gives null for an unknown id, which then becomes
            // EntityNotFoundException.
            var aa = rdc.Auteur_Auteur.SingleOrDefault(a => a.Id == idAuteur);
            if (aa == null)
            {
                throw new EntityNotFoundException(typeof(AuteurData), idAuteur);
            }

            // With testObvoLio, every incoming link counts. Otherwise only links whose source is
            // Welnolia count.
            if (testObvoLio)
            {
                i = aa.Liaison_AuteurLie.Count();
            }
            else
            {
                // The enum is cast to Int16 so that it compares with the IdSource column.
                i = aa.Liaison_AuteurLie.Where(l => l.IdSource == (Int16)Source.Welnolia).Count();
            }
            // A line is written only for a count above zero. An empty Message therefore means none
            // of these references were found.
            if (i != 0)
            {
                sb.AppendFormat("Fiche Auteur liée à d'autres auteur ({0})", i).AppendLine();
            }

            // Rédaction, revue, oeuvre and series links to the author row itself are counted
            // whatever its category.
            i = aa.Enregistrement_RedactionTitreLiaisonAuteur.Count();
            if (i != 0)
            {
                sb.AppendFormat("Fiche Auteur liée en rédaction ({0})", i).AppendLine();
            }

            i = aa.Enregistrement_RacineEditorialeRevueLiaisonAuteur.Count();
            if (i != 0)
            {
                sb.AppendFormat("Fiche Auteur liée à des revues ({0})", i).AppendLine();
            }

            i = aa.Oeuvre_LiaisonAuteur.Count();
            if (i != 0)
            {
                sb.AppendFormat("Fiche Auteur liée à des oeuvres ({0})", i).AppendLine();
            }

            i = aa.Serie_LiaisonAuteur.Count();
            if (i != 0)
            {
                sb.AppendFormat("Fiche Auteur liée à des séries ({0})", i).AppendLine();
            }

            // The branches run in the order person, collectivité, congrès. The first existing link
            // decides which record is checked.
            if (aa.Auteur_AuteurPersonne != null)
            {
                var p = aa.Auteur_AuteurPersonne.Personne_Personne;
                // With testObvoLio, having an ObvoLio notice is reported as a dependency, with no
                // count.
                if (testObvoLio && p.Personne_NoticeObvoLio != null)
                {
                    sb.AppendLine("Fiche Auteur-Personne ObvoLio");
                }

                // Rédaction links from titre de forme records to the person.
                i = p.Enregistrement_RedactionLiaisonTitreForme.Count();
                if (i != 0)
                {
                    sb.AppendFormat("Fiche Auteur-Personne liée en rédaction à des Titre de Forme ({0})", i).AppendLine();
                }

                i = p.Enregistrement_RedactionTitreLiaisonAuteur.Count();
                if (i != 0)
                {
                    sb.AppendFormat("Fiche Auteur-Personne liée en rédaction  ({0})", i).AppendLine();
                }

                // This counts only titre de forme records that are actually linked, either in a
                // record or in a rédaction.
                i = p.TitreForme_TitreForme.Where(tf => (tf.Enregistrement_LiaisonTitreForme.Any() || tf.Enregistrement_RedactionLiaisonTitreForme.Any())).Count();
                if (i != 0)
                {
                    sb.AppendFormat("Fiche Auteur-Personne liée à des Titre de Forme ({0})", i).AppendLine();
                }

                // A subject authority link is reported through the flag, not through the message.
                if (p.Matiere_AutoritePersonne != null)
                {
                    rv.UtilisationMatiere = true;
                }
            }

            else if (aa.Auteur_AuteurCollectivite != null)
            {
                var c = aa.Auteur_AuteurCollectivite.Collectivite_Collectivite;
                // The ObvoLio notice counts only when testObvoLio is set.
                if (testObvoLio && c.Collectivite_NoticeObvoLio != null)
                {
                    sb.AppendLine("Fiche Auteur-Collectivite ObvoLio");
                }

                i = c.Enregistrement_RedactionLiaisonCollectiviteOrganisatrice.Count();
                if (i != 0)
                {
                    sb.AppendFormat("Fiche Auteur-Collectivite liée en rédaction comme Collectivité Organisatrice de Titre de Forme ({0})", i).AppendLine();
                }

                // Counts organiser links only when their exposition is linked in a record or in a
                // rédaction.
                i = c.TitreForme_LiaisonCollectiviteOrganisatrice.Where(co => (co.TitreForme_Exposition.Enregistrement_LiaisonTitreForme.Any() || co.TitreForme_Exposition.Enregistrement_RedactionLiaisonTitreForme.Any())).Count();
                if (i != 0)
                {
                    sb.AppendFormat("Fiche Auteur-Collectivite liée comme Collectivité Organisatrice de Titre de Forme ({0})", i).AppendLine();
                }

                i = c.Enregistrement_RedactionTitreLiaisonAuteur.Count();
                if (i != 0)
                {
                    sb.AppendFormat("Fiche Auteur-Collectivite liée en rédaction  ({0})", i).AppendLine();
                }

                i = c.Enregistrement_RedactionLiaisonTitreForme.Count();
                if (i != 0)
                {
                    sb.AppendFormat("Fiche Auteur-Collectivite liée en rédaction à des Titre de Forme ({0})", i).AppendLine();
                }

                // Counts titre de forme records of the collectivité only when they are linked in a
                // record or a rédaction.
                i = c.TitreForme_TitreForme.Where(tf => (tf.Enregistrement_LiaisonTitreForme.Any() || tf.Enregistrement_RedactionLiaisonTitreForme.Any())).Count();
                if (i != 0)
                {
                    sb.AppendFormat("Fiche Auteur-Collectivite liée à des Titre de Forme ({0})", i).AppendLine();
                }

                // Congrès fiches that refer to this collectivité.
                i = c.Congres_Fiche.Count();
                if (i != 0)
                {
                    sb.AppendFormat("Fiche Auteur-Collectivité liée à des Congrès ({0})", i).AppendLine();
                }

                if (c.Matiere_AutoriteCollectivite != null)
                {
                    rv.UtilisationMatiere = true;
                }
            }

            else if (aa.Auteur_AuteurCongres != null)
            {
                // For a congrès, only the ObvoLio notice and rédaction links are checked.
                var cg = aa.Auteur_AuteurCongres.Congres_Congres;
                if (testObvoLio && cg.Congres_NoticeObvoLio != null)
                {
                    sb.AppendLine("Fiche auteur-Congres ObvoLio");
                }

                i = cg.Enregistrement_RedactionTitreLiaisonAuteur.Count();
                if (i != 0)
                {
                    sb.AppendFormat("Fiche Auteur-Congrès liée en rédaction  ({0})", i).AppendLine();
                }
            }

            // Message keeps the lines in the order of the checks above.
            rv.Message = sb.ToString();
            return rv;
        }
        #endregion

        /// <summary>
        /// Holds the display label, the heading form (FormeLH) and a normalised string used for
        /// sorting and comparison. Shorter constructors copy the label into FormeLH.
        /// </summary>
        public class FormeAutorite
        {
            /// <summary>
            /// The display label as chosen by the caller, normed or nominal.
            /// </summary>
            public readonly string Libelle;
            /// <summary>
            /// The heading form. It equals the label unless a caller passes a separate one.
            /// </summary>
            public readonly string FormeLH;
            /// <summary>
            /// The string used for sorting and comparing, already normalised.
            /// </summary>
            public readonly string NormalizedCompareString;

            /// <summary>
            /// The category of the author. Callers set it with an initializer after construction.
            /// </summary>
            public byte IdCategorie { get; set; }

            /// <summary>
            /// Stores the three strings as given, with no normalisation.
            /// </summary>
            public FormeAutorite(string libelle, string formeLH, string normalisedCompareString)
            {
                Libelle = libelle;
                FormeLH = formeLH;
                NormalizedCompareString = normalisedCompareString;
            }

            /// <summary>
            /// For a single label. It is reused as the heading form, and the compare string must
            /// already be normalised.
            /// </summary>
            public FormeAutorite(string libelle, string normalisedCompareString)
                : this(libelle, libelle, normalisedCompareString)
            {
            }

            /// <summary>
            /// Several sort forms are folded into a single compare string by FrenchCulture.
            /// </summary>
            public FormeAutorite(string libelle, string formeLH, IList<string> sortFormes)
                : this(libelle, formeLH, FrenchCulture.NormalizeCompareString(sortFormes))
            {
            }

            /// <summary>
            /// For a label and raw sort forms. The label is reused as the heading form, and the
            /// sort forms are folded by FrenchCulture.
            /// </summary>
            public FormeAutorite(string libelle, IList<string> sortFormes)
                : this(libelle, libelle, sortFormes)
            {
            }
        }
    }
}
