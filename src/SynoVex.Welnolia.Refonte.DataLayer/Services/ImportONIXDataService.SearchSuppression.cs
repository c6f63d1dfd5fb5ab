/*
 * Searches the suppression records of imported ONIX files through the given data context. It
 * narrows one query with the optional filters and counts the matches. It then builds per-supplier,
 * per-brand and per-format breakdowns, orders and pages the rows, and turns them into list data
 * through GetSuppressionSearchData. For a sort by title or authors, every filtered row is loaded
 * and turned into list data first, then sorted and paged in memory.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class ImportONIXDataService : Shared.TableData.ImportONIXTableData
    {
        /// <summary>
        /// Only sort[0] is read. from is the number of rows to skip and count is the page size,
        /// applied after ordering on both paths.
        /// </summary>
        public VentilatedResultList<SuppressionListData, SuppressionVentilateur> SearchAndVentilateSuppression(SuppressionQuery query,
            SortParam<SuppressionOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy, RefonteDataContext rdc)
        {
            // The check runs before any query is built, so a call without a sort never reaches the
            // database.
            if (sort == null || sort.Length == 0)
                throw new ArgumentException("a sort must be specified", "sort");
            // A later OrderBy replaces this ordering on the database path. On the title/author
            // path, the rows keep this order when loaded.
            IQueryable<ImportsFichiers_FichierONIXSuppression> baseQuery = rdc.ImportsFichiers_FichierONIXSuppression.OrderByDescending(fo => fo.IdMouvement);
            #region Filter
            // Each filter below is optional, and chained Where calls combine them with AND.
            if (query.IdEnregistrement != null)
                baseQuery = baseQuery.Where(f => f.IdEnregistrement == query.IdEnregistrement.Value);
            // The supplier id is cast to Fournisseur before the membership test. An empty
            // collection adds no filter at all.
            if (query.FournisseurCollection.Count > 0)
                baseQuery = baseQuery.Where(f => query.FournisseurCollection.ToList().Contains(
                        (Fournisseur)f.IdMouvementImportsFichiers_FichierONIXMouvement.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.IdFournisseur));
            if (!string.IsNullOrEmpty(query.Marque))
                baseQuery = baseQuery.Where(f => f.ImportsFichiers_FichierONIXMouvement.Marque == query.Marque);

            // Both bounds are inclusive. Once either bound is set, rows without a DateParution are
            // excluded.
            if (query.DateParution.Min != null)
                baseQuery = baseQuery.Where(f => f.DateParution != null && DateTime.Compare((DateTime)f.DateParution, (DateTime)query.DateParution.Min) >= 0);
            if (query.DateParution.Max != null)
                baseQuery = baseQuery.Where(f => f.DateParution != null && DateTime.Compare((DateTime)f.DateParution, (DateTime)query.DateParution.Max) <= 0);
            if (query.QuandCreation.Min != null)
                baseQuery = baseQuery.Where(f => DateTime.Compare(f.QuandCreation, query.QuandCreation.Min.Value) >= 0);
            if (query.QuandCreation.Max != null)
                baseQuery = baseQuery.Where(f => DateTime.Compare(f.QuandCreation, query.QuandCreation.Max.Value) <= 0);

            if (query.QuandSuppression.Min != null)
                baseQuery = baseQuery.Where(f => DateTime.Compare(f.QuandSuppression, query.QuandSuppression.Min.Value) >= 0);
            if (query.QuandSuppression.Max != null)
                baseQuery = baseQuery.Where(f => DateTime.Compare(f.QuandSuppression, query.QuandSuppression.Max.Value) <= 0);

            // Matching is exact equality, and a null or empty string skips the filter.
            if (!string.IsNullOrEmpty(query.EANNumerique))
                baseQuery = baseQuery.Where(f => f.IdMouvementImportsFichiers_FichierONIXMouvement.EANNumerique == query.EANNumerique);
            if (!string.IsNullOrEmpty(query.EANPapier))
                baseQuery = baseQuery.Where(f => f.ImportsFichiers_FichierONIXMouvement.EANPapier == query.EANPapier);

            // When a format filter is given, rows with no IdFormatFichier never match.
            if (query.IdFormatFichierCollection.Count > 0)
                baseQuery = baseQuery.Where(f =>
                    f.ImportsFichiers_FichierONIXMouvement.IdFormatFichier.HasValue &&
                    query.IdFormatFichierCollection.ToList().Contains(f.ImportsFichiers_FichierONIXMouvement.IdFormatFichier.Value));
            // Rows without an IdDisponibilite are likewise dropped whenever the availability
            // filter is non-empty.
            if (query.IdDisponibiliteCollection.Count > 0)
                baseQuery = baseQuery.Where(f =>
                    f.IdDisponibilite.HasValue && query.IdDisponibiliteCollection.ToList().Contains(f.IdDisponibilite.Value));
            #endregion

            // This counts every filtered row before paging. The same total feeds the breakdowns
            // and the result's TotalCount.
            var totalCount = baseQuery.Count();

            var ventilator = new SuppressionVentilateur(totalCount);

            #region Ventilate
            // Groups the filtered rows by supplier, most frequent first. For example, 5 rows for
            // supplier A and 2 for B give [A:5, B:2]. The anonymous pair keeps the group next to
            // its CountedId, but only the CountedId is returned.
            ventilator.Fournisseur = baseQuery
                .GroupBy(fo => fo.IdMouvementImportsFichiers_FichierONIXMouvement.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.IdFournisseur)
                .Select(perFournisseur => new { perFournisseur, countedId = new CountedId<Fournisseur> { Id = (Fournisseur)perFournisseur.Key, Count = perFournisseur.Count() } })
                .OrderByDescending(counted => counted.countedId.Count)
                .Select(counted => counted.countedId)
                .ToList();
            // Rows are grouped on Marque as stored, so a null brand forms its own group.
            ventilator.Marque = baseQuery
                .GroupBy(fo => fo.ImportsFichiers_FichierONIXMouvement.Marque)
                .Select(perMarque => new { perMarque, countedId = new CountedId<string> { Id = perMarque.Key, Count = perMarque.Count() } })
                .OrderByDescending(counted => counted.countedId.Count)
                .Select(counted => counted.countedId)
                .ToList();
            // Rows without a format are left out here, so the format counts can add up to less
            // than totalCount.
            ventilator.Format = baseQuery
                .Where(fo => fo.ImportsFichiers_FichierONIXMouvement.IdFormatFichier != null)
                .GroupBy(fo => fo.ImportsFichiers_FichierONIXMouvement.IdFormatFichier.Value)
                .Select(perFormat => new { perFormat, countedId = new CountedId<short> { Id = perFormat.Key, Count = perFormat.Count() } })
                .OrderByDescending(counted => counted.countedId.Count)
                .Select(counted => counted.countedId)
                .ToList();
            #endregion

            // This stays null for a title or authors sort, which is decided only after projection.
            IOrderedQueryable<ImportsFichiers_FichierONIXSuppression> orderedQuery = null;
            bool needToSortAfterwards = false;
            var agg = sort[0];
            bool desc = agg.Descending;
            // For IdEnregistrement the flag is inverted. Descending = false sets desc to true and
            // gives OrderByDescending.
            if (agg.Sort == SuppressionOrderBy.IdEnregistrement) desc = !desc;
            switch (agg.Sort)
            {
                case SuppressionOrderBy.IdEnregistrement:
                    orderedQuery = desc ? baseQuery.OrderByDescending(lsd => lsd.IdEnregistrement) : baseQuery.OrderBy(lsd => lsd.IdEnregistrement);
                    break;
                case SuppressionOrderBy.Marque:
                    orderedQuery = desc ? baseQuery.OrderByDescending(lsd => lsd.ImportsFichiers_FichierONIXMouvement.Marque) : baseQuery.OrderBy(lsd => lsd.ImportsFichiers_FichierONIXMouvement.Marque);
                    break;
                case SuppressionOrderBy.Fournisseur:
                    orderedQuery = desc ? baseQuery.OrderByDescending(lsd => lsd.ImportsFichiers_FichierONIXMouvement.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.IdFournisseur) : baseQuery.OrderBy(lsd => lsd.ImportsFichiers_FichierONIXMouvement.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.IdFournisseur);
                    break;
                case SuppressionOrderBy.QuandSuppression:
                    orderedQuery = desc ? baseQuery.OrderByDescending(lsd => lsd.QuandSuppression) : baseQuery.OrderBy(lsd => lsd.QuandSuppression);
                    break;
                case SuppressionOrderBy.EANNumerique:
                    orderedQuery = desc ? baseQuery.OrderByDescending(lsd => lsd.ImportsFichiers_FichierONIXMouvement.EANNumerique) : baseQuery.OrderBy(lsd => lsd.ImportsFichiers_FichierONIXMouvement.EANNumerique);
                    break;
                case SuppressionOrderBy.EANPapier:
                    orderedQuery = desc ? baseQuery.OrderByDescending(lsd => lsd.ImportsFichiers_FichierONIXMouvement.EANPapier) : baseQuery.OrderBy(lsd => lsd.ImportsFichiers_FichierONIXMouvement.EANPapier);
                    break;
                case SuppressionOrderBy.Format:
                    orderedQuery = desc ? baseQuery.OrderByDescending(lsd => lsd.ImportsFichiers_FichierONIXMouvement.IdFormatFichier) : baseQuery.OrderBy(lsd => lsd.ImportsFichiers_FichierONIXMouvement.IdFormatFichier);
                    break;
                // Titles and authors exist only in the projected SuppressionSearchData, so these
                // sorts are flagged to run after projection.
                case SuppressionOrderBy.Auteurs:
                case SuppressionOrderBy.Titre:
                    needToSortAfterwards = true;
                    break;
            }
            #region Projection
            List<ImportsFichiers_FichierONIXSuppression> query1;
            if (needToSortAfterwards)
            {
                // Loads every filtered row, not one page, because the page can only be cut after
                // the in-memory sort.
                query1 = baseQuery.ToList();
            }
            else
            {
                // On this path the database applies paging: it skips from rows and takes count.
                query1 = orderedQuery.Skip(from)
                    .Take(count).ToList();
            }

            // The dictionary is keyed by IdMouvement. Add throws on a repeated key, so each
            // movement may appear only once across all chunks.
            var suppressionSearchDataDictionary = new Dictionary<int, SuppressionSearchData>();
                // Rows go to GetSuppressionSearchData in chunks of 1024 with the same context. For
                // example, 2500 rows make calls of 1024, 1024 and 452.
                foreach (var suppressionChunk in query1.AsChunks(1024))
                {
                   foreach (var v in GetSuppressionSearchData(suppressionChunk.ToList(), rdc))
                   {
                      suppressionSearchDataDictionary.Add(v.Key, v.Value);
                   }
                }
            // Looking rows up in query1's order restores the order the dictionary lost. A row that
            // GetSuppressionSearchData did not return throws KeyNotFoundException.
            var suppressionSearchDataCollection = query1.Select(fo => suppressionSearchDataDictionary[fo.IdMouvement]).ToList();

            if (needToSortAfterwards)
            {
                IOrderedEnumerable<SuppressionSearchData> query2 = null;
                // The direction flag is used as given here, with no inversion like the
                // IdEnregistrement case.
                var postSort = sort[0];
                bool postDesc = postSort.Descending;
                switch (postSort.Sort)
                {
                    case SuppressionOrderBy.Titre:
                        // Enumerable.OrderBy is stable, so rows with equal titles keep the order
                        // in which they were loaded.
                        query2 = postDesc ? suppressionSearchDataCollection.OrderByDescending(lsd => lsd.listData.Titre) : suppressionSearchDataCollection.OrderBy(lsd => lsd.listData.Titre);
                        break;
                    case SuppressionOrderBy.Auteurs:
                        query2 = postDesc ? suppressionSearchDataCollection.OrderByDescending(lsd => lsd.listData.Auteurs) : suppressionSearchDataCollection.OrderBy(lsd => lsd.listData.Auteurs);
                        break;
                }
                // The page is cut after sorting. For example, from = 20 and count = 10 return the
                // 21st to 30th rows.
                suppressionSearchDataCollection = query2.Skip(from).Take(count).ToList();
            }
            #endregion

            // TotalCount is the unpaged count from before the breakdowns, so callers can work out
            // the number of pages along with From.
            return new VentilatedResultList<SuppressionListData, SuppressionVentilateur>
            {
                ResultList = new ResultList<SuppressionListData>(suppressionSearchDataCollection.Select(osd => osd.listData).ToList()) { From = from, TotalCount = totalCount },
                Ventilator = ventilator,
            };
        }
    }
}
