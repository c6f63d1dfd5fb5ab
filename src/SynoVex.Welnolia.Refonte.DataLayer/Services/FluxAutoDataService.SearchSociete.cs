/*
 * Searches imported automatic-feed files that have at least one company movement, filters them by
 * the query, and returns one sorted page of list data with the total count and a per-supplier
 * breakdown. Filtering, counting and the breakdown run as database queries. Sorts on file columns
 * are also paged in the database, while sorts on sheet counts load every filtered file and then
 * sort and page in memory. Search data is loaded in chunks into
 * FluxAutoSocieteSearchDataDictionary before any result is projected.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class FluxAutoDataService
	{
		/// <summary>
		/// Requires a non-empty sort array, but only sort[0] is applied. The paging offset is from
		/// and the page size is count, both applied after sorting.
		/// </summary>
		public VentilatedResultList<FluxAutoSocieteListData, FluxAutoVentilateur> SearchAndVentilateFluxAutoSociete(FluxAutoSocieteQuery query,
	        SortParam<FluxAutoSocieteOrderBy>[] sort, int from, int count,
	        VentilateOrderBy orderBy, RefonteDataContext rdc)
		{
			if (sort == null || sort.Length == 0)
				throw new ArgumentException("a sort must be specified", "sort");

			// Files with no row in FluxAuto_FluxAutoSocieteMouvement are never returned or
			// counted, whatever the query holds.
			var flux = from f in rdc.FluxAuto_Fichier where
				(from m in rdc.FluxAuto_FluxAutoSocieteMouvement where m.IdFichier == f.Id select m).Any() select f;
			if (query.IdFichier.HasValue)
			{
				flux = flux.Where(f => f.Id == query.IdFichier.Value);
			}

            
			if (query.FournisseurCollection.Count > 0)
			{
				// IdFournisseur is cast to the Fournisseur enum so it can be matched against the
				// requested suppliers.
				flux = flux.Where(f => query.FournisseurCollection.ToList().Contains((Fournisseur)f.IdFournisseur));
			}
			if (query.QuandImport.Min != null)
			{
				// Each bound is inclusive and applied on its own, so giving only Min or only Max
				// yields an open-ended range.
				flux = flux.Where(f => DateTime.Compare(f.QuandImport, query.QuandImport.Min.Value) >= 0); // limit without max
			}
			if (query.QuandImport.Max != null)
			{
				flux = flux.Where(f => DateTime.Compare(f.QuandImport, query.QuandImport.Max.Value) <= 0); // limit without min
			}
			if (!string.IsNullOrEmpty(query.IdExterne))
			{
				// The external id is matched through the linked FluxAuto_FluxAuto, so files
				// without that link are dropped whenever IdExterne is set.
				flux = flux.Where(f => f.FluxAuto_FluxAuto != null);
				flux = flux.Where(f => f.FluxAuto_FluxAuto.FluxAuto_FluxAutoSocieteMouvement.Any(m => m.IdExterne == query.IdExterne));
			}

			// Counted after every filter but before paging; this becomes TotalCount and sizes the
			// ventilator.
			var countFlux = flux.Count();
			// Groups files by supplier and orders the groups by count, largest first; for example,
			// 5 files from one supplier and 2 from another give [5, 2].
			var ventilator = new FluxAutoVentilateur(countFlux)
			{
				Fournisseur = flux.GroupBy(fo => fo.IdFournisseur).Select(perFournisseur => new { perFournisseur, countedId = new CountedId<Fournisseur> { Id = (Fournisseur)perFournisseur.Key, Count = perFournisseur.Count() } }).OrderByDescending(item => item.countedId.Count).Select(item => item.countedId).ToList()
			};

			var fieldQuery = flux;
			var sortField = sort[0];
			var sortFieldDescendending = sortField.Descending;
			// The IdFichier direction is inverted, so a request with Descending false orders by
			// highest Id first.
			if (sortField.Sort == FluxAutoSocieteOrderBy.IdFichier)
			{
				sortFieldDescendending = !sortFieldDescendending;
			}
			bool doResourceSort = false;
			switch (sortField.Sort)
			{
				case FluxAutoSocieteOrderBy.IdFichier:
					fieldQuery = sortFieldDescendending ? fieldQuery.OrderByDescending(lsd => lsd.Id) : fieldQuery.OrderBy(lsd => lsd.Id);
					break;
				case FluxAutoSocieteOrderBy.Fournisseur:
					fieldQuery = sortFieldDescendending
						? fieldQuery.OrderByDescending(lsd => lsd.Systeme_Fournisseur.Libelle)
						: fieldQuery.OrderBy(lsd => lsd.Systeme_Fournisseur.Libelle);
					break;
				case FluxAutoSocieteOrderBy.NomFichier:
					fieldQuery = sortFieldDescendending
						? fieldQuery.OrderByDescending(lsd => lsd.Nom)
						: fieldQuery.OrderBy(lsd => lsd.Nom);
					break;
				case FluxAutoSocieteOrderBy.QuandLivraison:
					fieldQuery = sortFieldDescendending
						? fieldQuery.OrderByDescending(lsd => lsd.QuandLivraison)
						: fieldQuery.OrderBy(lsd => lsd.QuandLivraison);
					break;
				case FluxAutoSocieteOrderBy.QuandImport:
					fieldQuery = sortFieldDescendending
						? fieldQuery.OrderByDescending(lsd => lsd.QuandImport)
						: fieldQuery.OrderBy(lsd => lsd.QuandImport);
					break;
				case FluxAutoSocieteOrderBy.NbFiches:
				case FluxAutoSocieteOrderBy.NbFichesCreations:
				case FluxAutoSocieteOrderBy.NbFichesMaj:
				case FluxAutoSocieteOrderBy.NbFichesRejet:
				case FluxAutoSocieteOrderBy.NbFichesSuppressionsTrouvees:
				case FluxAutoSocieteOrderBy.NbFichesSuppressionsNonTrouvees:
					// These counts exist only in the loaded search data, so ordering and paging
					// are deferred until it is built. A sort value not listed here leaves the
					// query unordered and paged in the database.
					doResourceSort = true;
					break;
			}

			List<FluxAuto_Fichier> idsFluxAuto;
			if (doResourceSort)
			{
				// Loads every filtered file, not just one page, so memory and load time grow with
				// the number of matches.
				idsFluxAuto = fieldQuery.ToList();
			}
			else
			{
				idsFluxAuto = fieldQuery.Skip(from).Take(count).ToList();
			}

			// The dictionary is rebuilt on every call and is read through GetLoadedSocieteSearchData when results are
			// projected, so it must be filled before the Select below.
			FluxAutoSocieteSearchDataDictionary = new Dictionary<int, FluxAutoSocieteSearchData>();
			// Loads search data for 256 files per call. Dictionary.Add throws if two chunks return
			// the same key.
			foreach (FluxAuto_Fichier[] idsFluxAutoChunk in (from idsFluxAutoChunk in idsFluxAuto.AsChunks(256) select idsFluxAutoChunk))
			{
	        	foreach (var keyValuePair in GetFluxAutoSocieteSearchData(idsFluxAutoChunk.ToList(), rdc))
		        {
		        	FluxAutoSocieteSearchDataDictionary.Add(keyValuePair.Key, keyValuePair.Value);
		        }
			}
            // Projection keeps the order of idsFluxAuto, which is already sorted and paged unless
            // a count sort is pending.
            var results = idsFluxAuto.Select(GetLoadedSocieteSearchData).ToList();

            //apply the resource sorts if any
            if (doResourceSort)
            {
                IOrderedEnumerable<FluxAutoSocieteSearchData> sortedResults = null;
                SortParam<FluxAutoSocieteOrderBy> sortP = sort[0];
                bool desc = sortP.Descending;
                // Unlike IdFichier, Descending is used here as given.
                switch (sortP.Sort)
                {
                    case FluxAutoSocieteOrderBy.NbFiches:
                        sortedResults = desc ? results.OrderByDescending(lsd => lsd.listData.NbFiches) : results.OrderBy(lsd => lsd.listData.NbFiches);
                        break;
                    case FluxAutoSocieteOrderBy.NbFichesCreations:
                        sortedResults = desc ? results.OrderByDescending(lsd => lsd.listData.NbFichesCreations) : results.OrderBy(lsd => lsd.listData.NbFichesCreations);
                        break;
                    case FluxAutoSocieteOrderBy.NbFichesMaj:
                        sortedResults = desc ? results.OrderByDescending(lsd => lsd.listData.NbFichesMaj) : results.OrderBy(lsd => lsd.listData.NbFichesMaj);
                        break;
                    case FluxAutoSocieteOrderBy.NbFichesRejet:
                        sortedResults = desc ? results.OrderByDescending(lsd => lsd.listData.NbFichesRejet) : results.OrderBy(lsd => lsd.listData.NbFichesRejet);
                        break;
                    case FluxAutoSocieteOrderBy.NbFichesSuppressionsTrouvees:
                        sortedResults = desc ? results.OrderByDescending(lsd => lsd.listData.NbFichesSuppressionsTrouvees) : results.OrderBy(lsd => lsd.listData.NbFichesSuppressionsTrouvees);
                        break;

                    case FluxAutoSocieteOrderBy.NbFichesSuppressionsNonTrouvees:
                        sortedResults = desc ? results.OrderByDescending(lsd => lsd.listData.NbFichesSuppressionsNonTrouvees) : results.OrderBy(lsd => lsd.listData.NbFichesSuppressionsNonTrouvees);
                        break;
                }
                // Pages after sorting in memory; for example, from 20 and count 10 keep the 21st
                // to 30th results.
                results = sortedResults.Skip(from).Take(count).ToList();
            }
            
            // From echoes the requested offset, and TotalCount is the filtered count rather than
            // the length of this page.
            return new VentilatedResultList<FluxAutoSocieteListData, FluxAutoVentilateur>
            {
            	ResultList = new ResultList<FluxAutoSocieteListData>(results.Select(osd => osd.listData).ToList()){From = @from, TotalCount = countFlux},
            	Ventilator = ventilator
            };
            
		}
    }
}
