/*
 * Builds import-file search results and exposes the reference lists inherited from
 * ObvoLioTableData. SearchAndVentilateImport narrows the files with the query's criteria, counts
 * the matches, then takes one of two paths depending on the first sort key. For a sort on a file
 * column, ordering and paging are added to the query itself. For a sort on a per-file count, every
 * match is loaded, GetImportSearchData supplies the counts, and the sorting and paging happen in
 * memory. Both paths return the page of ImportListData rows, the start offset, the pre-paging
 * total and a ventilator built from that total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.Constants.ObvoLio;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.ObvoLio;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ObvoLio;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class ObvoLioDataService : ObvoLioTableData
	{
        /// <summary>
        /// Returns the table data
        /// </summary>
        /// <returns>The table data</returns>
        public TableData GetTableData()
        {
            // This exposes the reference lists inherited from ObvoLioTableData unchanged.
            return new TableData
            {
                EtatMouvementList = this.EtatMouvementList,
                TypeEntiteList = this.TypeEntiteList
            };
        }

        /// <summary>
        /// Searches imports, with ventilators
        /// </summary>
        /// <param name="query">Search criteria</param>
        /// <param name="sort">Sorting (must not be null)</param>
        /// <param name="from">Paging start (pass 0 to ignore)</param>
        /// <param name="count">Page count</param>
        /// <returns>A result list object containing the filtered and sorted data</returns>
        public VentilatedResultList<ImportListData, ImportVentilateur> SearchAndVentilateImport(ImportQuery query, SortParam<ImportOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy, RefonteDataContext rdc)
        {
            // Only the first sort entry is ever read below, so an empty array would leave nothing
            // to order by; extra entries are ignored.
            if(sort == null || sort.Length == 0)
            {
                throw new ArgumentException("a sort must be specified", nameof(sort));
            }
            
            // The base set holds only files that have at least one ObvoLio_Mouvement whose
            // IdTypeEntite is in TypeEntite.AutoritéList; every filter below narrows this set
            // further. The descending Id order is what the in-memory count sort later starts from.
            var imports = rdc.ObvoLio_Fichier
                .OrderByDescending(fo => fo.Id)
                .Where(f => f.ObvoLio_Mouvement.Any(m => TypeEntite.AutoritéList.Contains(m.IdTypeEntite)));

            // Each criterion is optional and is applied only when set. The Where clauses are
            // composed onto the same query, so any criteria that are set must all hold together.
            if (query.IdFichier.HasValue)
            {
                imports = imports.Where(f => f.Id == query.IdFichier.Value);
            }
            // The date bounds are inclusive on both ends: DateTime.Compare returns 0 for equal
            // values, so a file whose QuandImport equals Min or Max is kept. Min and Max are
            // checked separately, so a range can be open on either side.
            if(query.QuandImport.Min != null)
            {
                imports = imports.Where(f => DateTime.Compare(f.QuandImport, query.QuandImport.Min.Value) >= 0);
            }
            if(query.QuandImport.Max != null)
            {
                imports = imports.Where(f => DateTime.Compare(f.QuandImport, query.QuandImport.Max.Value) <= 0);
            }
            if(query.QuandLivraison.Min != null)
            {
                imports = imports.Where(f => DateTime.Compare(f.QuandLivraison, query.QuandLivraison.Min.Value) >= 0);
            }
            if(query.QuandLivraison.Max != null)
            {
                imports = imports.Where(f => DateTime.Compare(f.QuandLivraison, query.QuandLivraison.Max.Value) <= 0);
            }
            // A null or empty IdNotice skips this filter. Otherwise a file matches if any one of
            // its movements carries exactly that notice id.
            if (!string.IsNullOrEmpty(query.IdNotice))
            {
                imports = imports.Where(f => f.ObvoLio_Mouvement.Any(m => m.IdNotice == query.IdNotice));
            }
            
            // The count is taken after all filters but before paging, so it is the total number of
            // matches across all pages. It is reported as TotalCount regardless of from and count.
            var count1 = imports.Count();
            // The ventilator is built from the filtered total only, not from the page that is
            // returned.
            var ventilator = new ImportVentilateur(count1);

            var quickSort = false;

            // This query is assigned only for sorts on file columns. The count sorts leave it null
            // and set quickSort instead, so it is read only when quickSort is false.
            IOrderedQueryable<ObvoLio_Fichier> listQuery = null;
            var sort0 = sort[0];
            var descending = sort0.Descending;
            var sort0SortField = sort0.Sort;
            if (sort0SortField == ImportOrderBy.IdFichier) 
            {
                descending = !descending;
            }
            // Each column case orders the filtered query by one ObvoLio_Fichier property, in
            // ascending or descending order according to the descending flag.
            switch (sort0SortField)
            {
                case ImportOrderBy.IdFichier:
                    listQuery = descending ?
                        imports.OrderByDescending(lsd => lsd.Id) :
                        imports.OrderBy(lsd => lsd.Id);
                    break;
                case ImportOrderBy.NomFichier:
                    listQuery = descending ?
                        imports.OrderByDescending(lsd => lsd.Nom) :
                        imports.OrderBy(lsd => lsd.Nom);
                    break;
                case ImportOrderBy.QuandLivraison:
                    listQuery = descending ?
                        imports.OrderByDescending(lsd => lsd.QuandLivraison) :
                        imports.OrderBy(lsd => lsd.QuandLivraison);
                    break;
                case ImportOrderBy.QuandImport:
                    listQuery = descending ?
                        imports.OrderByDescending(lsd => lsd.QuandImport) :
                        imports.OrderBy(lsd => lsd.QuandImport);
                    break;
                case ImportOrderBy.NbNotice:
                    listQuery = descending ?
                        imports.OrderByDescending(lsd => lsd.NbNotice) :
                        imports.OrderBy(lsd => lsd.NbNotice);
                    break;

                case ImportOrderBy.NbNoticeAutoritePersonne:
                case ImportOrderBy.NbNoticeAutoritCollectivite:
                case ImportOrderBy.NbNoticeAutoriteCongres:
                case ImportOrderBy.NbNoticeAutoriteGeographique:
                case ImportOrderBy.NbNoticeAutoriteChronologique:
                case ImportOrderBy.NbNoticeAutoriteNomCommun:
                case ImportOrderBy.NbNoticeAutoriteGenreForme:
                case ImportOrderBy.NbNoticeAutoriteSerie:
                case ImportOrderBy.NbNoticeAutoriteOeuvre:
                case ImportOrderBy.NbNoticeBiblio:
                case ImportOrderBy.NbNoticePubliEnSerie:
                case ImportOrderBy.NbNoticeNouveau:
                case ImportOrderBy.NbNoticeExistant:
                case ImportOrderBy.NbNoticeEnAttente:
                case ImportOrderBy.NbNoticeSupprime:
                    // These fields are per-file record counts, not columns of ObvoLio_Fichier. The
                    // database cannot order by them, so they are sorted in memory after
                    // GetImportSearchData, and paging is deferred until then.
                    quickSort = true;
                    break;
            }
            
            // After this branch, listData holds either one page or the full match set. Everything
            // from here to the final sort works on whichever one was chosen.
            List<ObvoLio_Fichier> listData;
            if(quickSort)
            {
                // No Skip or Take is applied here, so every matching file is loaded. This keeps
                // the earlier descending Id order, and the cost grows with the number of matches,
                // not with the page size.
                listData = imports.ToList();
            }
            else
            {
                // Paging is part of the query. For example, from = 40 and count = 20 skip the
                // first 40 ordered files and return the next 20, which are positions 41 to 60.
                listData = listQuery.Skip(from).Take(count).ToList();
            }

            // The dictionary maps each file Id to its ImportSearchData. It is filled chunk by
            // chunk below and then read back in listData order.
            var importSearchDataDictionary = new Dictionary<int, ImportSearchData>();

            foreach (var idsImportChunk in listData.AsChunks(256).Select(idsImportChunk => idsImportChunk))
            {
                // ReSharper disable once LoopCanBeConvertedToQuery
                foreach (var kvp in GetImportSearchData(idsImportChunk.ToList(), rdc))
                {
                    // Dictionary.Add throws if the same key arrives twice, so GetImportSearchData
                    // must return each file Id at most once across all chunks.
                    importSearchDataDictionary.Add(kvp.Key, kvp.Value);
                }
            }

            // This puts the search data back into listData order, either the query's sort or
            // descending Id. The indexer throws KeyNotFoundException if GetImportSearchData gave
            // no entry for one of the listed files.
            var importSearchDataOrdered = listData
                .Select(fo => importSearchDataDictionary[fo.Id]).ToList();

            // This branch is reached only for the count sorts, after the counts are known, so the
            // ordering can use values in ImportSearchData.listData.
            if(quickSort)
            {
                IOrderedEnumerable<ImportSearchData> iosd = null;

                // The first sort entry is read again, this time without any inversion of its
                // Descending flag, so the count sorts follow the requested direction as given.
                var sort0Order = sort[0];
                var descending1 = sort0Order.Descending;
                var sort0SortField1 = sort0Order.Sort;
                
                // LINQ to Objects OrderBy is stable, so files with equal counts keep their
                // previous descending Id order. For example, two files that both have 5 biblio
                // notices appear with the higher Id first.
                switch (sort0SortField1)
                {
                    case ImportOrderBy.NbNoticeAutoritePersonne:
                        iosd = descending1 ?
                            importSearchDataOrdered.OrderByDescending(lsd => lsd.listData.NbNoticeAutoritePersonne) :
                            importSearchDataOrdered.OrderBy(lsd => lsd.listData.NbNoticeAutoritePersonne);
                        break;
                    case ImportOrderBy.NbNoticeAutoritCollectivite:
                        iosd = descending1 ?
                            importSearchDataOrdered.OrderByDescending(lsd => lsd.listData.NbNoticeAutoriteCollectivite) :
                            importSearchDataOrdered.OrderBy(lsd => lsd.listData.NbNoticeAutoriteCollectivite);
                        break;
                    case ImportOrderBy.NbNoticeAutoriteCongres:
                        iosd = descending1 ?
                            importSearchDataOrdered.OrderByDescending(lsd => lsd.listData.NbNoticeAutoriteCongres) :
                            importSearchDataOrdered.OrderBy(lsd => lsd.listData.NbNoticeAutoriteCongres);
                        break;
                    case ImportOrderBy.NbNoticeAutoriteGeographique:
                        iosd = descending1 ?
                            importSearchDataOrdered.OrderByDescending(lsd => lsd.listData.NbNoticeAutoriteGeographique) :
                            importSearchDataOrdered.OrderBy(lsd => lsd.listData.NbNoticeAutoriteGeographique);
                        break;
                    case ImportOrderBy.NbNoticeAutoriteChronologique:
                        iosd = descending1 ?
                            importSearchDataOrdered.OrderByDescending(lsd => lsd.listData.NbNoticeAutoriteChronologique) :
                            importSearchDataOrdered.OrderBy(lsd => lsd.listData.NbNoticeAutoriteChronologique);
                        break;
                    case ImportOrderBy.NbNoticeAutoriteNomCommun:
                        iosd = descending1 ?
                            importSearchDataOrdered.OrderByDescending(lsd => lsd.listData.NbNoticeAutoriteNomCommun) :
                            importSearchDataOrdered.OrderBy(lsd => lsd.listData.NbNoticeAutoriteNomCommun);
                        break;
                    case ImportOrderBy.NbNoticeAutoriteGenreForme:
                        iosd = descending1 ?
                            importSearchDataOrdered.OrderByDescending(lsd => lsd.listData.NbNoticeAutoriteGenreForme) :
                            importSearchDataOrdered.OrderBy(lsd => lsd.listData.NbNoticeAutoriteGenreForme);
                        break;
                    case ImportOrderBy.NbNoticeAutoriteSerie:
                        iosd = descending1 ?
                            importSearchDataOrdered.OrderByDescending(lsd => lsd.listData.NbNoticeAutoriteSerie) :
                            importSearchDataOrdered.OrderBy(lsd => lsd.listData.NbNoticeAutoriteSerie);
                        break;
                    case ImportOrderBy.NbNoticeAutoriteOeuvre:
                        iosd = descending1 ?
                            importSearchDataOrdered.OrderByDescending(lsd => lsd.listData.NbNoticeAutoriteOeuvre) :
                            importSearchDataOrdered.OrderBy(lsd => lsd.listData.NbNoticeAutoriteOeuvre);
                        break;
                    case ImportOrderBy.NbNoticeBiblio:
                        iosd = descending1 ?
                            importSearchDataOrdered.OrderByDescending(lsd => lsd.listData.NbNoticeBiblio) :
                            importSearchDataOrdered.OrderBy(lsd => lsd.listData.NbNoticeBiblio);
                        break;
                    case ImportOrderBy.NbNoticePubliEnSerie:
                        iosd = descending1 ?
                            importSearchDataOrdered.OrderByDescending(lsd => lsd.listData.NbNoticePubliEnSerie) :
                            importSearchDataOrdered.OrderBy(lsd => lsd.listData.NbNoticePubliEnSerie);
                        break;
                    case ImportOrderBy.NbNoticeNouveau:
                        iosd = descending1 ?
                            importSearchDataOrdered.OrderByDescending(lsd => lsd.listData.NbNoticeNouveau) :
                            importSearchDataOrdered.OrderBy(lsd => lsd.listData.NbNoticeNouveau);
                        break;
                    case ImportOrderBy.NbNoticeExistant:
                        iosd = descending1 ?
                            importSearchDataOrdered.OrderByDescending(lsd => lsd.listData.NbNoticeExistant) :
                            importSearchDataOrdered.OrderBy(lsd => lsd.listData.NbNoticeExistant);
                        break;
                    case ImportOrderBy.NbNoticeEnAttente:
                        iosd = descending1 ?
                            importSearchDataOrdered.OrderByDescending(lsd => lsd.listData.NbNoticeEnAttente) :
                            importSearchDataOrdered.OrderBy(lsd => lsd.listData.NbNoticeEnAttente);
                        break;
                    case ImportOrderBy.NbNoticeSupprime:
                        iosd = descending1 ?
                            importSearchDataOrdered.OrderByDescending(lsd => lsd.listData.NbNoticeSupprime) :
                            importSearchDataOrdered.OrderBy(lsd => lsd.listData.NbNoticeSupprime);
                        break;
                }
                // Paging happens here for the count sorts, on the full sorted list. from = 0 and
                // count = 10 return the ten files at the top of the chosen order.
                importSearchDataOrdered = iosd.Skip(from).Take(count).ToList();
            }

            // The returned rows are the listData parts of the ImportSearchData entries. From
            // echoes the requested offset, and TotalCount is the pre-paging total, so together
            // they let a caller tell which page this is and how many matches exist.
            return new VentilatedResultList<ImportListData, ImportVentilateur>
            {
                ResultList = new ResultList<ImportListData>(importSearchDataOrdered.Select(osd => osd.listData).ToList())
                {
                    From = from,
                    TotalCount = count1
                },
                Ventilator = ventilator
            };
        }
	}
}
