/*
 * Searches ONIX import files by file id, supplier, import date range and EAN, then returns one
 * page of list rows, the total match count and a per-supplier breakdown. The filtered query is
 * counted and grouped before any paging. Sorts on file or supplier columns are ordered and paged
 * in the database. Sorts on per-file statistics load every match, fetch its statistics through
 * GetImportSearchData in chunks of 256, then order and page in memory. Either way, each returned
 * row comes from that statistics lookup, keyed by IdFichier.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	public partial class ImportONIXDataService : ImportONIXTableData
	{
		public VentilatedResultList<ImportListData, ImportVentilateur> SearchAndVentilateImport(ImportQuery query, SortParam<ImportOrderBy>[] sort, int from, int count,
			VentilateOrderBy orderBy, RefonteDataContext rdc)
		{
			// Only sort[0] drives ordering; any further entries are ignored.
			if(sort == null || sort.Length == 0)
				throw new ArgumentException("a sort must be specified", "sort");

			// The default newest-first order matters only on the statistics path: in-memory
			// OrderBy is stable, so ties there stay in descending IdFichier order.
			var ieImportVersFournisseurs = rdc.ImportsFichiers_FichierONIX.OrderByDescending(fo => fo.IdFichier).AsQueryable();

			if(query.IdFichier != null)
				ieImportVersFournisseurs = ieImportVersFournisseurs.Where(f => (f.IdFichier == query.IdFichier.Value));

			// The supplier list is converted to a list inside the predicate so the Contains can be
			// translated into the SQL query.
			if(!(query.FournisseurCollection.Count == 0))
				ieImportVersFournisseurs = ieImportVersFournisseurs.Where(f => query.FournisseurCollection.ToList().Contains((Fournisseur)f.ImportsFichiers_Fichier.IdFournisseur));

			// Both date bounds are inclusive, and either may be omitted on its own.
			if(query.QuandImport.Min != null)
				ieImportVersFournisseurs = ieImportVersFournisseurs.Where(f => DateTime.Compare(f.ImportsFichiers_Fichier.QuandImport, query.QuandImport.Min.Value) >= 0);
			if(query.QuandImport.Max != null)
				ieImportVersFournisseurs = ieImportVersFournisseurs.Where(f => DateTime.Compare(f.ImportsFichiers_Fichier.QuandImport, query.QuandImport.Max.Value) <= 0);

			if(!string.IsNullOrEmpty(query.EAN))
			{
				// Setting both EAN flags or neither matches the EAN against the digital or the
				// paper column. Setting exactly one flag restricts the match to that column.
				if(!query.RechercheEANNumerique && !query.RechercheEANPapier || query.RechercheEANNumerique && query.RechercheEANPapier)
					ieImportVersFournisseurs = ieImportVersFournisseurs.Where(f => f.ImportsFichiers_FichierONIXMouvement.Any(m => m.EANNumerique == query.EAN || m.EANPapier == query.EAN));
				else if(query.RechercheEANNumerique)
					ieImportVersFournisseurs = ieImportVersFournisseurs.Where(f => f.ImportsFichiers_FichierONIXMouvement.Any(m => m.EANNumerique == query.EAN));
				else if(query.RechercheEANPapier)
					ieImportVersFournisseurs = ieImportVersFournisseurs.Where(f => f.ImportsFichiers_FichierONIXMouvement.Any(m => m.EANPapier == query.EAN));
			}
			
			// Counted after filtering but before paging, so TotalCount reflects every match and
			// not just the returned page.
			var totalCount = ieImportVersFournisseurs.Count();

			// Groups all filtered files by supplier, largest group first. For example, three files
			// from A and one from B give [A:3, B:1].
			var ventilator = new ImportVentilateur(totalCount)
			{
				Fournisseur =
					ieImportVersFournisseurs.GroupBy(fo => fo.ImportsFichiers_Fichier.IdFournisseur)
						.Select(perFournisseur => new CountedId<Fournisseur> { Id = (Fournisseur)perFournisseur.Key, Count = perFournisseur.Count() })
						.OrderByDescending(h => h.Count).Select(h => h).ToList()
			};

			// True means sorting and paging are deferred to the in-memory statistics below, and
			// orderedQuery stays null.
			var sorted = false;
			IOrderedQueryable<ImportsFichiers_FichierONIX> orderedQuery = null;
			// For IdFichier the direction flag is inverted: Descending = true yields ascending
			// ids. The statistics sorts below use the flag as given.
			var descend = sort[0].Descending;
			if(sort[0].Sort == ImportOrderBy.IdFichier)
				descend = !descend;
			switch(sort[0].Sort)
			{
				case ImportOrderBy.IdFichier:
					orderedQuery = descend
							? ieImportVersFournisseurs.OrderByDescending(lsd => lsd.IdFichier)
							: ieImportVersFournisseurs.OrderBy(lsd => lsd.IdFichier);
					break;
				case ImportOrderBy.Fournisseur:
					orderedQuery = descend
							 ? ieImportVersFournisseurs.OrderByDescending(lsd => lsd.ImportsFichiers_Fichier.Systeme_Fournisseur.Libelle)
							 : ieImportVersFournisseurs.OrderBy(lsd => lsd.ImportsFichiers_Fichier.Systeme_Fournisseur.Libelle);
					break;
				case ImportOrderBy.NomFichier:
					orderedQuery = descend
							? ieImportVersFournisseurs.OrderByDescending(lsd => lsd.ImportsFichiers_Fichier.Nom)
							: ieImportVersFournisseurs.OrderBy(lsd => lsd.ImportsFichiers_Fichier.Nom);
					break;
				case ImportOrderBy.QuandLivraison:
					orderedQuery = descend
							? ieImportVersFournisseurs.OrderByDescending(lsd => lsd.ImportsFichiers_Fichier.QuandLivraison)
							: ieImportVersFournisseurs.OrderBy(lsd => lsd.ImportsFichiers_Fichier.QuandLivraison);
					break;
				case ImportOrderBy.QuandImport:
					orderedQuery = descend
							? ieImportVersFournisseurs.OrderByDescending(lsd => lsd.ImportsFichiers_Fichier.QuandImport)
							: ieImportVersFournisseurs.OrderBy(lsd => lsd.ImportsFichiers_Fichier.QuandImport);
					break;
				// These keys are computed values that exist only in ImportSearchData, so they
				// cannot be ordered in SQL.
				case ImportOrderBy.NbEAN:
				case ImportOrderBy.NbEANNouveau:
				case ImportOrderBy.NbEANNouveauRejet:
				case ImportOrderBy.NbEANExistant:
				case ImportOrderBy.NbEANExistantRejet:
				case ImportOrderBy.NbEANEnAttente:
				case ImportOrderBy.NbNonVisible:
				case ImportOrderBy.NbFeuilletageTéléchargé:
				case ImportOrderBy.NbFeuilletageMAJ:
				case ImportOrderBy.NbFeuilletageSupprimé:
					sorted = true;
					break;
			}

			// On the statistics path every matching file is materialised, because paging must wait
			// until the in-memory sort. Otherwise only the requested page is fetched.
			var importsFichiersCollection = sorted
						   ? ieImportVersFournisseurs.ToList()
						   : orderedQuery.Skip(from).Take(count).ToList();

			var importSearchDataDictionary = new Dictionary<int, ImportSearchData>();
			// Statistics are requested in batches of 256 files; 600 files give calls of 256, 256
			// and 88. Dictionary.Add throws if two batches return the same id.
			foreach (var idsImportChunk in importsFichiersCollection.AsChunks(256).Select(idsImportChunk => idsImportChunk))
			{
				foreach (
					var pair in GetImportSearchData(idsImportChunk.ToList(), rdc))
					importSearchDataDictionary.Add(pair.Key, pair.Value);
			}
			// Rebuilds the list in the order of importsFichiersCollection, since dictionary
			// enumeration order is not guaranteed. A file with no returned entry throws
			// KeyNotFoundException.
			var importSearchDataList = importsFichiersCollection
				.Select(fo => importSearchDataDictionary[(fo).IdFichier])
				.ToList();

			if(sorted)
			{
				IOrderedEnumerable<ImportSearchData> query3 = null;
				// Unlike descend, this flag is not inverted, because no statistics key is
				// IdFichier.
				var descend2 = sort[0].Descending;

				switch (sort[0].Sort)
				{
					case ImportOrderBy.NbEAN:
						query3 = descend2
								? importSearchDataList.OrderByDescending(lsd => lsd.listData.NbEAN)
								: importSearchDataList.OrderBy(lsd => lsd.listData.NbEAN);
						break;
					case ImportOrderBy.NbEANEnAttente:
						query3 = descend2
								? importSearchDataList.OrderByDescending(lsd => lsd.listData.NbEANEnAttente )
								: importSearchDataList.OrderBy(lsd => lsd.listData.NbEANEnAttente );
						break;
					// The Existant and Nouveau keys (and their Rejet variants) sort by the Count
					// of a collection; the others sort by a scalar value.
					case ImportOrderBy.NbEANExistant:
						query3 = descend2
								? importSearchDataList.OrderByDescending(lsd => lsd.listData.NbEANExistant.Count)
								: importSearchDataList.OrderBy(lsd => lsd.listData.NbEANExistant.Count);
						break;
					case ImportOrderBy.NbEANExistantRejet:
						query3 = descend2
								? importSearchDataList.OrderByDescending(lsd => lsd.listData.NbEANExistantRejet.Count)
								: importSearchDataList.OrderBy(lsd => lsd.listData.NbEANExistantRejet.Count);
						break;
					case ImportOrderBy.NbEANNouveau:
						query3 = descend2
								? importSearchDataList.OrderByDescending(lsd => lsd.listData.NbEANNouveau.Count)
								: importSearchDataList.OrderBy(lsd => lsd.listData.NbEANNouveau.Count);
						break;
					case ImportOrderBy.NbEANNouveauRejet:
						query3 = descend2
								? importSearchDataList.OrderByDescending(lsd => lsd.listData.NbEANNouveauRejet.Count)
								: importSearchDataList.OrderBy(lsd => lsd.listData.NbEANNouveauRejet.Count);
						break;
					case ImportOrderBy.NbNonVisible:
						query3 = descend2
								? importSearchDataList.OrderByDescending(lsd => lsd.listData.NbNonVisible)
								: importSearchDataList.OrderBy(lsd => lsd.listData.NbNonVisible);
						break;
					case ImportOrderBy.NbFeuilletageTéléchargé:
						query3 = descend2
								? importSearchDataList.OrderByDescending(lsd => lsd.listData.NbFeuilletageTéléchargé)
								: importSearchDataList.OrderBy(lsd => lsd.listData.NbFeuilletageTéléchargé);
						break;
					case ImportOrderBy.NbFeuilletageMAJ:
						query3 = descend2
								? importSearchDataList.OrderByDescending(lsd => lsd.listData.NbFeuilletageMAJ)
								: importSearchDataList.OrderBy(lsd => lsd.listData.NbFeuilletageMAJ);
						break;
					case ImportOrderBy.NbFeuilletageSupprimé:
						query3 = descend2
								? importSearchDataList.OrderByDescending(lsd => lsd.listData.NbFeuilletageSupprimé)
								: importSearchDataList.OrderBy(lsd => lsd.listData.NbFeuilletageSupprimé);
						break;
				}
				// Paging happens here only after the full in-memory sort. A from past the end
				// yields an empty page.
				importSearchDataList = query3
						 .Skip(from).Take(count).ToList();
			}

			// From and TotalCount are returned with the page so the caller can work out how many
			// pages remain.
			return new VentilatedResultList<ImportListData, ImportVentilateur>
			{
				ResultList =
					new ResultList<ImportListData>((from os in importSearchDataList select os.listData).ToList())
					{
						From = from,
						TotalCount = totalCount
					},
				Ventilator = ventilator
			};
		}
	}
}
