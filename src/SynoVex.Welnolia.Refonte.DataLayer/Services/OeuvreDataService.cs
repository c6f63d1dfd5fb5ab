/*
 * Reads oeuvre rows and their link tables through a RefonteDataContext and turns them into the
 * data objects used for lists, summaries, edit screens, constellations, indexing, export and
 * obsolescence checks. Most readers follow one pattern: collect the ids, fill an
 * OeuvreTitrailleFactory with the flags for the titles or authors they need, call Generate, then
 * read its dictionaries while walking the Oeuvre_Oeuvre rows. Genres come from
 * Oeuvre_LiaisonGenreOeuvre through a lookup, and author names from
 * AuteurDataService.GetFormesAutorites. Constellation and export readers follow master, comprend,
 * regroupe and identique links across several queries. The static helpers decide which oeuvres are
 * no longer referenced, whether an oeuvre belongs to only one enregistrement, and which root a
 * chain of masters leads to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using static SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement.EnregistrementData;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Constants.Oeuvre;
using static SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle.RechercheControleResultTree;
using SynoVex.Welnolia.Refonte.DataLayer.Services.GestionHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.DataLayer.Services.EnregistrementHelpers;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class OeuvreDataService : OeuvreTableData
    {
        /// <summary>
        /// Gives the language labels for the constellation nodes built in GetOeuvreConstellation.
        /// </summary>
        private readonly GlobalDataService m_GlobalDataService;
        /// <summary>
        /// Gives the contribution-code labels in GetOeuvreConstellation and
        /// FillContributionAuteurList.
        /// </summary>
        private readonly AuteurDataService m_AuteurDataService;
        /// <summary>
        /// Gives theme labels when GetOeuvreData builds IdsTheme.
        /// </summary>
        private readonly IndexationDataService m_IndexationDataService;
        /// <summary>
        /// Resolves the matiere ids of each vedette in FillIndexationData.
        /// </summary>
        private readonly MatiereDataService m_MatiereDataService;
        /// <summary>
        /// Passed to every OeuvreTitrailleFactory built by the instance methods; the static export
        /// methods take their own factory as a parameter instead.
        /// </summary>
        private readonly MentionsCalculeesFactory m_MentionsCalculeesFactory;
        /// <summary>
        /// Handed to CommonDataUtils.SetBlockGestionDataList in GetOeuvreData. Because it is
        /// volatile, a new list reference written by one thread is seen by readers on other threads
        /// without extra locking.
        /// </summary>
        private volatile IList<IdLibelle<Int16>> m_BlockGestionList;

        /// <summary>
        /// Bundles the category, genre, type and media lists inherited from OeuvreTableData into
        /// one contract object. The lists are assigned by reference, not copied.
        /// </summary>
        public Refonte.DataContracts.Oeuvre.TableData GetTableData()
        {
            return new Refonte.DataContracts.Oeuvre.TableData
            {
                CategorieAndCodeList = CategorieAndCodeList,
                GenreList = GenreList,
                TypeAndCodeList = TypeAndCodeList,
                MediaList = MediaList,
            };
        }

        /// <summary>
        /// Only stores its collaborators. Instance methods that use a factory or a labelling
        /// service depend on these references, so they must not be null when those methods run.
        /// </summary>
        internal OeuvreDataService(GlobalDataService globalDataService,
            AuteurDataService auteurDataService,
            IndexationDataService indexationDataService,
            MatiereDataService matiereDataService,
            MentionsCalculeesFactory mentionsCalculeesFactory)
        {
            m_GlobalDataService = globalDataService;
            m_AuteurDataService = auteurDataService;
            m_IndexationDataService = indexationDataService;
            m_MatiereDataService = matiereDataService;
            m_MentionsCalculeesFactory = mentionsCalculeesFactory;
        }

        public Dictionary<int, string> GetFullTitre(IEnumerable<int> idsOeuvre, RefonteDataContext rdc)
        {
            return GetFullTitre(idsOeuvre, rdc, false);
        }
        /// <summary>
        /// Returns the computed title for each distinct id. Valid cache rows are used first, and
        /// only the ids they miss go to the title factory. With skipCache true the cache table is
        /// not read and every id is computed, and the flag is also passed on to the factory.
        /// </summary>
        public Dictionary<int, string> GetFullTitre(IEnumerable<int> idsOeuvre, RefonteDataContext rdc, bool skipCache)
        {
            var listTitre = new Dictionary<int, string>();
            // The HashSet drops duplicate ids and serves as the to-do set. Each id found in the
            // cache is removed from it, so the factory only gets what is left.
            var oeuvreIdsToDo = new HashSet<int>(idsOeuvre);

            // An empty input returns an empty dictionary without touching the database.
            if (oeuvreIdsToDo.Count == 0)
                return listTitre;

            if (!skipCache)
            {
                // A list copy is used in the query so that removing ids from oeuvreIdsToDo inside
                // the loop does not change the collection the query was built from.
                var idsToDo = oeuvreIdsToDo.ToList();
                // Only rows whose IdStatut equals the valid status count; invalidated cache rows
                // are ignored, and their oeuvres fall through to the factory.
                foreach (var cold in rdc.Cache_Oeuvre.Where(cold => idsToDo.Contains(cold.IdOeuvre) && cold.IdStatut == Constants.Cache.Statut.IdValid))
                {

                    var oeuvreId = cold.IdOeuvre;
                    // The cached payload is a serialized OeuvreListData, and only its Titre is
                    // kept here.
                    var oeuvreListData = SerializationHelper.ConvertFromBinary<OeuvreListData>(cold.Data);
                    oeuvreIdsToDo.Remove(oeuvreId);
                    listTitre[oeuvreId] = oeuvreListData.Titre;
                }
                // If every id was cached, the factory and its queries are skipped completely.
                if (oeuvreIdsToDo.Count == 0)
                    return listTitre;
            }
            // NeedTitrailleCalculee asks for the computed title only; the loop below copies it
            // into the result for each id the factory returns.
            var factory = new OeuvreTitrailleFactory(oeuvreIdsToDo, m_MentionsCalculeesFactory, rdc, skipCache)
            {
                NeedTitrailleCalculee = true
            };
            factory.Generate();
            foreach (var kvp in factory.TitrailleCalculee)
            {
                listTitre[kvp.Key] = kvp.Value;
            }
            return listTitre;
        }

        /// <summary>
        /// Builds list rows in three passes: valid cache rows, then fresh rows from Oeuvre_Oeuvre,
        /// then placeholders for ids with no row at all. Example: for ids {5, 7, 9}, where 5 has a
        /// valid cache row and 7 exists in Oeuvre_Oeuvre but 9 does not, 5 is deserialized, 7 is
        /// built from the factory and the table, and 9 gets a placeholder whose title is its
        /// NoCalipse inside «».
        /// </summary>
        public Dictionary<int, OeuvreListData> GetOeuvreListData(IEnumerable<int> idsOeuvre, RefonteDataContext rdc, bool skipCache)
        {
            var oeuvreListDataDict = new Dictionary<int, OeuvreListData>();
            var oeuvreIdsToDo = new HashSet<int>(idsOeuvre);

            if (oeuvreIdsToDo.Count == 0)
                return oeuvreListDataDict;

            // idsToDo is used by the queries below. It is rebuilt after the cache pass so that
            // only uncached ids are read again; with skipCache true it keeps every distinct id.
            var idsToDo = oeuvreIdsToDo.ToList();
            if (!skipCache)
            {
                foreach (var cold in rdc.Cache_Oeuvre.Where(cold => idsToDo.Contains(cold.IdOeuvre) && cold.IdStatut == Constants.Cache.Statut.IdValid))
                {

                    var oeuvreId = cold.IdOeuvre;
                    oeuvreListDataDict[oeuvreId] = SerializationHelper.ConvertFromBinary<OeuvreListData>(cold.Data);
                    oeuvreIdsToDo.Remove(oeuvreId);
                }
                if (oeuvreIdsToDo.Count == 0)
                    return oeuvreListDataDict;
                idsToDo = oeuvreIdsToDo.ToList();
            }

            // Title and author lists are both needed, because the row shows Titre and an author
            // string built by ToAuteurString.
            var factory = new OeuvreTitrailleFactory(oeuvreIdsToDo, m_MentionsCalculeesFactory, rdc, skipCache)
            {
                NeedListTitre = true,
                NeedListAuteurs = true
            };
            factory.Generate();

            var olgoQuery = rdc.Oeuvre_LiaisonGenreOeuvre.Where(olgo => idsToDo.Contains(olgo.IdOeuvre))
                .Select(olgo => new { IdOeuvre = olgo.IdOeuvre, IdGenre = olgo.IdGenre });
            // A lookup returns an empty sequence for an oeuvre with no genre link, so GetGenres
            // then receives nothing instead of failing on a missing key.
            var olgoList = olgoQuery.ToLookup(olgo => olgo.IdOeuvre, olgo => olgo.IdGenre);
            foreach (var oeuvre in rdc.Oeuvre_Oeuvre.Where(oeuvre => idsToDo.Contains(oeuvre.Id)))
            {
                var oeuvreId = oeuvre.Id;
                // Removing each id as its row is found leaves in oeuvreIdsToDo only the ids with
                // no Oeuvre_Oeuvre row. Those are the ones given placeholders below.
                oeuvreIdsToDo.Remove(oeuvreId);
                oeuvreListDataDict[oeuvreId] = new OeuvreListData(oeuvreId)
                {
                    NoCalipse = Constants.Oeuvre.Oeuvre.NoCalipse(oeuvreId),
                    Titre = factory.ListTitre[oeuvreId],
                    Auteurs = OeuvreTitrailleFactory.ToAuteurString(factory.ListAuteurs[oeuvreId]),
                    IdCategorie = oeuvre.IdCategorie,
                    IdType = oeuvre.IdType,
                    Genres = GetGenres(olgoList[oeuvreId]),
                    IdEtat = (Etat)oeuvre.IdEtat,
                    IdMedia = oeuvre.IdMedia,
                    Date1erePublication = oeuvre.Date1erePublication,
                    DateFinPublication = oeuvre.DateFinPublication,
                    IdSource = oeuvre.IdSource,
                    IdFournisseur = oeuvre.IdFournisseur,
                    Statut = (Statut)oeuvre.IdStatut
                };
            }
            if (oeuvreIdsToDo.Count == 0)
                return oeuvreListDataDict;
            // The lambda builds a placeholder for each id still left over. Its title is the
            // NoCalipse inside «», and its Auteurs and Genres are empty strings, so a list can
            // still show an id that has no row.
            oeuvreListDataDict.EnsureKeysExist(oeuvreIdsToDo, (id) => new OeuvreListData(id)
            {
                NoCalipse = Constants.Oeuvre.Oeuvre.NoCalipse(id),
                Titre = "«" + Constants.Oeuvre.Oeuvre.NoCalipse(id) + "»",
                Auteurs = "",
                Genres = "",
            });
            return oeuvreListDataDict;
        }

        /// <summary>
        /// Builds one LocalOeuvreData per input tuple, in input order, duplicates included. Item1
        /// is the oeuvre id, and Item2 is an optional enregistrement id used to take author
        /// privileges from that enregistrement. An oeuvre with no row still gets an entry, but with
        /// only Titre and IdsGenre set and Auteurs left unassigned.
        /// </summary>
        internal IList<LocalOeuvreData> GetLocalData(List<Tuple<int, int?>> idsOeuvreEnregistrement, RefonteDataContext rdc)
        {
            var idsOeuvre = idsOeuvreEnregistrement.Select(item => item.Item1).ToList();
            var factory = new OeuvreTitrailleFactory(idsOeuvre, m_MentionsCalculeesFactory, rdc, false)
            {
                NeedTitrailleCalculee = true
            };
            factory.Generate();

            var olgoQuery = rdc.Oeuvre_LiaisonGenreOeuvre.Where(olgo => idsOeuvre.Contains(olgo.IdOeuvre))
                .Select(olgo => new { IdOeuvre = olgo.IdOeuvre, IdGenre = olgo.IdGenre });
            var olgoList = olgoQuery.ToLookup(olgo => olgo.IdOeuvre, olgo => olgo.IdGenre);

            var localOeuvreDataList = new List<LocalOeuvreData>(idsOeuvreEnregistrement.Count);
            foreach (var idOeuvreEnregistrement in idsOeuvreEnregistrement)
            {
                var idOeuvre = idOeuvreEnregistrement.Item1;
                var localOeuvreData = new LocalOeuvreData(idOeuvre);
                localOeuvreDataList.Add(localOeuvreData);
                localOeuvreData.Titre = factory.TitrailleCalculee[idOeuvre];
                localOeuvreData.IdsGenre = olgoList[idOeuvre].ToArray();
                // The oeuvre row is read with its own query once per tuple, inside the loop.
                var dbOeuvre = rdc.Oeuvre_Oeuvre.SingleOrDefault(a => a.Id == idOeuvre);
                if (dbOeuvre != null)
                {
                    localOeuvreData.IdCategorie = dbOeuvre.IdCategorie;
                    localOeuvreData.IdType = dbOeuvre.IdType;
                    localOeuvreData.Auteurs = new List<LocalAuteurData>();
                    // Pairs each author link, in Rang order, with the matching
                    // Enregistrement_LiaisonAuteur row when Item2 has a value, or with null
                    // otherwise. The Select is deferred, so it is run both when collecting author
                    // ids on the next line and again in the foreach.
                    var listOeuvreLiaisonEtEnregistrementLiaison = dbOeuvre.Oeuvre_LiaisonAuteur.OrderBy(la => la.Rang).Select(la =>
                        new { OeuvreLiaison = la, EnregistrementLiaison = idOeuvreEnregistrement.Item2.HasValue ? rdc.Enregistrement_LiaisonAuteur.Where(ela => ela.Oeuvre_LiaisonAuteur == la && ela.IdEnregistrement == idOeuvreEnregistrement.Item2.Value).SingleOrDefault() : null });
                    // Loads authority forms for the distinct author ids in one call. The loop then
                    // reads its category and label by IdAuteur.
                    var dictFormesAutoritesAuteur = AuteurDataService.GetFormesAutorites(listOeuvreLiaisonEtEnregistrementLiaison.Select(ola => ola.OeuvreLiaison.IdAuteur).Distinct().ToList(), true, rdc, false);
                    foreach (var oeuvreLiaisonEtEnregistrementLiaison in listOeuvreLiaisonEtEnregistrementLiaison)
                    {
                        var liaisonAuteur = oeuvreLiaisonEtEnregistrementLiaison.OeuvreLiaison;
                        var formeAutorite = dictFormesAutoritesAuteur[liaisonAuteur.IdAuteur];
                        var localAuteurData = new LocalAuteurData(liaisonAuteur.IdAuteur, formeAutorite.IdCategorie)
                        {
                            FormeAutorite = formeAutorite.Libelle,
                            IdCodeContribution = liaisonAuteur.IdCodeContribution,
                            IdLangueTraductionList = liaisonAuteur.IdLanguesTraductionList
                        };
                        var enregistrementLiaisonAuteur = oeuvreLiaisonEtEnregistrementLiaison.EnregistrementLiaison;
                        // With no enregistrement-level link, the privilege is worked out from the
                        // contribution code alone. Otherwise the value stored on that
                        // enregistrement's link wins.
                        if (enregistrementLiaisonAuteur == null)
                            localAuteurData.Privilege = Privilege.IsCodeContributionPrivileged(liaisonAuteur.IdCodeContribution);
                        else
                            localAuteurData.Privilege = enregistrementLiaisonAuteur.Privilege;
                        localOeuvreData.Auteurs.Add(localAuteurData);
                    }
                }
            }
            return localOeuvreDataList;
        }

        /// <summary>
        /// Returns null when the oeuvre row does not exist, but the factory is created and Generate
        /// runs before that check. Authors are added in Rang order by FillContributionAuteurList.
        /// </summary>
        public OeuvreSummaryData GetOeuvreSummaryData(int idOeuvre, RefonteDataContext rdc)
        {
            var factory = new OeuvreTitrailleFactory(new List<int> { idOeuvre }, m_MentionsCalculeesFactory, rdc, false)
            {
                NeedTitrailleCalculee = true
            };
            factory.Generate();
            var dbOeuvre = rdc.Oeuvre_Oeuvre.SingleOrDefault(a => a.Id == idOeuvre);
            if (dbOeuvre == null)
            {
                return null;
            }
            var oeuvreData = new OeuvreSummaryData(idOeuvre)
            {
                Titre = factory.TitrailleCalculee[idOeuvre],
                IdType = dbOeuvre.IdType,
                IdCategorie = dbOeuvre.IdCategorie,
                IdOeuvreMaitre = dbOeuvre.IdOeuvreMaitre,
            };
            FillContributionAuteurList(oeuvreData.ContributionAuteurList, idOeuvre, rdc);
            return oeuvreData;
        }

        /// <summary>
        /// Builds the full edit model for one oeuvre, or returns null if its row is absent. Audit
        /// and gestion data are filled first, then signaletique and constellation type, migration
        /// notice ids, a single-node constellation, themes and the résumé.
        /// </summary>
        public OeuvreData GetOeuvreData(int idOeuvre, RefonteDataContext rdc)
        {
            var dbOeuvre = rdc.Oeuvre_Oeuvre.SingleOrDefault(a => a.Id == idOeuvre);
            if (dbOeuvre == null)
            {
                return null;
            }
            var oeuvreData = new OeuvreData(idOeuvre);
            CommonDataUtils.SetCreationMiseAJour(oeuvreData, dbOeuvre);
            CommonDataUtils.SetGestionData(oeuvreData, dbOeuvre, rdc.Oeuvre_Historique, oh => (oh.IdOeuvre == idOeuvre));
            CommonDataUtils.SetBlockGestionDataList(oeuvreData, m_BlockGestionList, rdc.Oeuvre_Gestion, og => (og.IdOeuvre == idOeuvre));
            oeuvreData.IdCategorie = dbOeuvre.IdCategorie;
            oeuvreData.IdType = dbOeuvre.IdType;
            oeuvreData.Signaletique = OeuvreSignaletique.ServerCreate(idOeuvre);
            FillSignaletique(oeuvreData.Signaletique, dbOeuvre, rdc);
            oeuvreData.ConstellationType = OeuvreConstellationType.ServerCreate(idOeuvre);
            FillConstellationType(oeuvreData.ConstellationType, dbOeuvre, rdc);

            // Each migrated notice number linked to this oeuvre is appended to IdNotice.
            foreach (var idNotice in rdc.MigrationData_Nb_cnonotice_Oeuvre.Where(l => l.IdOeuvre == idOeuvre).Select(l => l.Nb_cnonotice))
            {
                oeuvreData.IdNotice.Add(idNotice);
            }
            // fullConstellation false limits the walk to this one oeuvre, so the call only serves
            // to get its computed title, genres and authors. That title becomes the reference
            // label on the next line.
            oeuvreData.OeuvreConstellation = GetOeuvreConstellation(idOeuvre, rdc, false);
            oeuvreData.EntiteReferenceLibelle.Libelle = oeuvreData.OeuvreConstellation.TitrailleCalculee;

            // fill IdsTheme
            oeuvreData.IdsTheme = dbOeuvre.Oeuvre_LiaisonTheme.OrderBy(olt => olt.IdTheme).Select(olt => new IdCodeLibelle<Int32>(olt.IdTheme, olt.Indexation_Theme.Code, m_IndexationDataService.GetThemeLibelle(olt.IdTheme, true))).ToList();

            oeuvreData.Resume = dbOeuvre.Resume;

            return oeuvreData;
        }

        /// <summary>
        /// Walks the link graph breadth-first from idOeuvre, one batch of ids per pass, building an
        /// OeuvreConstellation node per oeuvre and then wiring the nodes together. With
        /// fullConstellation false the loop stops after the first batch, so only the starting
        /// oeuvre's node comes back. If that oeuvre has no row, the final dictionary lookup throws
        /// KeyNotFoundException.
        /// </summary>
        public OeuvreConstellation GetOeuvreConstellation(int idOeuvre, RefonteDataContext rdc, bool fullConstellation)
        {
            var oeuvreConstellationPerId = new Dictionary<int, OeuvreConstellation>();
            var subMaitres = new HashSet<Oeuvre_Oeuvre>();
            var liensComprend = new HashSet<Oeuvre_LiaisonComprend>();
            var liensRegroupe = new HashSet<Oeuvre_LiaisonRegroupe>();
            var idsOeuvreToProcess = new HashSet<int> { idOeuvre };
            while (idsOeuvreToProcess.Count != 0)
            {
                // The current batch is copied before the set is cleared, because the set is
                // refilled with the next batch while this one is processed.
                var ids = new List<int>(idsOeuvreToProcess);
                idsOeuvreToProcess.Clear();

                var olgoQuery = rdc.Oeuvre_LiaisonGenreOeuvre.Where(olgo => ids.Contains(olgo.IdOeuvre))
                        .Select(olgo => new { IdOeuvre = olgo.IdOeuvre, IdGenre = olgo.IdGenre });
                var olgoList = olgoQuery.ToLookup(olgo => olgo.IdOeuvre, olgo => olgo.IdGenre);
                foreach (var oeuvre in rdc.Oeuvre_Oeuvre.Where(oeuvre => ids.Contains(oeuvre.Id)))
                {
                    var oeuvreId = oeuvre.Id;
                    var noCalipse = Constants.Oeuvre.Oeuvre.NoCalipse(oeuvreId);
                    var genres = olgoList[oeuvreId].ToList();
                    var oc = OeuvreConstellation.ServerCreate(oeuvreId, noCalipse, genres);
                    oc.IdEtat = oeuvre.IdEtat;
                    oc.IdType = oeuvre.IdType;
                    oc.IdCategorie = oeuvre.IdCategorie;
                    oc.IdMedia = oeuvre.IdMedia;
                    oc.LanguesOriginales = m_GlobalDataService.IdLanguesToString(oeuvre.IdLanguesOriginales);
                    oc.LanguesInitiales = m_GlobalDataService.IdLanguesToString(oeuvre.IdLanguesInitiales);
                    oc.Date1erePublication = oeuvre.Date1erePublication;
                    oc.DateFinPublication = oeuvre.DateFinPublication;
                    oeuvreConstellationPerId[oeuvre.Id] = oc;
                    // Masters are followed upward. The child row is kept in subMaitres so that the
                    // parent/child wiring can be done once every node exists.
                    if (fullConstellation)
                    {
                        if (oeuvre.IdOeuvreMaitre.HasValue)
                        {
                            idsOeuvreToProcess.Add(oeuvre.IdOeuvreMaitre.Value);
                            subMaitres.Add(oeuvre);
                        }
                    }
                }

                if (!fullConstellation)
                    break;

                // Children are followed downward: any oeuvre whose master is in the batch is
                // queued unless it already has a node.
                foreach (var id in rdc.Oeuvre_Oeuvre.Where(oeuvre => ids.Contains(oeuvre.IdOeuvreMaitre.Value)).Select(oeuvre => oeuvre.Id))
                {
                    if (!oeuvreConstellationPerId.ContainsKey(id))
                        idsOeuvreToProcess.Add(id);
                }
                // Comprend links are followed both ways. A link is recorded only when one of its
                // ends has no node yet, and the end without a node is the one queued. A link
                // between two oeuvres that both already have nodes is not added to liensComprend.
                foreach (var olc in rdc.Oeuvre_LiaisonComprend.Where(olc => ids.Contains(olc.IdOeuvre) || ids.Contains(olc.IdOeuvreLie)))
                {
                    if (!oeuvreConstellationPerId.ContainsKey(olc.IdOeuvre))
                    {
                        idsOeuvreToProcess.Add(olc.IdOeuvre);
                        liensComprend.Add(olc);
                    }
                    else if (!oeuvreConstellationPerId.ContainsKey(olc.IdOeuvreLie))
                    {
                        idsOeuvreToProcess.Add(olc.IdOeuvreLie);
                        liensComprend.Add(olc);
                    }
                }
                // Regroupe links follow the same rule as comprend links: traversal in both
                // directions, recorded only when it reaches an oeuvre not yet loaded.
                foreach (var olr in rdc.Oeuvre_LiaisonRegroupe.Where(olr => ids.Contains(olr.IdOeuvre) || ids.Contains(olr.IdOeuvreLie)))
                {
                    if (!oeuvreConstellationPerId.ContainsKey(olr.IdOeuvre))
                    {
                        idsOeuvreToProcess.Add(olr.IdOeuvre);
                        liensRegroupe.Add(olr);
                    }
                    else if (!oeuvreConstellationPerId.ContainsKey(olr.IdOeuvreLie))
                    {
                        idsOeuvreToProcess.Add(olr.IdOeuvreLie);
                        liensRegroupe.Add(olr);
                    }
                }
            }

            var idsOeuvre = oeuvreConstellationPerId.Keys.ToList();

            // One factory run covers every node found, giving each its computed title and its ISBD
            // zone 7.4 text.
            var factory = new OeuvreTitrailleFactory(idsOeuvre, m_MentionsCalculeesFactory, rdc, false)
            {
                NeedTitrailleCalculee = true,
                NeedISBDZone7_4 = true
            };
            factory.Generate();

            var liaisonsAuteur = rdc.Oeuvre_LiaisonAuteur.Where(la => idsOeuvre.Contains(la.IdOeuvre)).OrderBy(la => la.IdOeuvre).ThenBy(la => la.Rang).ToList();
            // liaisonsAuteur is already sorted by oeuvre and then Rang, and GroupBy keeps source
            // order, so each group lists its authors in Rang order. An oeuvre with no author link
            // has no key, which is why ContainsKey is checked below.
            var contributionAuteurListPerId = liaisonsAuteur.GroupBy(la => la.IdOeuvre, la => new { IdAuteur = la.IdAuteur, IdCodeContribution = la.IdCodeContribution }).Select(perId => perId).ToDictionary(x => x.Key, x => x);
            var dictFormesAutoritesAuteur = AuteurDataService.GetFormesAutorites(liaisonsAuteur.Select(la => la.IdAuteur).Distinct().ToList(), true, rdc, false);

            foreach (var oeuvreConstellation in oeuvreConstellationPerId.Values)
            {
                oeuvreConstellation.TitrailleCalculee = factory.TitrailleCalculee[oeuvreConstellation.IdOeuvre];
                oeuvreConstellation.ISBDZone7_4 = factory.ISBDZone7_4[oeuvreConstellation.IdOeuvre];
                if (contributionAuteurListPerId.ContainsKey(oeuvreConstellation.IdOeuvre))
                {
                    foreach (var perId in contributionAuteurListPerId[oeuvreConstellation.IdOeuvre])
                    {
                        var formeAutorite = dictFormesAutoritesAuteur[perId.IdAuteur];
                        var contributionAuteur = new OeuvreData.ContributionAuteur
                        {
                            IdContribution = perId.IdCodeContribution,
                            IdAuteur = perId.IdAuteur,
                            IdCategorie = formeAutorite.IdCategorie,
                            FormeAutoriteAuteur = formeAutorite.Libelle,
                            LibelleContribution = m_AuteurDataService.CodeContribution.GetLibelle(perId.IdCodeContribution)
                        };
                        oeuvreConstellation.ContributionAuteurList.Add(contributionAuteur);
                    }
                }
            }
            // Wiring comes after every node exists, since both ends must be found in the
            // dictionary. Ordering by master and then id gives each master's OeuvresEnfant list in
            // ascending child id.
            foreach (var oeuvreMaitre in subMaitres.OrderBy(oeuvre => oeuvre.IdOeuvreMaitre).ThenBy(oeuvre => oeuvre.Id))
            {
                var oc = oeuvreConstellationPerId[oeuvreMaitre.Id];
                var maitre = oeuvreConstellationPerId[oeuvreMaitre.IdOeuvreMaitre.Value];
                oc.OeuvreMaitre = maitre;
                maitre.OeuvresEnfant.Add(oc);
            }
            // Each comprend link is added on both nodes with the same RangOeuvreLie. Sorting by
            // IdOeuvre and rang keeps each node's OeuvresComprises in rang order.
            foreach (var olc in liensComprend.OrderBy(olc => olc.IdOeuvre).ThenBy(olc => olc.RangOeuvreLie))
            {
                var oc = oeuvreConstellationPerId[olc.IdOeuvre];
                var ocLie = oeuvreConstellationPerId[olc.IdOeuvreLie];
                oc.OeuvresComprises.Add(new OeuvreConstellation.OeuvreConstellationWithRang { OeuvreConstellation = ocLie, Rang = olc.RangOeuvreLie });
                ocLie.OeuvresComprenant.Add(new OeuvreConstellation.OeuvreConstellationWithRang { OeuvreConstellation = oc, Rang = olc.RangOeuvreLie });
            }
            foreach (var olr in liensRegroupe.OrderBy(olr => olr.IdOeuvre).ThenBy(olr => olr.RangOeuvreLie))
            {
                var oc = oeuvreConstellationPerId[olr.IdOeuvre];
                var ocLie = oeuvreConstellationPerId[olr.IdOeuvreLie];
                oc.OeuvresRegroupees.Add(new OeuvreConstellation.OeuvreConstellationWithRang { OeuvreConstellation = ocLie, Rang = olr.RangOeuvreLie });
                // On the regrouping side the link carries RangOeuvreLie, while the reverse entry
                // in OeuvresRegroupant is always given rang 0.
                ocLie.OeuvresRegroupant.Add(new OeuvreConstellation.OeuvreConstellationWithRang { OeuvreConstellation = oc, Rang = 0 });
            }

            return oeuvreConstellationPerId[idOeuvre];
        }

        /// <summary>
        /// Fills the indexation lists of indexationData.IdOeuvre, replacing whatever they held.
        /// Genres, Dewey entries and vedettes follow Rang, lexique ids are sorted by id, and themes
        /// and publics come back in query order.
        /// </summary>
        public void FillIndexationData(IndexationData indexationData, RefonteDataContext rdc)
        {
            var idOeuvre = indexationData.IdOeuvre;

            // fill Theme
            indexationData.Theme = rdc.Oeuvre_LiaisonTheme.Where(olt => olt.IdOeuvre == idOeuvre).Select(olt => olt.IdTheme).ToList();

            // fill Genre
            indexationData.Genre = rdc.Oeuvre_LiaisonGenre.Where(olg => olg.IdOeuvre == idOeuvre).OrderBy(olg => olg.Rang).Select(olg => olg.IdGenre).ToList();

            // fill Public
            indexationData.Public = rdc.Oeuvre_LiaisonPublic.Where(olp => olp.IdOeuvre == idOeuvre).Select(olp => olp.IdPublic).ToList();

            // fill Dewey
            indexationData.Dewey = rdc.Oeuvre_LiaisonDewey.Where(old => old.IdOeuvre == idOeuvre).OrderBy(old => old.Rang).Select(old => new LienDewey
            {
                IdDewey = old.IdDewey,
                CodePaysLitterature = old.CodePaysLitterature,
                IdNotationGeographique = old.IdNotationGeographique,
                OeuvreOuCritique = LienDeweyHelpers.LienDeweyUtils.OCFromDb(old.OeuvreOuCritique)
            }).ToList();

            // fill Lexiques
            indexationData.Lexiques = rdc.Oeuvre_LiaisonLexique.Where(oll => oll.IdOeuvre == idOeuvre).OrderBy(oll => oll.IdLexiqueMotCle).Select(oll => oll.IdLexiqueMotCle).ToList();

            // fill Vedettes
            var olmList = rdc.Oeuvre_LiaisonMatiere.Where(olm => olm.IdOeuvre == idOeuvre).OrderBy(olm => olm.Rang);
            indexationData.Vedettes = new List<VedetteData>();
            // Each Oeuvre_LiaisonMatiere row becomes one vedette made from the matiere ids in its
            // six columns. GetMatiereListData runs once per row.
            foreach (var olm in olmList)
            {
                var dbMatiereIds = CollectionUtils.IdsToList(olm.IdMatiere1, olm.IdMatiere2, olm.IdMatiere3, olm.IdMatiere4, olm.IdMatiere5, olm.IdMatiere6);
                var dictMatieres = m_MatiereDataService.GetMatiereListData(dbMatiereIds.Distinct(), rdc);
                var vedetteData = new VedetteData();
                indexationData.Vedettes.Add(vedetteData);
                vedetteData.Id = olm.Id;
                vedetteData.Matieres = new List<MatiereListData>();
                // The matieres are resolved from a de-duplicated id set, but the vedette is built
                // from the full ordered list, so a matiere repeated in a row appears that many
                // times.
                foreach (var matiereId in dbMatiereIds)
                {
                    var matiereListData = dictMatieres[matiereId];
                    vedetteData.Matieres.Add(matiereListData);
                }
            }
        }

        /// <summary>
        /// Finds every oeuvre that would be left unreferenced, cascading through masters and
        /// comprend links. Each round removes from the candidates any oeuvre still referenced from
        /// outside the delete set. The survivors are marked for deletion, and their masters and
        /// comprised oeuvres become the next candidates, since they may just have lost their last
        /// reference. Example: A is the only child of M and nothing else points at A, so round one
        /// marks A. Round two checks M, where A no longer counts, and marks M too if nothing else
        /// keeps it.
        /// </summary>
        public static HashSet<int> FindAllObsoleteOeuvres(IEnumerable<int> idOeuvreCollection, RefonteDataContext rdc, int? idEnregistrementToIgnore = null, bool includeRedactionTitre = true)
        {
            var toDeleteList = new List<int>();
            var toCheckList = idOeuvreCollection.Distinct().ToList();
            while (true)
            {
                // A child keeps its master only if that child is not itself being deleted.
                foreach (var idOeuvreMaitre in rdc.Oeuvre_Oeuvre.Where(oo => toCheckList.Contains(oo.IdOeuvreMaitre.Value) && !toDeleteList.Contains(oo.Id)).Select(oo => oo.IdOeuvreMaitre.Value))
                {
                    toCheckList.Remove(idOeuvreMaitre);
                }
                // A comprend link keeps the comprised oeuvre only if the comprising oeuvre is not
                // itself being deleted.
                foreach (var idOeuvreLie in rdc.Oeuvre_LiaisonComprend.Where(olc => toCheckList.Contains(olc.IdOeuvreLie) && !toDeleteList.Contains(olc.IdOeuvre)).Select(olc => olc.IdOeuvreLie))
                {
                    toCheckList.Remove(idOeuvreLie);
                }
                var ereQuery = rdc.Enregistrement_RacineEditoriale.Where(ere => toCheckList.Contains(ere.IdOeuvre.Value));
                if (idEnregistrementToIgnore.HasValue)
                {
                    // With an enregistrement to ignore, an editorial root keeps its oeuvre only if
                    // some fiche belongs to another enregistrement. Example: with 10 ignored, a
                    // root whose fiches all belong to 10 does not count, and neither does a root
                    // with no fiche at all, since All is true on an empty set.
                    ereQuery = ereQuery.Where(ere => !ere.Enregistrement_Fiche.All(ef => ef.IdEnregistrement == idEnregistrementToIgnore.Value));
                }
                foreach (var idOeuvre in ereQuery.Select(ere => ere.IdOeuvre.Value))
                {
                    toCheckList.Remove(idOeuvre);
                }
                // Title/numbering mentions count only for oeuvres of the OPP category, and never
                // for the ignored enregistrement.
                var etmnQuery = rdc.Enregistrement_TitreMentionNumerotation.Where(etmn => toCheckList.Contains(etmn.IdOeuvre) && etmn.Oeuvre_Oeuvre.IdCategorie == Constants.Oeuvre.Categorie.IdOPP);
                if (idEnregistrementToIgnore.HasValue)
                {
                    etmnQuery = etmnQuery.Where(etmn => etmn.IdEnregistrement != idEnregistrementToIgnore.Value);
                }
                foreach (var idOeuvre in etmnQuery.Select(etmn => etmn.IdOeuvre))
                {
                    toCheckList.Remove(idOeuvre);
                }
                // An identique link keeps both of its ends, whichever side the candidate is on.
                foreach (var idOeuvre in rdc.Oeuvre_LiaisonIdentique.Where(oli => toCheckList.Contains(oli.IdOeuvre)).Select(oli => oli.IdOeuvre))
                {
                    toCheckList.Remove(idOeuvre);
                }
                foreach (var idOeuvre in rdc.Oeuvre_LiaisonIdentique.Where(oli => toCheckList.Contains(oli.IdOeuvreLie)).Select(oli => oli.IdOeuvreLie))
                {
                    toCheckList.Remove(idOeuvre);
                }
                // Pass includeRedactionTitre false to let an oeuvre used only by redaction titles
                // be deleted.
                if (includeRedactionTitre)
                {
                    var ertQuery = rdc.Enregistrement_RedactionTitre.Where(ert => toCheckList.Contains(ert.IdOeuvre.Value));
                    if (idEnregistrementToIgnore.HasValue)
                    {
                        ertQuery = ertQuery.Where(ert => ert.IdEnregistrement != idEnregistrementToIgnore.Value);
                    }
                    foreach (var idOeuvre in ertQuery.Select(ert => ert.IdOeuvre.Value))
                    {
                        toCheckList.Remove(idOeuvre);
                    }
                }
                // The loop ends on the first round where every candidate is still referenced. The
                // set returned on the next line drops any id that was added twice.
                if (toCheckList.Count == 0) break;
                toDeleteList.AddRange(toCheckList);
                var idsToCheck = new HashSet<int>();
                var idOeuvreMaitreTask = rdc.Oeuvre_Oeuvre.Where(oo => toCheckList.Contains(oo.Id) && oo.IdOeuvreMaitre.HasValue).Select(oo => oo.IdOeuvreMaitre.Value);
                idsToCheck.UnionWith(idOeuvreMaitreTask);
                var idOeuvreLieTask = rdc.Oeuvre_LiaisonComprend.Where(olc => toCheckList.Contains(olc.IdOeuvre)).Select(olc => olc.IdOeuvreLie);
                idsToCheck.UnionWith(idOeuvreLieTask);
                toCheckList = idsToCheck.ToList();
            }
            return new HashSet<int>(toDeleteList);
        }

        /// <summary>
        /// A single pass with no cascade: it returns the given ids that no child, comprend link,
        /// editorial root, OPP title mention, redaction title or identique link refers to. Unlike
        /// FindAllObsoleteOeuvres it has no ignored enregistrement and does not exclude referrers
        /// that are themselves being deleted. Only the first three checks return early once the
        /// list is empty.
        /// </summary>
        public static List<int> FindObsoleteOeuvres(HashSet<int> idsToCheck, RefonteDataContext rdc)
        {
            var idsToDelete = idsToCheck.ToList();

            // OO with IdOeuvreMaitre in idsToDelete
            foreach (var idOeuvreMaitre in rdc.Oeuvre_Oeuvre.Where(oo => idsToDelete.Contains(oo.IdOeuvreMaitre.Value)).Select(oo => oo.IdOeuvreMaitre.Value))
            {
                idsToDelete.Remove(idOeuvreMaitre);
            }
            if (idsToDelete.Count == 0)
            {
                return idsToDelete;
            }

            // OLC with IdOeuvreLie in idsToDelete
            foreach (var idOeuvreLie in rdc.Oeuvre_LiaisonComprend.Where(olc => idsToDelete.Contains(olc.IdOeuvreLie)).Select(olc => olc.IdOeuvreLie))
            {
                idsToDelete.Remove(idOeuvreLie);
            }
            if (idsToDelete.Count == 0)
            {
                return idsToDelete;
            }

            // ERE
            foreach (var idOeuvre in rdc.Enregistrement_RacineEditoriale.Where(ere => ere.IdOeuvre.HasValue && idsToDelete.Contains(ere.IdOeuvre.Value)).Select(ere => ere.IdOeuvre.Value))
            {
                idsToDelete.Remove(idOeuvre);
            }
            if (idsToDelete.Count == 0)
            {
                return idsToDelete;
            }

            // ETMN
            foreach (var idOeuvre in rdc.Enregistrement_TitreMentionNumerotation.Where(etmn => idsToDelete.Contains(etmn.IdOeuvre) && etmn.Oeuvre_Oeuvre.IdCategorie == Constants.Oeuvre.Categorie.IdOPP).Select(etmn => etmn.IdOeuvre))
            {
                idsToDelete.Remove(idOeuvre);
            }

            // ERT
            foreach (var idOeuvre in rdc.Enregistrement_RedactionTitre.Where(ert => idsToDelete.Contains(ert.IdOeuvre.Value)).Select(ert => ert.IdOeuvre.Value))
            {
                idsToDelete.Remove(idOeuvre);
            }

            // OLI via IdOeuvre
            foreach (var idOeuvre in rdc.Oeuvre_LiaisonIdentique.Where(oli => idsToDelete.Contains(oli.IdOeuvre)).Select(oli => oli.IdOeuvre))
            {
                idsToDelete.Remove(idOeuvre);
            }

            // OLI via IdOeuvreLie
            foreach (var idOeuvre in rdc.Oeuvre_LiaisonIdentique.Where(oli => idsToDelete.Contains(oli.IdOeuvreLie)).Select(oli => oli.IdOeuvreLie))
            {
                idsToDelete.Remove(idOeuvre);
            }

            return idsToDelete;
        }

        /// <summary>
        /// Tells whether the oeuvre is used by no enregistrement other than idEnregistrement. An OS
        /// oeuvre with no comprend link pointing at it is judged by the OCT rules, and one that is
        /// comprised by another oeuvre is never exclusive. Any other category throws
        /// InvalidOperationException.
        /// </summary>
        public static bool IsOeuvreExclusiveForEnregistrement(Oeuvre_Oeuvre dbOeuvre, int idEnregistrement, RefonteDataContext rdc)
        {
            switch (dbOeuvre.IdCategorie)
            {
                case Constants.Oeuvre.Categorie.IdOS:
                    if (!rdc.Oeuvre_LiaisonComprend.Any(olc => olc.IdOeuvreLie == dbOeuvre.Id))
                        goto case Constants.Oeuvre.Categorie.IdOCT;
                    return false;
                case Constants.Oeuvre.Categorie.IdOCT:
                    // An OCT oeuvre with any child oeuvre is shared, and so is one whose editorial
                    // root has a fiche from another enregistrement.
                    if (rdc.Oeuvre_Oeuvre.Any(oo => oo.IdOeuvreMaitre == dbOeuvre.Id))
                        return false;
                    if (rdc.Enregistrement_Fiche.Any(ef => ef.Enregistrement_RacineEditoriale.IdOeuvre == dbOeuvre.Id && ef.IdEnregistrement != idEnregistrement))
                        return false;
                    return true;
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Like IsOeuvreExclusiveForEnregistrement, but it asks whether the master serves only the
        /// child idOeuvre. Other children make it shared, and so does any fiche at all, including
        /// those of the current enregistrement.
        /// </summary>
        public static bool IsOeuvreMaitreExclusiveForOeuvre(Oeuvre_Oeuvre dbOeuvre, int idOeuvre, RefonteDataContext rdc)
        {
            switch (dbOeuvre.IdCategorie)
            {
                case Constants.Oeuvre.Categorie.IdOS:
                    if (!rdc.Oeuvre_LiaisonComprend.Where(olc => olc.IdOeuvreLie == dbOeuvre.Id).Any())
                        goto case Constants.Oeuvre.Categorie.IdOCT;
                    return false;
                case Constants.Oeuvre.Categorie.IdOCT:
                    if (rdc.Oeuvre_Oeuvre.Any(oo => oo.IdOeuvreMaitre == dbOeuvre.Id && oo.Id != idOeuvre))
                        return false;
                    if (rdc.Enregistrement_Fiche.Any(ef => ef.Enregistrement_RacineEditoriale.IdOeuvre == dbOeuvre.Id))
                        return false;
                    return true;
                default:
                    throw new InvalidOperationException();
            }
        }

        #region Domain

        /// <summary>
        /// Copies the signaletique fields from the row. Literary prizes are appended to
        /// PrixLitteraireObtenuList, so a fresh list is expected. A null résumé becomes an empty
        /// string, and the identique oeuvre is loaded as a summary, or null when there is none.
        /// </summary>
        public void FillSignaletique(OeuvreSignaletique oeuvreSignaletique, Oeuvre_Oeuvre dbOeuvre, RefonteDataContext rdc)
        {
            oeuvreSignaletique.IdMedia = dbOeuvre.IdMedia;
            oeuvreSignaletique.ISTC = dbOeuvre.ISTC;
            oeuvreSignaletique.Date1erePublication = dbOeuvre.Date1erePublication;
            oeuvreSignaletique.DateFinPublication = dbOeuvre.DateFinPublication;
            oeuvreSignaletique.IdsLangueOriginale = GlobalDataService.IdLanguesXmlToList(dbOeuvre.IdLanguesOriginales, true);
            oeuvreSignaletique.IdsLangueInitiale = GlobalDataService.IdLanguesXmlToList(dbOeuvre.IdLanguesInitiales, true);
            oeuvreSignaletique.PremierRoman = dbOeuvre.PremierRoman;
            foreach (var dbPrixLitteraire in dbOeuvre.Oeuvre_PrixLitteraireObtenu.Select(pl => pl))
            {
                var oeuvrePrixLitteraire = OeuvrePrixLitteraire.ServerCreate(dbPrixLitteraire.Id);
                oeuvrePrixLitteraire.IdPrixLitteraire = dbPrixLitteraire.IdPrixLitteraire;
                oeuvrePrixLitteraire.IdPrixLitteraireCode = dbPrixLitteraire.IdPrixLitteraireCode;
                oeuvrePrixLitteraire.Nom = dbPrixLitteraire.Nom;
                // The attribution date goes through DateUtils.Cleanup before being shown, just as
                // the export dates do.
                oeuvrePrixLitteraire.DateAttribution = DateUtils.Cleanup(dbPrixLitteraire.DateAttribution);
                oeuvrePrixLitteraire.IdPays = dbPrixLitteraire.IdPays;
                oeuvreSignaletique.PrixLitteraireObtenuList.Add(oeuvrePrixLitteraire);
            }
            oeuvreSignaletique.Resume = dbOeuvre.Resume ?? "";
            oeuvreSignaletique.HorsSerie = dbOeuvre.HorsSerie;
            oeuvreSignaletique.UniformeTextuelle = dbOeuvre.UniformeTextuelle;
            oeuvreSignaletique.OeuvreIdentique = GetOeuvreIdentique(dbOeuvre.Id, rdc);
        }

        private OeuvreSummaryData GetOeuvreIdentique(int idOeuvre, RefonteDataContext rdc)
        {
            var idOeuvreIdentique = GetIdOeuvreIdentique(idOeuvre, rdc);
            // A summary is built only when an identique link exists. GetOeuvreSummaryData itself
            // returns null if the linked row is missing.
            return idOeuvreIdentique == null ? null : GetOeuvreSummaryData(idOeuvreIdentique.Value, rdc);
        }
        /// <summary>
        /// Returns the oeuvre at the other end of the identique link that touches idOeuvre on
        /// either side. Example: with a row (3, 8), asking for 8 gives 3 and asking for 3 gives 8.
        /// SingleOrDefault throws if more than one link touches the oeuvre.
        /// </summary>
        public static int? GetIdOeuvreIdentique(int idOeuvre, RefonteDataContext rdc)
        {
            var dbOliOeuvreIndentique = rdc.Oeuvre_LiaisonIdentique.Where(oli => (oli.IdOeuvre == idOeuvre) || (oli.IdOeuvreLie == idOeuvre)).SingleOrDefault();
            if (dbOliOeuvreIndentique == null)
                return null;
            if (dbOliOeuvreIndentique.IdOeuvre == idOeuvre)
                return dbOliOeuvreIndentique.IdOeuvreLie;
            return dbOliOeuvreIndentique.IdOeuvre;
        }

        public static void FillConstellationType(OeuvreConstellationType oeuvreConstellationType, Oeuvre_Oeuvre dbOeuvre, RefonteDataContext rdc)
        {
            oeuvreConstellationType.IdOeuvreMaitre = dbOeuvre.IdOeuvreMaitre;
            oeuvreConstellationType.IdType = dbOeuvre.IdType;
            // Genres come in Rang order here, while the list and constellation readers take them
            // in query order.
            oeuvreConstellationType.IdsGenreOeuvre = rdc.Oeuvre_LiaisonGenreOeuvre.Where(olgo => olgo.IdOeuvre == dbOeuvre.Id).OrderBy(olgo => olgo.Rang).Select(olgo => olgo.IdGenre).ToList();
        }

        /// <summary>
        /// Appends one entry per author link of the oeuvre, in Rang order, with the authority
        /// form's category and label and the contribution label.
        /// </summary>
        private void FillContributionAuteurList(IList<OeuvreData.ContributionAuteur> contributionAuteurList, int idOeuvre, RefonteDataContext rdc)
        {
            var liaisonsAuteur = rdc.Oeuvre_LiaisonAuteur.Where(la => la.IdOeuvre == idOeuvre).OrderBy(la => la.Rang).ToList();
            var dictFormesAutoritesAuteur = AuteurDataService.GetFormesAutorites(liaisonsAuteur.Select(la => la.IdAuteur).ToList(), true, rdc, false);
            foreach (var oeuvreLiaisonAuteur in liaisonsAuteur)
            {
                var formeAutorite = dictFormesAutoritesAuteur[oeuvreLiaisonAuteur.IdAuteur];
                var contributionAuteur = new OeuvreData.ContributionAuteur
                {
                    IdContribution = oeuvreLiaisonAuteur.IdCodeContribution,
                    IdAuteur = oeuvreLiaisonAuteur.IdAuteur,
                    IdCategorie = formeAutorite.IdCategorie,
                    FormeAutoriteAuteur = formeAutorite.Libelle,
                    LibelleContribution = m_AuteurDataService.CodeContribution.GetLibelle(oeuvreLiaisonAuteur.IdCodeContribution)
                };
                contributionAuteurList.Add(contributionAuteur);
            }
        }

        /// <summary>
        /// Joins the genre labels found in genreDictionary with ", ".
        /// </summary>
        private string GetGenres(IEnumerable<Int16> idsGenre)
        {
            return StringUtils.IdsToString(idsGenre, genreDictionary, ", ");
        }

        #endregion

        #region Export

        /// <summary>
        /// Fills the export objects already keyed in idOeuvreToOeuvreExportData. An id with no
        /// Oeuvre_Oeuvre row keeps only what its constructor set. With linked true it also loads
        /// related oeuvres through further GetOeuvreExportData calls: the master chain, comprised
        /// oeuvres and regrouping oeuvres are loaded linked, so they recurse, while identique
        /// oeuvres are loaded unlinked and stop there.
        /// </summary>
        internal static void FillOeuvreExportData(MentionsCalculeesFactory localMentionsCalculeesFactory, Dictionary<int, OeuvreExportData> idOeuvreToOeuvreExportData, RefonteDataContext rdc, bool linked)
        {
            var idsOeuvres = idOeuvreToOeuvreExportData.Keys.ToArray();

            var factory = new OeuvreTitrailleFactory(idsOeuvres, localMentionsCalculeesFactory, rdc, false)
            {
                NeedListTitre = true,
                NeedListAuteurs = true,
                NeedTitrailleCalculee = true
            };
            factory.Generate();

            var olgoList = rdc.Oeuvre_LiaisonGenreOeuvre.Where(olgo => idsOeuvres.Contains(olgo.IdOeuvre))
                .Select(olgo => new { olgo.IdOeuvre, olgo.IdGenre }).ToLookup(x => x.IdOeuvre, x => x.IdGenre);

            // Author details are loaded once for every distinct author of the batch, and each
            // oeuvre then takes the subset it uses.
            var dictAuteurData = AuteurDataService.GetAuteurListData2(rdc.Oeuvre_LiaisonAuteur.Where(la => idsOeuvres.Contains(la.IdOeuvre)).Select(la => la.IdAuteur).Distinct().ToArray(), rdc);
            foreach (var oeuvre in rdc.Oeuvre_Oeuvre.Where(oeuvre => idsOeuvres.Contains(oeuvre.Id)))
            {
                var oeuvreId = oeuvre.Id;
                var oeuvreExportData = idOeuvreToOeuvreExportData[oeuvreId];
                oeuvreExportData.m_IdType = oeuvre.IdType;
                oeuvreExportData.m_IdCategorie = oeuvre.IdCategorie;
                oeuvreExportData.m_ListTitre = factory.ListTitre[oeuvreId];
                oeuvreExportData.m_IdGenreList = olgoList[oeuvreId].ToList();
                oeuvreExportData.m_TitrailleCalculee = factory.TitrailleCalculee[oeuvreId];
                oeuvreExportData.m_Date1erePublication = DateUtils.Cleanup(oeuvre.Date1erePublication);
                oeuvreExportData.m_DateFinPublication = DateUtils.Cleanup(oeuvre.DateFinPublication);
                oeuvreExportData.m_PremierRoman = oeuvre.PremierRoman;
                oeuvreExportData.m_Resume = oeuvre.Resume;
                oeuvreExportData.m_IdStatut = oeuvre.IdStatut;
                oeuvreExportData.m_IdEtat = oeuvre.IdEtat;
                oeuvreExportData.m_IdMedia = oeuvre.IdMedia;
                oeuvreExportData.m_MentionGlobaleOPP = oeuvre.MentionGlobaleOPP;
                oeuvreExportData.m_IdLangueOriginaleList = GlobalDataService.IdLanguesXmlToList(oeuvre.IdLanguesOriginales, true);
                oeuvreExportData.m_IdLangueInitialeList = GlobalDataService.IdLanguesXmlToList(oeuvre.IdLanguesInitiales, true);
                oeuvreExportData.m_ISTC = oeuvre.ISTC;
                oeuvreExportData.m_HorsSerie = oeuvre.HorsSerie;
                oeuvreExportData.m_UniformeTextuelle = oeuvre.UniformeTextuelle;
                oeuvreExportData.m_QuandCreation = oeuvre.QuandCreation;
                oeuvreExportData.m_IdUtilisateurCreation = oeuvre.IdUtilisateurCreation;
                oeuvreExportData.m_QuandMiseAJour = oeuvre.QuandMiseAJour;
                oeuvreExportData.m_IdUtilisateurMiseAJour = oeuvre.IdUtilisateurMiseAJour;

                // Authors are copied only when the factory has a non-null list for the oeuvre.
                // m_AuteurData then holds one entry per distinct author in that list.
                if (factory.ListAuteurs[oeuvreId] != null)
                {
                    oeuvreExportData.m_ContributionAuteurList = factory.ListAuteurs[oeuvreId];
                    oeuvreExportData.m_AuteurData = new Dictionary<int, AuteurListData2>();
                    foreach (var idAuteur in oeuvreExportData.m_ContributionAuteurList.Select(c => c.IdAuteur).Distinct())
                    {
                        oeuvreExportData.m_AuteurData.Add(idAuteur, dictAuteurData[idAuteur]);
                    }
                }

                if (oeuvre.IdOeuvreMaitre.HasValue && linked)
                {
                    // Each master is exported with its own call per oeuvre, with linked true, so
                    // its master, contents and regroupings are loaded recursively as well.
                    var oeuvreExportDataOeuvreMaitre = GetOeuvreExportData(localMentionsCalculeesFactory, new[] { oeuvre.IdOeuvreMaitre.Value }, rdc, true);
                    if (oeuvreExportDataOeuvreMaitre.ContainsKey(oeuvre.IdOeuvreMaitre.Value))
                    {
                        oeuvreExportData.m_OeuvreMaitre = oeuvreExportDataOeuvreMaitre[oeuvre.IdOeuvreMaitre.Value];
                    }
                }
            }

            // read Oeuvre_LiaisonIdentique
            if (linked)
            {
                // Maps each oeuvre in the batch to the other end of its identique link, read from
                // both columns. If both ends are in the batch, each maps to the other.
                var oliDict = new Dictionary<int, int>();
                foreach (var oli in rdc.Oeuvre_LiaisonIdentique.Where(oli => idsOeuvres.Contains(oli.IdOeuvre)))
                {
                    oliDict[oli.IdOeuvre] = oli.IdOeuvreLie;
                }
                foreach (var oli in rdc.Oeuvre_LiaisonIdentique.Where(oli => idsOeuvres.Contains(oli.IdOeuvreLie)))
                {
                    oliDict[oli.IdOeuvreLie] = oli.IdOeuvre;
                }

                if (oliDict.Count > 0)
                {
                    // read DB
                    var oliOeuvreExportDataDict = GetOeuvreExportData(localMentionsCalculeesFactory, oliDict.Values, rdc, false);
                    // fill idOeuvreToOeuvreExportData
                    foreach (var pair in oliDict)
                    {
                        idOeuvreToOeuvreExportData[pair.Key].m_OeuvreIdentique = oliOeuvreExportDataDict[pair.Value];
                    }
                }
            }

            // read Oeuvre_LiaisonComprend
            if (linked)
            {
                // Comprend links are read from the comprising side: oeuvres of the batch receive
                // the oeuvres they contain in m_OeuvresContenuList.
                var oeuvreLiaisonComprendList = rdc.Oeuvre_LiaisonComprend.Where(olc => idsOeuvres.Contains(olc.IdOeuvre)).Select(olc => new { IdOeuvre = olc.IdOeuvre, IdOeuvreLie = olc.IdOeuvreLie }).ToArray();
                var idsOeuvresLie = oeuvreLiaisonComprendList.Select(x => x.IdOeuvreLie).Distinct().ToArray();
                if (idsOeuvresLie.Count() > 0)
                {
                    var oeuvreLieExportData = GetOeuvreExportData(localMentionsCalculeesFactory, idsOeuvresLie, rdc, true);
                    // fill idOeuvreToOeuvreExportData
                    foreach (var oeuvreLiaisonComprend in oeuvreLiaisonComprendList)
                    {
                        var idOeuvre = oeuvreLiaisonComprend.IdOeuvre;
                        var oeuvreExportData = idOeuvreToOeuvreExportData[idOeuvre];
                        if (oeuvreLieExportData.ContainsKey(oeuvreLiaisonComprend.IdOeuvreLie))
                        {
                            oeuvreExportData.m_OeuvresContenuList.Add(oeuvreLieExportData[oeuvreLiaisonComprend.IdOeuvreLie]);
                        }
                    }
                }
            }

            // read Oeuvre_LiaisonRegroupe
            if (linked)
            {
                // Regroupe links are read from the regrouped side: each oeuvre of the batch listed
                // as IdOeuvreLie receives the oeuvre that groups it in m_OeuvresRegroupeParList.
                var oeuvreLiaisonRegroupeList = rdc.Oeuvre_LiaisonRegroupe.Where(olr => idsOeuvres.Contains(olr.IdOeuvreLie)).Select(olr => new { IdOeuvre = olr.IdOeuvre, IdOeuvreLie = olr.IdOeuvreLie }).ToArray();
                var idsOeuvresLie = oeuvreLiaisonRegroupeList.Select(x => x.IdOeuvre).Distinct().ToArray();
                if (idsOeuvresLie.Count() > 0)
                {
                    var oeuvreLieExportData = GetOeuvreExportData(localMentionsCalculeesFactory, idsOeuvresLie, rdc, true);
                    // fill idOeuvreToOeuvreExportData
                    foreach (var oeuvreLiaisonRegroupe in oeuvreLiaisonRegroupeList)
                    {
                        var idOeuvreLie = oeuvreLiaisonRegroupe.IdOeuvreLie;
                        var oeuvreExportData = idOeuvreToOeuvreExportData[idOeuvreLie];
                        if (oeuvreLieExportData.ContainsKey(oeuvreLiaisonRegroupe.IdOeuvre))
                        {
                            oeuvreExportData.m_OeuvresRegroupeParList.Add(oeuvreLieExportData[oeuvreLiaisonRegroupe.IdOeuvre]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates one empty export object per id and fills it. The ids must be distinct, since
        /// ToDictionary throws ArgumentException on a duplicate key.
        /// </summary>
        public static Dictionary<int, OeuvreExportData> GetOeuvreExportData(MentionsCalculeesFactory localMentionsCalculeesFactory, IEnumerable<int> uniqueIdsOeuvre, RefonteDataContext rdc, bool linked = true)
        {
            var idOeuvreToOeuvreExportData = uniqueIdsOeuvre.ToDictionary(id => id, id => new OeuvreExportData(id));
            FillOeuvreExportData(localMentionsCalculeesFactory, idOeuvreToOeuvreExportData, rdc, linked);
            return idOeuvreToOeuvreExportData;
        }

        /// <summary>
        /// Returns one entry per requested oeuvre, with an empty prize list for oeuvres without
        /// prizes. The ids must be distinct, since ToDictionary throws on a duplicate.
        /// </summary>
        public static Dictionary<int, OeuvrePrixLitteraireExportData> GetOeuvrePrixLitteraireExportData(int[] uniqueIdsOeuvre, RefonteDataContext rdc)
        {
            var oeuvrePrixLitteraireExportDataDict = uniqueIdsOeuvre.ToDictionary(id => id, id => new OeuvrePrixLitteraireExportData(id));
            foreach (var data in rdc.Oeuvre_PrixLitteraireObtenu.Where(oplo => uniqueIdsOeuvre.Contains(oplo.IdOeuvre)).Select(oplo => new { oplo.IdOeuvre, oplo.IdPrixLitteraire, oplo.Global_PrixLitteraire.LibelleFr, oplo.Nom, oplo.DateAttribution, oplo.IdPrixLitteraireCode, oplo.IdPays }).ToArray())
            {
                var oeuvrePrixLitteraireExportData = oeuvrePrixLitteraireExportDataDict[data.IdOeuvre];
                var prixLitteraire = new OeuvrePrixLitteraireExportData.PrixLitteraire();
                // A non-empty catalogue label wins and brings its prize id. Otherwise the trimmed
                // free-text Nom is used. If both are empty, Prix is left unset.
                if (data.LibelleFr != null && data.LibelleFr.Length > 0)
                {
                    prixLitteraire.Prix = data.LibelleFr;
                    prixLitteraire.IdPrixLitteraire = data.IdPrixLitteraire;
                }
                else if (data.Nom != null && data.Nom.Length > 0)
                {
                    prixLitteraire.Prix = data.Nom.Trim();
                }
                if (data.DateAttribution != null && data.DateAttribution.Length > 0)
                {
                    prixLitteraire.Millesime = data.DateAttribution.Trim();
                }
                // A code of 0 leaves MentionCode unset. Otherwise a leading "0" is added, so code
                // 3 gives "03" and code 12 gives "012".
                if (data.IdPrixLitteraireCode != 0)
                {
                    prixLitteraire.MentionCode = "0" + data.IdPrixLitteraireCode.ToString();
                }
                prixLitteraire.IdPays = data.IdPays;
                oeuvrePrixLitteraireExportData.prixLitteraires.Add(prixLitteraire);
            }
            return oeuvrePrixLitteraireExportDataDict;
        }

        /// <summary>
        /// Climbs from an oeuvre to the root of its constellation. Each step follows the master
        /// reached through Oeuvre_Oeuvre1, but only while the current oeuvre has the same category
        /// as that master and is of the secondary type. Example: 12 with master 7, and 7 with
        /// master 2, both qualifying, while 2 has none, gives 2. Revisiting an id throws
        /// InvalidServerDataException.
        /// </summary>
        public static int GetIdConstellation(int idOeuvre, RefonteDataContext rdc, bool includeOeuvreDérivéeLinks = false)
        {
            if (includeOeuvreDérivéeLinks)
                throw new NotImplementedException();

            // The queries below read stored rows, so the method refuses to run while rdc reports
            // pending changes.
            if (rdc.HasPendingChanges())
                throw new InvalidOperationException("No changes must be pending");
            var seenIds = new HashSet<int> { idOeuvre };
            while (true)
            {
                var idOeuvreMaitre = (from ooMaitre in rdc.Oeuvre_Oeuvre
                                      from oo in ooMaitre.Oeuvre_Oeuvre1
                                      where oo.Id == idOeuvre && oo.IdCategorie == ooMaitre.IdCategorie && oo.IdType == Constants.Oeuvre.Type.IdSecondaire
                                      select (int?)ooMaitre.Id).SingleOrDefault();
                if (!idOeuvreMaitre.HasValue)
                {
                    return idOeuvre;
                }
                idOeuvre = idOeuvreMaitre.Value;
                if (!seenIds.Add(idOeuvre))
                {
                    throw new InvalidServerDataException(Constants.Oeuvre.Oeuvre.NoCalipse(idOeuvre) + ": idOeuvreMaitre loop detected");
                }
            }
        }

        /// <summary>
        /// Maps each non-OPP oeuvre that has a qualifying master to the root of its chain. Oeuvres
        /// without such a master, roots included, get no key. Example: with 12 to 7 and 7 to 2, the
        /// result is 12 to 2 and 7 to 2.
        /// </summary>
        public static Dictionary<int, int> GetIdOeuvreToIdConstellationDictionary(RefonteDataContext rdc, bool includeOpp = false, bool includeOeuvreDérivéeLinks = false)
        {
            if (includeOpp || includeOeuvreDérivéeLinks)
                throw new NotImplementedException();

            var idToIdConstellation = new Dictionary<int, int>();

            var tooIds = rdc.Oeuvre_Oeuvre.Where(oo => oo.IdOeuvreMaitre.HasValue);       // oo non null

            // Cat différente && même type => lien non pertinent

            var idToIdMaitre = (from oo in tooIds
                                let ooMaître = oo.IdOeuvreMaitreOeuvre_Oeuvre
                                where oo.IdCategorie != Constants.Oeuvre.Categorie.IdOPP && oo.IdCategorie == ooMaître.IdCategorie && oo.IdType == Constants.Oeuvre.Type.IdSecondaire
                                select new { IdOeuvre = oo.Id, IdOeuvreMaitre = oo.IdOeuvreMaitre.Value })
                               .ToDictionary(oo => oo.IdOeuvre, oo => oo.IdOeuvreMaitre);

            var seenIds = new HashSet<int>();
            foreach (var idToIdMaitrePair in idToIdMaitre)
            {
                int idOeuvre = idToIdMaitrePair.Key;
                int idConstellation = idToIdMaitrePair.Value;
                // seenIds is reset for each start oeuvre. A cycle such as 7 to 2 to 7 is caught
                // once an id comes back, and then InvalidServerDataException is thrown.
                seenIds.Clear();
                while (true)
                {
                    int idMaitre;
                    if (!idToIdMaitre.TryGetValue(idConstellation, out idMaitre))
                        break;
                    idConstellation = idMaitre;
                    if (!seenIds.Add(idConstellation))
                        throw new InvalidServerDataException(Constants.Oeuvre.Oeuvre.NoCalipse(idConstellation) + ": idOeuvreMaitre loop detected");
                }
                idToIdConstellation.Add(idOeuvre, idConstellation);
            }
            return idToIdConstellation;
        }

        /// <summary>
        /// Builds the OPP hierarchy from extension queries on rdc. Each lookup group is keyed by a
        /// list of constellation ids and holds the enregistrement ids. One OeuvreNode is made for
        /// every constellation id found in any key, and each oeuvre whose constellation has a node
        /// is added to that node with its NoCalipse. EnregistrementDataService.FillOeuvreNodes then
        /// completes the nodes for this OPP before the groups are copied into the result.
        /// </summary>
        public HierarchieOppData GetHierarchieOppData(RefonteDataContext rdc, int idOpp)
        {
            var idOeuvreOppToIdMaitreDict = rdc.GetIdOeuvreOppToIdMaitreDict(false);
            var idToIdConstellation = idOeuvreOppToIdMaitreDict.GetIdToIdConstellationDictionary();
            var idEnregistrementsPerIdOppConstellationListLookup = rdc.GetIdEnregistrementsPerIdOppConstellationListLookup(idOpp, idToIdConstellation);
            var oeuvreNodeDict = new HashSet<int>(idEnregistrementsPerIdOppConstellationListLookup.SelectMany(g => g.Key)).ToDictionary(id => id, id => new OeuvreNode(id, Constants.Oeuvre.Oeuvre.NoCalipse(id)));
            foreach (var idOpConsToIdConstellation in idToIdConstellation)
            {
                OeuvreNode oeuvreNode;
                if (oeuvreNodeDict.TryGetValue(idOpConsToIdConstellation.Value, out oeuvreNode))
                {
                    oeuvreNode.IdsOeuvre.Add(idOpConsToIdConstellation.Key);
                    oeuvreNode.NosCalipse.Add(Constants.Oeuvre.Oeuvre.NoCalipse(idOpConsToIdConstellation.Key));
                }
            }
            EnregistrementDataService.FillOeuvreNodes(rdc, new HashSet<Int32>(new[] { idOpp }), oeuvreNodeDict, m_MentionsCalculeesFactory);
            return new HierarchieOppData
            {
                PerOppListDataList = idEnregistrementsPerIdOppConstellationListLookup.Select(g => new HierarchieOppData.PerOppListData
                {
                    IdOppConstellationList = g.Key,
                    IdEnregistrementList = g.ToList()
                }).ToList(),
                OeuvreNodeDict = oeuvreNodeDict
            };
        }

        #endregion
    }
}
