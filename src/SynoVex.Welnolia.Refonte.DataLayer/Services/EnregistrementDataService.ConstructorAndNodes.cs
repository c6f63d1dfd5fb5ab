/*
 * Supplies sort keys for ISU search rows and fills search-result tree nodes for oeuvres and revue
 * series. The oeuvre fill first flags nodes whose ids appear in the original search set. It then
 * works through chunks of one representative id per node, pulling titles, catalogue fields,
 * genres, identical-oeuvre links and author contributions from the data context, and finally
 * resolves author forms over every node. Revue roots get their match flag and a title from an ISSN
 * authority lookup fetched in one call. The constructor only stores collaborating services in
 * fields shared by the rest of the partial class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.Extensions;
using SynoVex.Welnolia.Refonte.Shared.Factories;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class EnregistrementDataService : EnregistrementTableData
	{
	    /// <summary>
	    /// Maps each sort option to a delegate that yields an IComparable key per row. Optional
	    /// references fall back to 0 or an empty string, so rows without them still give a
	    /// comparable key. Any value not listed throws NotSupportedException.
	    /// </summary>
	    private static Func<IsuSearchData, IComparable> GetKeySelector(IsuOrderBy orderBy)
        {
            switch (orderBy)
            {
                case IsuOrderBy.QuandLivraisonPrevu:
                    return (isd =>
                            isd.listData.QuandLivraisonPrevu);
                case IsuOrderBy.IdIsu:
                    return (isd => isd.listData.EntiteReference.Id);
                case IsuOrderBy.IdLot:
                    return (isd => isd.listData.IdLot);
                case IsuOrderBy.TypeLot:
                    return (isd => isd.rangTypeLot);
                case IsuOrderBy.Carton:
                    // Rows without a carton get key 0 and so sort together with a carton whose Id
                    // is 0.
                    return (isd => isd.listData.Carton != null ? isd.listData.Carton.Id : 0);
                case IsuOrderBy.Emetteur:
                    return (isd => isd.listData.Emetteur);
                case IsuOrderBy.Pole:
                    return (isd =>
                        (isd.listData.Pole != null ? isd.listData.Pole.Libelle : string.Empty));
                case IsuOrderBy.Titre:
                    // Uses the title sort key already computed on the search row, not the raw list
                    // title.
                    return (ids => ids.titreSort);
                case IsuOrderBy.Marque:
                    return (isd => isd.marqueClassement);
                case IsuOrderBy.Etat:
                    return (isd => isd.listData.IdEtat);
                case IsuOrderBy.UtilisateurCreationLot:
                    return (isd => isd.listData.UtilisateurCreationLot.Libelle);
                case IsuOrderBy.UtilisateurRedacteur:
                    return (isd =>
                        (isd.listData.UtilisateurRedacteur != null
                            ? isd.listData.UtilisateurRedacteur.Libelle
                            : string.Empty));
                case IsuOrderBy.EanNatif:
                    return (isd =>
                        isd.listData.EanNatif);
                case IsuOrderBy.IdEnregistrement:
                    return (isd => isd.listData.IdEnregistrement);
                case IsuOrderBy.RaisonInaccessibilité:
                    return (isd => isd.listData.RaisonInaccessibilité);
                default:
                    throw new NotSupportedException();
            }
        }

	    /// <summary>
	    /// Only the inaccessibility-reason order has a custom comparer. Null means none; given to
	    /// OrderBy or List.Sort, null falls back to the default comparer.
	    /// </summary>
	    public static IComparer<IComparable> GetComparer(IsuOrderBy orderBy)
        {
            if (orderBy == IsuOrderBy.RaisonInaccessibilité)
            {
                return LocalRaisonInaccessibilitéComparer.Instance;
            }
            return null;
        }

        #region Services

        internal EnregistrementDataService(GlobalDataService globalDataService,
            CommercialisationDataService commercialisationDataService,
            OeuvreDataService oeuvreDataService, IndexationDataService indexationDataService,
            MatiereDataService matiereDataService, DescriptionPhysiqueDataService descriptionPhysiqueDataService,
            MentionsCalculeesFactory mentionsCalculeesFactory, SerieDataService serieDataService,
            ControleActionDataService controleActionDataService)
		{
            this.globalDataService = globalDataService;
            this.commercialisationDataService = commercialisationDataService;
            this.oeuvreDataService = oeuvreDataService;
            this.indexationDataService = indexationDataService;
            this.matiereDataService = matiereDataService;
            this.descriptionPhysiqueDataService = descriptionPhysiqueDataService;
            m_SerieDataService = serieDataService;
            m_ControleActionDataService = controleActionDataService;

            m_MentionsCalculeesFactory = mentionsCalculeesFactory;
		}

        #endregion

        /// <summary>
        /// Type "n" returns the code unchanged; any other type is appended in parentheses, e.g.
        /// code "ABC" with type "x" gives "ABC (x)".
        /// </summary>
        public static string ToDisplayEAN_ISBN(string code, string type)
        {
            if (type == "n")
                return code;
            return code + " (" + type + ")";
        }

        /// <summary>
        /// Instance overload that passes the factory injected through the constructor.
        /// </summary>
        private HashSet<RechercheControleResultTree.OeuvreNode> FillOeuvreNodes(RefonteDataContext rdc, HashSet<int> originalIdsOeuvre, Dictionary<int, RechercheControleResultTree.OeuvreNode> idOeuvreToNode)
        {
            return FillOeuvreNodes(rdc, originalIdsOeuvre, idOeuvreToNode, m_MentionsCalculeesFactory);
        }

        /// <summary>
        /// Every oeuvre id returned by the queries must have an entry in idOeuvreToNode, because
        /// the indexer throws KeyNotFoundException for missing keys. Each node also needs at least
        /// one id, since IdsOeuvre[0] is read.
        /// </summary>
        internal static HashSet<RechercheControleResultTree.OeuvreNode> FillOeuvreNodes(RefonteDataContext rdc, HashSet<int> originalIdsOeuvre, Dictionary<int, RechercheControleResultTree.OeuvreNode> idOeuvreToNode, MentionsCalculeesFactory mentionsCalculeesFactory)
        {
            // Several ids can map to the same node; the HashSet keeps each node once, so it is
            // processed and returned a single time.
            var allOeuvresNodes = new HashSet<RechercheControleResultTree.OeuvreNode>(idOeuvreToNode.Values);
            foreach (RechercheControleResultTree.OeuvreNode oeuvreNode in allOeuvresNodes)
            {
                // A node matches if any of its ids was in the original set; the loop stops at the
                // first hit. IsMatch is only ever set to true here, never reset to false.
                foreach (int idOeuvre in oeuvreNode.IdsOeuvre)
                {
                    if (!originalIdsOeuvre.Contains(idOeuvre)) continue;
                    oeuvreNode.IsMatch = true;
                    break;
                }
            }

            // Only the first id of each node is queried, de-duplicated, then split into ChunkSize
            // groups so each translated Contains/IN list stays bounded.
            foreach (int[] idsOeuvreChunk in allOeuvresNodes.Select((RechercheControleResultTree.OeuvreNode node) => node.IdsOeuvre[0]).Distinct().ToList().AsChunks(ChunkSize))
            {
                // NeedListTitre is set so that Generate fills ListTitre, which is read just below.
                var oeuvreTitrailleFactory = new OeuvreTitrailleFactory(idsOeuvreChunk, mentionsCalculeesFactory, rdc, false) { NeedListTitre = true };
                oeuvreTitrailleFactory.Generate();

                // One query per chunk groups genre ids by oeuvre. An oeuvre with no genres yields
                // an empty sequence from the lookup rather than an error.
                var genres = rdc.Oeuvre_LiaisonGenreOeuvre.Where(olgo => idsOeuvreChunk.Contains(olgo.IdOeuvre))
                    .Select(olgo => new { olgo.IdOeuvre, olgo.IdGenre }).ToLookup(olgo => olgo.IdOeuvre, olgo => olgo.IdGenre);

                foreach (var titreRecord in oeuvreTitrailleFactory.ListTitre)
                {
                    int idOeuvre = titreRecord.Key;
                    string titre = titreRecord.Value;
                    idOeuvreToNode[idOeuvre].ListTitre = titre;
                }

                // Projects only the needed columns. HasTitre is computed in the query, so the
                // title itself is never loaded. The query runs when the foreach enumerates it.
                var listSimpleReplacements = rdc.Oeuvre_Oeuvre
                    .Where(oo => idsOeuvreChunk.Contains(oo.Id))
                    .Select(oo => new
                    {
                        oo.Id,
                        oo.IdCategorie,
                        oo.IdType,
                        oo.Date1erePublication,
                        oo.DateFinPublication,
                        HasTitre = (oo.Titre != null),
                        oo.IdSource,
                        oo.IdFournisseur,
                    });
                foreach (var oeuvre in listSimpleReplacements)
                {
                    RechercheControleResultTree.OeuvreNode node = idOeuvreToNode[oeuvre.Id];
                    node.IdCategorie = oeuvre.IdCategorie;
                    node.IdType = oeuvre.IdType;
                    node.IdGenre = genres[oeuvre.Id].ToList();
                    node.Date1erePublication = oeuvre.Date1erePublication;
                    node.DateFinPublication = oeuvre.DateFinPublication;
                    node.HasTitre = oeuvre.HasTitre;
                    node.IdSource = oeuvre.IdSource;
                    node.IdFournisseur = oeuvre.IdFournisseur;
                }

                // Identical links are read from both sides so each oeuvre in the chunk finds its
                // partner whichever column it sits in. With rows (5,9) and both ids in the chunk,
                // the first loop sets 5→9 and the second sets 9→5. When an id has several links,
                // the last one written wins.
                var dict = new Dictionary<int, int>();
                foreach (var liaison in rdc.Oeuvre_LiaisonIdentique.Where(oli => idsOeuvreChunk.Contains(oli.IdOeuvre)))
                {
                    dict[liaison.IdOeuvre] = liaison.IdOeuvreLie;
                }
                foreach (var liaison in rdc.Oeuvre_LiaisonIdentique.Where(oli => idsOeuvreChunk.Contains(oli.IdOeuvreLie)))
                {
                    dict[liaison.IdOeuvreLie] = liaison.IdOeuvre;
                }
                foreach (var kvp in dict)
                {
                    idOeuvreToNode[kvp.Key].IdOeuvreIdentique = kvp.Value;
                }

                // Ordering by oeuvre then Rang appends contributions to each node in rank order.
                // Author labels and nominal forms are left empty at this point.
                var contributions = rdc.Oeuvre_LiaisonAuteur
                    .Where(ola => idsOeuvreChunk.Contains(ola.IdOeuvre)).OrderBy(ola => ola.IdOeuvre).ThenBy(ola => ola.Rang)
                    .Select(ola => new { ola.IdOeuvre, ola.IdCodeContribution, ola.IdLanguesTraductionList, ola.IdAuteur });
                foreach (var contribution in contributions)
                {
                    idOeuvreToNode[contribution.IdOeuvre].ContributionsAuteur.Add(new ContributionAuteurData
                    {
                        IdContribution = contribution.IdCodeContribution,
                        IdLanguesTraductionList = contribution.IdLanguesTraductionList,
                        Auteur = IdLibelle.New(contribution.IdAuteur, ""),
                        FormeNominaleAuteur = "",
                    });
                }
            }
            // Runs once, after all chunks, over the full node set.
            SetAuteurFormes(allOeuvresNodes, rdc);
            return allOeuvresNodes;
        }

        /// <summary>
        /// Fetches ISSN and title data for all roots in one call. Unlike the oeuvre fill, IsMatch
        /// is assigned both true and false. The title is element 1 of each id's array; a root id
        /// absent from the returned dictionary throws KeyNotFoundException.
        /// </summary>
        private static void FillRevueNodes(RefonteDataContext rdc, HashSet<int> originalIdsSerieRevue, List<RechercheControleResultTree.SerieRevueNode> revueRoots)
        {
            IDictionary<int, string[]> issnTitresAutorites = SerieDataService.GetIssnTitresAutorites(revueRoots.Select((RechercheControleResultTree.SerieRevueNode node) => node.IdSerieRevue).ToList(), rdc);
            foreach (var serieNode in revueRoots)
            {
                var idSerieRevue = serieNode.IdSerieRevue;
                serieNode.IsMatch = originalIdsSerieRevue.Contains(idSerieRevue);
                serieNode.Titre = issnTitresAutorites[idSerieRevue][1];
            }
        }
    }
}
