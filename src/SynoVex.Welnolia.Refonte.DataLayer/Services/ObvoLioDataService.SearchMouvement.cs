/*
 * Searches the non-finished ObvoLio movements with the filters in a MouvementQuery and returns one
 * sorted page of list data, together with facet counts over the whole filtered set. The filtered
 * query is built once and reused: first for the total, then for the per-field counts, and then,
 * ordered by the first sort key, for the Skip/Take page. The page's records then go to
 * GetMouvementSearchData in chunks. Its results are put back into the page order before they are
 * wrapped in the returned result list.
 */
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ObvoLio;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class ObvoLioDataService : ObvoLioTableData
    {
        /// <summary>
        /// from is the number of sorted records to skip and count is the page size; for example
        /// from=20, count=10 returns the 21st to 30th records. orderBy is not read here. Only
        /// sort[0] decides the order; any further sort entries are ignored.
        /// </summary>
        public VentilatedResultList<MouvementListData, MouvementVentilateur> SearchAndVentilateMouvement(MouvementQuery query
          , SortParam<MouvementOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy, RefonteDataContext rdc)
        {
            #region warning
            // The page order is taken from sort[0], so an empty or null array is rejected before
            // any query runs.
            if (sort == null || sort.Length == 0)
            {
                throw new ArgumentException("a sort must be specified", nameof(sort));
            }
            #endregion

            // Finished movements, in the Traité and Erreur (abandoned on errors) states, never appear
            // in results or facet counts; EtatMouvement declares no Importé or Sauvé state. The
            // descending Id order here is replaced by the ordering chosen below.
            IQueryable<ObvoLio_Mouvement> mouvementQuery = rdc.ObvoLio_Mouvement.Where(fo => fo.IdEtat != Constants.ObvoLio.EtatMouvement.Traité && fo.IdEtat != Constants.ObvoLio.EtatMouvement.Erreur).OrderByDescending(fo => fo.Id);
            // Each filter that is set narrows the query with another Where, so all given criteria
            // must hold together; unset filters add nothing.
            if (query.IdMouvement != null)
            {
                mouvementQuery = mouvementQuery.Where(f => f.Id == query.IdMouvement.Value);
            }
            if (query.IdFichier != null)
            {
                mouvementQuery = mouvementQuery.Where(f => f.IdFichier == query.IdFichier.Value);
            }
            // An empty collection means no restriction on that field, not "match nothing".
            if (query.TypeEntiteCollection.Count > 0)
            {
                mouvementQuery = mouvementQuery.Where(f => query.TypeEntiteCollection.ToList().Contains(f.IdTypeEntite));
            }
            if (query.EtatMouvementCollection.Count > 0)
            {
                mouvementQuery = mouvementQuery.Where(f => query.EtatMouvementCollection.ToList().Contains(f.IdEtat));
            }
            // Both import-date bounds are inclusive and compare the parent file's QuandImport, so
            // Min equal to Max keeps the records imported at exactly that instant.
            if (query.QuandImport.Min != null)
            {
                mouvementQuery = mouvementQuery.Where(f => DateTime.Compare(f.ObvoLio_Fichier.QuandImport, query.QuandImport.Min.Value) >= 0);
            }
            if (query.QuandImport.Max != null)
            {
                mouvementQuery = mouvementQuery.Where(f => DateTime.Compare(f.ObvoLio_Fichier.QuandImport, query.QuandImport.Max.Value) <= 0);
            }
            // A null or empty IdNotice applies no filter, so an empty notice Id cannot be searched
            // for.
            if (!string.IsNullOrEmpty(query.IdNotice))
            {
                mouvementQuery = mouvementQuery.Where(f => f.IdNotice == query.IdNotice);
            }
            if (query.N039 != null)
            {
                mouvementQuery = mouvementQuery.Where(f => f.N039 == query.N039);
            }
            // The total and the facet counts below are taken before paging, so they describe every
            // filtered record, not just the returned page.
            int total = mouvementQuery.Count();
            MouvementVentilateur ventilateur = new MouvementVentilateur(total);
            // Each facet groups the filtered records by one field and lists the distinct values
            // with their counts, largest count first; the order among equal counts is not fixed
            // here.
            ventilateur.TypeEntite = mouvementQuery.GroupBy(fo => fo.IdTypeEntite).Select(perTypeEntite => new { perTypeEntite, countedId = new CountedId<byte>() { Id = perTypeEntite.Key, Count = perTypeEntite.Count() } }).OrderByDescending(counted => counted.countedId.Count).Select(counted => counted.countedId).ToList();
            ventilateur.Etat = mouvementQuery.GroupBy(fo => fo.IdEtat).Select(perEtat => new { perEtat, countedId = new CountedId<byte>() { Id = perEtat.Key, Count = perEtat.Count() } }).OrderByDescending(counted => counted.countedId.Count).Select(counted => counted.countedId).ToList();
            ventilateur.Fichier = mouvementQuery.GroupBy(fo => fo.IdFichier).Select(perFichier => new { perFichier, countedId = new CountedId<int>() { Id = perFichier.Key, Count = perFichier.Count() } }).OrderByDescending(counted => counted.countedId.Count).Select(counted => counted.countedId).ToList();
            ventilateur.N039 = mouvementQuery.GroupBy(fo => fo.N039).Select(perN039 => new { perN039, countedId = new CountedId<bool>() { Id = perN039.Key, Count = perN039.Count() } }).OrderByDescending(counted => counted.countedId.Count).Select(counted => counted.countedId).ToList();

            #region sortBy
            // prévoir variable pour ne pas faire un order by de toutes les fiches
            bool allRecord = false;

            // Only the single key from sort[0] is applied, so rows with equal values have no
            // tie-break order of their own.
            IOrderedQueryable<ObvoLio_Mouvement> crossOrder = null;
            var sortByFirst = sort[0];
            bool descending = sortByFirst.Descending;
            // For IdFichier the requested direction is inverted: Descending=false sorts by
            // IdFichier from highest to lowest, and Descending=true sorts from lowest to highest.
            if (sortByFirst.Sort == MouvementOrderBy.IdFichier)
            {
                descending = !descending;
            }
            switch (sortByFirst.Sort)
            {
                case MouvementOrderBy.IdMouvement:
                    crossOrder = descending ? mouvementQuery.OrderByDescending(lsd => lsd.Id) : mouvementQuery.OrderBy(lsd => lsd.Id);
                    break;
                case MouvementOrderBy.IdFichier:
                    crossOrder = descending ? mouvementQuery.OrderByDescending(lsd => lsd.IdFichier) : mouvementQuery.OrderBy(lsd => lsd.IdFichier);
                    break;
                case MouvementOrderBy.NomFichier:
                    crossOrder = descending ? mouvementQuery.OrderByDescending(lsd => lsd.ObvoLio_Fichier.Nom) : mouvementQuery.OrderBy(lsd => lsd.ObvoLio_Fichier.Nom);
                    break;
                case MouvementOrderBy.IdTypeEntite:
                    // Sorting by entity type uses the type's French label, not its numeric Id, so
                    // the order follows the label text.
                    crossOrder = descending ? mouvementQuery.OrderByDescending(lsd => lsd.ObvoLio_TypeEntite.LibelleFr) : mouvementQuery.OrderBy(lsd => lsd.ObvoLio_TypeEntite.LibelleFr);
                    break;
                case MouvementOrderBy.QuandImport:
                    crossOrder = descending ? mouvementQuery.OrderByDescending(lsd => lsd.ObvoLio_Fichier.QuandImport) : mouvementQuery.OrderBy(lsd => lsd.ObvoLio_Fichier.QuandImport);
                    break;
                case MouvementOrderBy.IdNotice:
                    crossOrder = descending ? mouvementQuery.OrderByDescending(lsd => lsd.IdNotice) : mouvementQuery.OrderBy(lsd => lsd.IdNotice);
                    break;
                case MouvementOrderBy.IdEtat:
                    crossOrder = descending ? mouvementQuery.OrderByDescending(lsd => lsd.IdEtat) : mouvementQuery.OrderBy(lsd => lsd.IdEtat);
                    break;
                case MouvementOrderBy.N039:
                    crossOrder = descending ? mouvementQuery.OrderByDescending(lsd => lsd.N039) : mouvementQuery.OrderBy(lsd => lsd.N039);
                    break;

            }
            #endregion

            #region take
            // allRecord is set to false above and not changed, so the paged branch is the one
            // taken.
            List<ObvoLio_Mouvement> listMouvements;
            if (allRecord)
            {
                listMouvements = mouvementQuery.ToList();
            }
            else
            {
                listMouvements = crossOrder.Skip(from).Take(count).ToList();
            }
            #endregion

            #region data
            Dictionary<int, MouvementSearchData> mouvementSearchDataDictionary = new Dictionary<int, MouvementSearchData>();
            // The page's records are passed to GetMouvementSearchData in chunks of 1024, and the
            // results are merged into one dictionary keyed by movement Id.
            foreach (var idsImportChunk in listMouvements.AsChunks(1024).Select((ObvoLio_Mouvement[] idsImportChunk) => idsImportChunk))
            {
                // Dictionary.Add throws if two chunks return the same Id.
                foreach (var osdKV in GetMouvementSearchData(idsImportChunk.ToList(), rdc))
                    mouvementSearchDataDictionary.Add(osdKV.Key, osdKV.Value);
            }
            // The page is rebuilt in the sorted order of listMouvements, because the dictionary does
            // not keep that order. The lookup throws if a record got no search data.
            List<MouvementSearchData> osds = listMouvements.Select((ObvoLio_Mouvement fo) => mouvementSearchDataDictionary[fo.Id]).ToList();
            #endregion

            // From echoes the requested offset and TotalCount is the unpaged count, so a caller
            // can page on while ResultList holds at most count items.
            return new VentilatedResultList<MouvementListData, MouvementVentilateur>() { ResultList = new ResultList<MouvementListData>(osds.Select(osd => osd.listData).ToList()) { From = from, TotalCount = total }, Ventilator = ventilateur };
        }

    }
}
