/*
 * Searches import files that have movements, filters them by the query criteria, counts the
 * matches per supplier, and returns one page of list data along with that per-supplier breakdown.
 * All filters are built on one queryable over the shared data context, so counting, grouping and
 * paging run in the database unless the chosen sort is on a computed count. For those count sorts,
 * every filtered file is loaded, its search data is fetched in batches, and ordering and paging
 * happen in memory. The total count describes the whole filtered set, not the returned page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    /// <summary>Service de récupération des données liées aux flux automatiques.</summary>
    public partial class FluxAutoDataService
    {
        #region Méthodes publiques

        #region SearchAndVentilateFluxAuto(FluxAutoQuery query, SortParam<FluxAutoOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy, RefonteDataContext rdc)

        /// <summary>Effectue une recherche de flux automatiques sur les critères fournis.</summary>
        /// <param name="query">Le query object contenant les critères de recherche.</param>
        /// <param name="sort">Le ou les tri(s) voulus sur la liste de résultat.</param>
        /// <param name="from">La position par rapport au total des résultats (pas de la page) du premier résultat voulu.</param>
        /// <param name="count">Le nombre de résultats voulus.</param>
        /// <param name="orderBy">Besoin de ventilation du résultat ?</param>
        /// <param name="rdc">Le DataContext à utiliser. Attention, cette méthode ne respecte pas la règle consistant à rouvrir à chaque fois un DataContext car nous souhaitons faire certains traitements comportant l'utilisation du cache local.</param>
        public VentilatedResultList<FluxAutoListData, FluxAutoVentilateur> SearchAndVentilateFluxAuto(FluxAutoQuery query, SortParam<FluxAutoOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy, RefonteDataContext rdc)
        {
            // Only sort[0] is read further down, and any further entries are ignored, but at least
            // one entry is required.
            if (sort == null || sort.Length == 0)
                throw new ArgumentException("a sort must be specified", "sort");

            // A file is kept only if at least one movement or at least one waiting movement
            // references its Id, so files with neither never appear.
            var fichiers = rdc.FluxAuto_Fichier.Where(fichier => rdc.FluxAuto_FluxAutoMouvement.Any(mouvement => mouvement.IdFichier == fichier.Id) || rdc.FluxAuto_FluxAutoAttenteMouvement.Any(mouvement => mouvement.IdFichier == fichier.Id));
            if (query.IdFichier != null) fichiers = fichiers.Where(f => f.Id == query.IdFichier.Value);
            // An empty supplier collection means no supplier filter. Otherwise the file's numeric
            // supplier id is cast to the enum and must be in the list.
            if (query.FournisseurCollection.Count > 0)
                fichiers = fichiers.Where(f => query.FournisseurCollection.ToList().Contains((Constants.Systeme.Fournisseur)f.IdFournisseur));
            // Both date bounds are inclusive and each is optional, so a query with only Min gives
            // an open-ended range.
            if (query.QuandImport.Min != null) fichiers = fichiers.Where(f => DateTime.Compare(f.QuandImport, query.QuandImport.Min.Value) >= 0);
            if (query.QuandImport.Max != null) fichiers = fichiers.Where(f => DateTime.Compare(f.QuandImport, query.QuandImport.Max.Value) <= 0);
            // The EAN filter first drops files without a linked flux, so the navigation below is
            // always present, and then picks which movement table to search from the two flags.
            if (!string.IsNullOrEmpty(query.EAN))
            {
                fichiers = fichiers.Where(f => f.FluxAuto_FluxAuto != null);
                // When both flags are set or neither is, the match runs on the regular movements.
                // Only the paper-only case searches paper movements instead.
                if ((!query.RechercheEANNumerique && !query.RechercheEANPapier) || (query.RechercheEANNumerique && query.RechercheEANPapier))
                    fichiers = fichiers.Where(f => f.FluxAuto_FluxAuto.FluxAuto_FluxAutoMouvement.Any(m => m.EAN == query.EAN));
                else if (query.RechercheEANNumerique)
                    fichiers = fichiers.Where(f => f.FluxAuto_FluxAuto.FluxAuto_FluxAutoMouvement.Any(m => m.EAN ==query.EAN));
                else if (query.RechercheEANPapier)
                    fichiers = fichiers.Where(f => f.FluxAuto_FluxAuto.FluxAuto_FluxAutoPapierMouvement.Any(m => m.EAN == query.EAN));
            }
            // This is counted before any paging, so TotalCount and the ventilator describe the
            // full filtered set.
            var totalCount = fichiers.Count();
            // Filtered files are grouped by supplier id and suppliers are listed by descending
            // count, so a supplier with 12 files comes before one with 5.
            var fac = new FluxAutoVentilateur(totalCount)
            {
                Fournisseur = fichiers.GroupBy(fo => fo.IdFournisseur).Select(perFournisseur => new
                {
                    perFournisseur,
                    countedId = new CountedId<Constants.Systeme.Fournisseur>
                    {
                        Id = (Constants.Systeme.Fournisseur)perFournisseur.Key,
                        Count = perFournisseur.Count()
                    }
                })
                .OrderByDescending(n => n.countedId.Count)
                .Select(x => x.countedId).ToList()
            };

            // orderedQuery is filled only for columns the database can sort on.
            // needToOrderOnClient marks the count columns, which exist only in the computed search
            // data.
            IOrderedQueryable<FluxAuto_Fichier> orderedQuery = null;
            var needToOrderOnClient = false;
            var sp = sort[0];

            var desc = sp.Descending;
            // For IdFichier the requested direction is flipped. Descending=false sorts by Id
            // descending, putting the highest ids first, and Descending=true sorts ascending.
            if (sp.Sort == FluxAutoOrderBy.IdFichier)
                desc = !desc;
            switch (sp.Sort)
            {
                case FluxAutoOrderBy.IdFichier:
                    orderedQuery = desc ? fichiers.OrderByDescending(lsd => lsd.Id) : fichiers.OrderBy(lsd => lsd.Id);
                    break;
                case FluxAutoOrderBy.Fournisseur:
                    orderedQuery = desc ? fichiers.OrderByDescending(lsd => lsd.Systeme_Fournisseur.Libelle) : fichiers.OrderBy(lsd => lsd.Systeme_Fournisseur.Libelle);
                    break;
                case FluxAutoOrderBy.NomFichier:
                    orderedQuery = desc ? fichiers.OrderByDescending(lsd => lsd.Nom) : fichiers.OrderBy(lsd => lsd.Nom);
                    break;
                case FluxAutoOrderBy.QuandLivraison:
                    orderedQuery = desc ? fichiers.OrderByDescending(lsd => lsd.QuandLivraison) : fichiers.OrderBy(lsd => lsd.QuandLivraison);
                    break;
                case FluxAutoOrderBy.QuandImport:
                    orderedQuery = desc ? fichiers.OrderByDescending(lsd => lsd.QuandImport) : fichiers.OrderBy(lsd => lsd.QuandImport);
                    break;
                // These columns are not sorted here. The flag defers both ordering and paging
                // until the search data has been built.
                case FluxAutoOrderBy.NbEAN:
                case FluxAutoOrderBy.NbEANMaj:
                case FluxAutoOrderBy.NbEANNouveau:
                case FluxAutoOrderBy.NbEANRejet:
                case FluxAutoOrderBy.NbEANSupprimesNonTrouve:
                case FluxAutoOrderBy.NbEANSupprimesTrouve:
                case FluxAutoOrderBy.NbEANHorsFiltre:
                case FluxAutoOrderBy.NbMarquesInconnue:
                case FluxAutoOrderBy.NbMarquesNonActives://nb eans appartenant aux marques non actives
                case FluxAutoOrderBy.NbEANWelnolia:
                    needToOrderOnClient = true;
                    break;
            }

            // For server sorts, Skip/Take page in the database, so from=40 with count=20 fetches
            // rows 41 to 60 only. For client sorts, every filtered file is materialised, so the
            // cost grows with the filtered set.
            var fichiersMouvement = needToOrderOnClient ? fichiers.ToList() : orderedQuery.Skip(from).Take(count).ToList();
            var fluxAutoSearchDataDictionary = new Dictionary<int, FluxAutoSearchData>();

            // Files are passed in batches of at most 256 to GetFluxAutoSearchData, which yields
            // entries keyed by file Id. Dictionary.Add throws if the same Id comes back twice.
            foreach (var idsFluxAutoChunk in fichiersMouvement.AsChunks(256))
            {
                var chunk = idsFluxAutoChunk.ToList();
                foreach (var fluxAutoSearchData in GetFluxAutoSearchData(chunk, rdc))
                {
                    fluxAutoSearchDataDictionary.Add(fluxAutoSearchData.Key, fluxAutoSearchData.Value);
                }
            }

            // This keeps the order of fichiersMouvement, which is already sorted and paged in the
            // server case. The indexer throws if a file received no search data.
            var listData = fichiersMouvement.Select(fic => fluxAutoSearchDataDictionary[fic.Id]).ToList();
            if (needToOrderOnClient)
            {
                IOrderedEnumerable<FluxAutoSearchData> orderedEnumerable = null;
                // The raw Descending flag is used here, so the IdFichier inversion above never
                // applies to the count columns.
                var descending = sp.Descending;
                switch (sp.Sort)
                {
                    case FluxAutoOrderBy.NbEAN:
                        orderedEnumerable = descending ? listData.OrderByDescending(lsd => lsd.listData.NbEAN) : listData.OrderBy(lsd => lsd.listData.NbEAN);
                        break;
                    case FluxAutoOrderBy.NbEANMaj:
                        orderedEnumerable = descending ? listData.OrderByDescending(lsd => lsd.listData.NbEANMaj) : listData.OrderBy(lsd => lsd.listData.NbEANMaj);
                        break;
                    case FluxAutoOrderBy.NbEANNouveau:
                        orderedEnumerable = descending ? listData.OrderByDescending(lsd => lsd.listData.NbEANNouveau) : listData.OrderBy(lsd => lsd.listData.NbEANNouveau);
                        break;
                    case FluxAutoOrderBy.NbEANRejet:
                        orderedEnumerable = descending ? listData.OrderByDescending(lsd => lsd.listData.NbEANRejet) : listData.OrderBy(lsd => lsd.listData.NbEANRejet);
                        break;
                    case FluxAutoOrderBy.NbEANSupprimesTrouve:
                        orderedEnumerable = descending ? listData.OrderByDescending(lsd => lsd.listData.NbEANSupprimesTrouve) : listData.OrderBy(lsd => lsd.listData.NbEANSupprimesTrouve);
                        break;
                    case FluxAutoOrderBy.NbEANSupprimesNonTrouve:
                        orderedEnumerable = descending ? listData.OrderByDescending(lsd => lsd.listData.NbEANSupprimesNonTrouve) : listData.OrderBy(lsd => lsd.listData.NbEANSupprimesNonTrouve);
                        break;
                    case FluxAutoOrderBy.NbMarquesInconnue:
                        orderedEnumerable = descending ? listData.OrderByDescending(lsd => lsd.listData.NbMarquesInconnue) : listData.OrderBy(lsd => lsd.listData.NbMarquesInconnue);
                        break;
                    case FluxAutoOrderBy.NbEANHorsFiltre:
                        orderedEnumerable = descending ? listData.OrderByDescending(lsd => lsd.listData.NbEANHorsFiltre) : listData.OrderBy(lsd => lsd.listData.NbEANHorsFiltre);
                        break;
                    case FluxAutoOrderBy.NbMarquesNonActives://nb eans appartenant aux marques non actives
                        orderedEnumerable = descending ? listData.OrderByDescending(lsd => lsd.listData.NbMarquesNonActives) : listData.OrderBy(lsd => lsd.listData.NbMarquesNonActives);
                        break;
                    case FluxAutoOrderBy.NbEANWelnolia:
                        orderedEnumerable = descending ? listData.OrderByDescending(lsd => lsd.listData.NbEANWelnolia) : listData.OrderBy(lsd => lsd.listData.NbEANWelnolia);
                        break;
                }

                // Paging is applied only after sorting the whole in-memory list, so from is an
                // offset into all filtered files, as in the server path.
                listData = orderedEnumerable.Skip(from).Take(count).ToList();
            }
            // Only the listData part of each search data item is returned. From echoes the
            // requested offset, and TotalCount is the filtered count taken before paging.
            return new VentilatedResultList<FluxAutoListData, FluxAutoVentilateur> { ResultList = new ResultList<FluxAutoListData>(listData.Select(osd => osd.listData).ToList()) { From = from, TotalCount = totalCount }, Ventilator = fac };
        }
        #endregion
        #endregion
    }
}
