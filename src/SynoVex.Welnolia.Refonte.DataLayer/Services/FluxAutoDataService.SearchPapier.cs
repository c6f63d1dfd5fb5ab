/*
 * Searches import files that have at least one paper or pending movement and returns one page of
 * list rows plus a per-supplier breakdown. The optional file id, supplier, import-date and EAN
 * filters from the query are added to one composed LINQ to SQL query. The total count and the
 * supplier breakdown are computed from that query before paging. For sorts on columns the database
 * holds, ordering and paging happen in SQL. For count-based sorts, every filtered file is loaded,
 * enriched through GetFluxAutoPapierSearchData in chunks of 256, sorted in memory and then paged.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Data.Linq;

using SynoVex.Utility;

using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;

using SynoVex.Welnolia.Refonte.DataLayer.Linq;

using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class FluxAutoDataService
    {
        #region SearchAndVentilateFluxAutoPapier
        /// <summary>
        /// Only sort[0] decides the order; from is the number of rows skipped and count the page
        /// size, applied in SQL or in memory depending on the sort column.
        /// </summary>
        public VentilatedResultList<FluxAutoListData, FluxAutoVentilateur> SearchAndVentilateFluxAutoPapier(
            FluxAutoQuery query, SortParam<FluxAutoOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy,
            RefonteDataContext rdc)
        {
            // A sort is required because the paging below reads sort[0] without checking the
            // array.
            if (sort == null || sort.Length == 0)
            {
                throw new ArgumentException("a sort must be specified", "sort");
            }
            // A file qualifies when any row in either the paper movement table or the pending
            // movement table carries its Id, so a file present in both appears once.
            Table<FluxAuto_Fichier> fluxAutoFichiers = rdc.FluxAuto_Fichier;
            //on selectionne les flux auto papier par defaut
            var dataFluxAutoPapiers = from fichier in fluxAutoFichiers
                                      where
                                      rdc.FluxAuto_FluxAutoPapierMouvement.Any(
                                          mouvement => mouvement.IdFichier == fichier.Id) // flux auto papier
                                          ||
                                          rdc.FluxAuto_FluxAutoAttenteMouvement.Any(
                                              mouvement => mouvement.IdFichier == fichier.Id) //flux auto en attente
                                      select fichier;

            // Each filter only narrows the composed IQueryable; no query runs until Count below.
            if (query.IdFichier != null)
                dataFluxAutoPapiers = dataFluxAutoPapiers.Where(f => f.Id == query.IdFichier.Value);

            //filtrage par fournisseur
            if (query.FournisseurCollection.Count > 0)
                //Systeme_Fournisseur.Id correspond a l'IdFournisseurSystemeOrigine
                dataFluxAutoPapiers =
                    dataFluxAutoPapiers.Where(
                        f => query.FournisseurCollection.ToList().Contains((Fournisseur)f.IdFournisseur));
            // Both date bounds are inclusive, so Min equal to Max keeps only files imported at
            // exactly that instant.
            if (query.QuandImport.Min != null)
                dataFluxAutoPapiers = dataFluxAutoPapiers.Where(
                    f => DateTime.Compare(f.QuandImport, query.QuandImport.Min.Value) >= 0);

            if (query.QuandImport.Max != null)
                dataFluxAutoPapiers = dataFluxAutoPapiers.Where(
                    f => DateTime.Compare(f.QuandImport, query.QuandImport.Max.Value) <= 0);

            // Files with no linked FluxAuto_FluxAuto record are dropped first, so the EAN
            // predicates below can navigate that link.
            if (!string.IsNullOrEmpty(query.EAN))
            {
                dataFluxAutoPapiers = dataFluxAutoPapiers.Where(f => f.FluxAuto_FluxAuto != null);
                // This branch covers the case where neither flag or both flags are set; it keeps
                // files whose linked record has a paper movement with exactly the searched EAN.
                if ((!query.RechercheEANNumerique && !query.RechercheEANPapier) ||
                    (query.RechercheEANNumerique && query.RechercheEANPapier))
                {
                    dataFluxAutoPapiers =
                        dataFluxAutoPapiers.Where(
                            f =>
                            f.FluxAuto_FluxAuto.FluxAuto_FluxAutoPapierMouvement.Any(
                                m => m.EAN == query.EAN));
                    // mouvement qui a la meme ean que celui recherche
                }
                else if (query.RechercheEANNumerique)
                {
                    dataFluxAutoPapiers =
                        dataFluxAutoPapiers.Where(
                            f =>
                            f.FluxAuto_FluxAuto.FluxAuto_FluxAutoPapierMouvement.Any(
                                m => m.EAN == query.EAN));
                }
                else if (query.RechercheEANPapier)
                {
                    dataFluxAutoPapiers =
                        dataFluxAutoPapiers.Where(
                            f =>
                            f.FluxAuto_FluxAuto.FluxAuto_FluxAutoPapierMouvement.Any(
                                m => m.EAN == query.EAN));
                }
            }
            // This first round trip counts every match after filtering and before paging, so
            // TotalCount reflects the full result rather than the page.
            var totalCount = dataFluxAutoPapiers.Count();
            // The supplier breakdown is built from the same unpaged filtered query, grouped on
            // IdFournisseur and ordered by group size descending; three files from one supplier
            // and one from another give [3, 1].
            var ventilator = new FluxAutoVentilateur(totalCount)
            {
                Fournisseur = dataFluxAutoPapiers.GroupBy(fo => fo.IdFournisseur)
                                                 .Select(perFournisseur => new { perFournisseur, countedId = new CountedId<Fournisseur> { Id = (Fournisseur)perFournisseur.Key, Count = perFournisseur.Count() } })
                                                 .OrderByDescending(h => h.countedId.Count)
                                                 .Select(h => h.countedId)
                                                 .ToList()
            };

            //chargement en fonction du tri
            var needFullSort = false;
            // This stays null for the count-based sorts, which only use the in-memory path.
            IOrderedQueryable<FluxAuto_Fichier> queryData = null;
            var spec = sort[0];
            var descending = spec.Descending; //tous les filtrages sont basiques on pourra inveser le sens du tri
            // For IdFichier the requested direction is inverted, so Descending false yields the
            // highest Id first.
            if (spec.Sort == FluxAutoOrderBy.IdFichier)
                descending = !descending;
            switch (spec.Sort)
            {
                case FluxAutoOrderBy.IdFichier:
                    queryData = descending ? dataFluxAutoPapiers.OrderByDescending(lsd => lsd.Id) : dataFluxAutoPapiers.OrderBy(lsd => lsd.Id);
                    break;
                case FluxAutoOrderBy.Fournisseur:
                    queryData = descending ? dataFluxAutoPapiers.OrderByDescending(lsd => lsd.Systeme_Fournisseur.Libelle) : dataFluxAutoPapiers.OrderBy(lsd => lsd.Systeme_Fournisseur.Libelle);
                    break;
                case FluxAutoOrderBy.NomFichier:
                    queryData = descending ? dataFluxAutoPapiers.OrderByDescending(lsd => lsd.Nom) : dataFluxAutoPapiers.OrderBy(lsd => lsd.Nom);
                    break;
                case FluxAutoOrderBy.QuandLivraison:
                    queryData = descending ? dataFluxAutoPapiers.OrderByDescending(lsd => lsd.QuandLivraison) : dataFluxAutoPapiers.OrderBy(lsd => lsd.QuandLivraison);
                    break;
                case FluxAutoOrderBy.QuandImport:
                    queryData = descending ? dataFluxAutoPapiers.OrderByDescending(lsd => lsd.QuandImport) : dataFluxAutoPapiers.OrderBy(lsd => lsd.QuandImport);
                    break;
                //filtrage necessitant une recuperation en memoire
                case FluxAutoOrderBy.NbEAN:
                case FluxAutoOrderBy.NbEANMaj:
                case FluxAutoOrderBy.NbEANNouveau:
                case FluxAutoOrderBy.NbEANRejet:
                case FluxAutoOrderBy.NbEANSupprimesTrouve:
                case FluxAutoOrderBy.NbEANSupprimesNonTrouve:
                case FluxAutoOrderBy.NbMarquesInconnue:
                case FluxAutoOrderBy.NbEANHorsFiltre:
                case FluxAutoOrderBy.NbMarquesNonActives:
                case FluxAutoOrderBy.NbEANWelnolia:
                    {
                        // These counts only exist on the search data built later by
                        // GetFluxAutoPapierSearchData, so SQL cannot order by them; the full
                        // filtered set must be loaded.
                        needFullSort = true;
                        break;
                    }
            }
            // With a database sort, only the requested page is fetched (from 20, count 10 gives
            // the 21st to 30th rows); with a full sort, every filtered file is fetched.
            var dataFluxAutoPapierLists = needFullSort ? dataFluxAutoPapiers.ToList() : queryData.Skip(from).Take(count).ToList();//on recupere la bonne liste

            // This holds search data per file Id across all chunks.
            var FluxAutoSearchDataDictionary = new Dictionary<int, FluxAutoSearchData>();

            // Each batch of at most 256 files is passed to GetFluxAutoPapierSearchData in one
            // call, limiting the size of each lookup.
            foreach (var fluxAutoChunk in dataFluxAutoPapierLists.AsChunks(256).Select(idsFluxAutoChunk => idsFluxAutoChunk))
            {
                var FAOSDChunk = GetFluxAutoPapierSearchData(fluxAutoChunk.ToList(), rdc);
                foreach (var fluxAutoSearchData in FAOSDChunk)
                {
                    // Add throws if two chunks return the same file Id.
                    FluxAutoSearchDataDictionary.Add(fluxAutoSearchData.Key, fluxAutoSearchData.Value);
                }
            }
            // This puts the search data back in the order of the loaded file list; the indexer
            // throws KeyNotFoundException if a file got no entry.
            var osds = dataFluxAutoPapierLists.Select(fichier => FluxAutoSearchDataDictionary[fichier.Id]).ToList();

            // The count-based sort and paging happen here on the fully loaded set.
            if (needFullSort)
            {
                var fsd = osds.ToList();
                IOrderedEnumerable<FluxAutoSearchData> sortedQuery = null;

                // The requested direction is reread from sort[0]; only IdFichier had it inverted,
                // and IdFichier never reaches this branch.
                spec = sort[0]; //on prend le premier parametre de tri
                descending = spec.Descending;
                switch (spec.Sort)
                {
                    #region tris sur critere recupere en dehors de la requete

					case FluxAutoOrderBy.NbEAN:
						sortedQuery = descending ? fsd.OrderByDescending(lsd => lsd.listData.NbEAN) : fsd.OrderBy(lsd => lsd.listData.NbEAN);
						break;
					case FluxAutoOrderBy.NbEANMaj:
						sortedQuery = descending ? fsd.OrderByDescending(lsd => lsd.listData.NbEANMaj) : fsd.OrderBy(lsd => lsd.listData.NbEANMaj);
						break;
					case FluxAutoOrderBy.NbEANNouveau:
						sortedQuery = descending ? fsd.OrderByDescending(lsd => lsd.listData.NbEANNouveau) : fsd.OrderBy(lsd => lsd.listData.NbEANNouveau);
						break;
					case FluxAutoOrderBy.NbEANRejet:
						sortedQuery = descending ? fsd.OrderByDescending(lsd => lsd.listData.NbEANRejet) : fsd.OrderBy(lsd => lsd.listData.NbEANRejet);
						break;
					case FluxAutoOrderBy.NbEANSupprimesTrouve:
						sortedQuery = descending ? fsd.OrderByDescending(lsd => lsd.listData.NbEANSupprimesTrouve) : fsd.OrderBy(lsd => lsd.listData.NbEANSupprimesTrouve);
						break;
					case FluxAutoOrderBy.NbEANSupprimesNonTrouve:
						sortedQuery = descending ? fsd.OrderByDescending(lsd => lsd.listData.NbEANSupprimesNonTrouve) : fsd.OrderBy(lsd => lsd.listData.NbEANSupprimesNonTrouve);
						break;
					case FluxAutoOrderBy.NbMarquesInconnue:
						sortedQuery = descending ? fsd.OrderByDescending(lsd => lsd.listData.NbMarquesInconnue) : fsd.OrderBy(lsd => lsd.listData.NbMarquesInconnue);
						break;
					case FluxAutoOrderBy.NbEANHorsFiltre:
						sortedQuery = descending ? fsd.OrderByDescending(lsd => lsd.listData.NbEANHorsFiltre) : fsd.OrderBy(lsd => lsd.listData.NbEANHorsFiltre);
						break;
					case FluxAutoOrderBy.NbMarquesNonActives:
						sortedQuery = descending ? fsd.OrderByDescending(lsd => lsd.listData.NbMarquesNonActives) : fsd.OrderBy(lsd => lsd.listData.NbMarquesNonActives);
						break;
					case FluxAutoOrderBy.NbEANWelnolia:
						sortedQuery = descending ? fsd.OrderByDescending(lsd => lsd.listData.NbEANWelnolia) : fsd.OrderBy(lsd => lsd.listData.NbEANWelnolia);
						break;

					#endregion
				}
                //on recupere les resultats en fonction du tri
                osds = sortedQuery.Skip(from).Take(count).ToList();
            }

            // From echoes the requested offset and TotalCount the unpaged count; only listData
            // from each search entry is returned.
            return new VentilatedResultList<FluxAutoListData, FluxAutoVentilateur>
                {
                    ResultList = new ResultList<FluxAutoListData>(osds.Select(osd => osd.listData).ToList()) { From = from, TotalCount = totalCount },
                    Ventilator = ventilator
                };
        }
        #endregion
    }
}
