/*
 * Searches ONIX import movements that are not in the loading, computing, computed or update
 * states, narrowed by the optional criteria in the query. It returns one sorted page of list data,
 * the total number of matches and per-criterion breakdowns. The filtered query is built once and
 * then run several times: for the total count, for six grouped counts and for the page. Most sort
 * keys are applied in the database. Title and author exist only in the data that
 * GetMouvementSearchData builds, so for those two keys the whole filtered set is loaded, then
 * sorted and paged in memory.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using System.Data.Linq.SqlClient;
using System.Data.Linq;
using SynoVex.Utility;

#endregion

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class ImportONIXDataService : ImportONIXTableData
    {
        #region public methods

        /// <summary>
        /// from is the number of sorted rows to skip and count is the page size; both are applied
        /// after sorting. The total and the breakdowns ignore them and cover every match.
        /// </summary>
        public VentilatedResultList<MouvementListData, MouvementVentilateur> SearchAndVentilateMouvement(
            MouvementQuery query, 
            SortParam<MouvementOrderBy>[] sort,
            int from,
            int count,
            VentilateOrderBy orderBy,
            RefonteDataContext rdc)
        {
            // Only sort[0] is read further down, so an empty or null array is rejected here before
            // any query runs; extra sort entries have no effect.
            if (sort == null || sort.Length == 0) throw new ArgumentException("a sort must be specified", "sort");

            ////!\ Recherche Mouvements

            IQueryable<ImportsFichiers_FichierONIXMouvement> mouvementQuery = rdc.ImportsFichiers_FichierONIXMouvement
                .Where(fo => fo.IdEtat != (byte)EtatMouvementONIX.Chargement
                             && fo.IdEtat != (byte)EtatMouvementONIX.Calcul
                             && fo.IdEtat != (byte)EtatMouvementONIX.Calcule
                             && fo.IdEtat != (byte)EtatMouvementONIX.Maj)
                .OrderByDescending(fo => fo.Id);

            ////On applique des critéres de recherche

            if (query.IdMouvement != null)
            {
                // Each criterion adds its own Where only when it is set, and successive Where
                // calls combine as AND, so an empty query keeps every movement not excluded by the
                // state filter above.
                mouvementQuery = mouvementQuery.Where(f => f.Id == query.IdMouvement.Value);
            }
            if (query.IdFichier != null)
            {
                mouvementQuery = mouvementQuery.Where(f => f.IdFichier == query.IdFichier.Value);
            }
            if (query.FournisseurCollection.Count > 0)
            {
                // A movement matches when the supplier id of its parent file, cast to Fournisseur,
                // is one of the requested suppliers; an empty collection skips the filter instead
                // of matching nothing.
                mouvementQuery = mouvementQuery.Where(f => query.FournisseurCollection.ToList().Contains((Fournisseur)f.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.IdFournisseur));
            }
            if (query.EtatMouvementCollection.Count > 0)
            {
                // Same rule for states: any listed state matches, and an empty collection means no
                // state filter.
                mouvementQuery = mouvementQuery.Where(f => query.EtatMouvementCollection.ToList().Contains(f.IdEtat));
            }
            // Both bounds are inclusive and each is optional, so setting Min alone gives an
            // open-ended range from that import date onward.
            if (query.QuandImport.Min != null)
            {
                mouvementQuery = mouvementQuery.Where(
                    f => DateTime.Compare(f.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.QuandImport, query.QuandImport.Min.Value) >= 0
                );
            }
            if (query.QuandImport.Max != null)
            {
                mouvementQuery = mouvementQuery.Where(
                    f => DateTime.Compare(f.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.QuandImport, query.QuandImport.Max.Value) <= 0
                );
            }
            // A null or empty brand means no filter; otherwise the match is exact equality.
            if (!string.IsNullOrEmpty(query.Marque))
            {
                mouvementQuery = mouvementQuery.Where(f => f.Marque == query.Marque);
            }
            if (query.VentilationIdFormatFichier != null)
            {
                mouvementQuery = mouvementQuery.Where(f => f.IdFormatFichier == query.VentilationIdFormatFichier.Value);
            }
            if (!string.IsNullOrEmpty(query.EAN))
            {
                // When neither flag or both flags are set, the EAN may match either column. For
                // example, with both flags false, a movement whose paper EAN equals the value
                // matches even if its digital EAN differs. A single flag restricts the match to
                // that column.
                if ((!query.RechercheEANNumerique && !query.RechercheEANPapier) || (query.RechercheEANNumerique && query.RechercheEANPapier))
                {
                    mouvementQuery = mouvementQuery.Where(f => f.EANNumerique == query.EAN || f.EANPapier == query.EAN);
                }
                else if (query.RechercheEANNumerique)
                {
                    mouvementQuery = mouvementQuery.Where(f => f.EANNumerique == query.EAN);
                }
                else if (query.RechercheEANPapier)
                {
                    mouvementQuery = mouvementQuery.Where(f => f.EANPapier == query.EAN);
                }
            }
            if (query.HorsPerimetre != null)
            {
                mouvementQuery = mouvementQuery.Where(f => f.HorsPerimetre == query.HorsPerimetre.Value);
            }
            if (query.PNB != null)
            {
                mouvementQuery = mouvementQuery.Where(f => f.PNB == query.PNB.Value);
            }

            // Counted after every filter but before paging, so the total reflects all matches and
            // not just the returned page.
            int totalCount = mouvementQuery.Count();

            ////Ventilation

            MouvementVentilateur mouvementVentilateur = new MouvementVentilateur(totalCount);
            // Each breakdown groups the full filtered set by one column and lists groups from most
            // to fewest movements, giving the counts shown next to each filter value.
            mouvementVentilateur.Fournisseur = mouvementQuery
                .GroupBy(fo => fo.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.IdFournisseur)
                .Select(perFournisseur => new CountedId<Fournisseur> { Id = (Fournisseur)perFournisseur.Key, Count = perFournisseur.Count() })
                .OrderByDescending(countedId => countedId.Count)
                .Select(countedId => countedId)
                .ToList();
            mouvementVentilateur.Etat = mouvementQuery
                .GroupBy(fo => fo.IdEtat)
                .Select(perEtat => new CountedId<byte> { Id = perEtat.Key, Count = perEtat.Count() })
                .OrderByDescending(countedId => countedId.Count)
                .Select(countedId => countedId)
                .ToList();
            mouvementVentilateur.Fichier = mouvementQuery
                .GroupBy(fo => fo.IdFichier)
                .Select(perFichier => new CountedId<int> { Id = perFichier.Key, Count = perFichier.Count() })
                .OrderByDescending(countedId => countedId.Count)
                .Select(countedId => countedId)
                .ToList();
            mouvementVentilateur.Marque = mouvementQuery
                .GroupBy(fo => fo.Marque)
                .Select(perMarque => new CountedId<string> { Id = perMarque.Key, Count = perMarque.Count() })
                .OrderByDescending(countedId => countedId.Count)
                .Select(countedId => countedId)
                .ToList();
            // Movements with no format are left out of this breakdown, so its counts can add up to
            // less than totalCount.
            mouvementVentilateur.Format = mouvementQuery
                .Where(fo => fo.IdFormatFichier.HasValue)
                .GroupBy(fo => fo.IdFormatFichier.Value)
                .Select(perFormat => new CountedId<short> { Id = perFormat.Key, Count = perFormat.Count() })
                .OrderByDescending(countedId => countedId.Count)
                .Select(countedId => countedId)
                .ToList();
            mouvementVentilateur.PNB = mouvementQuery
                .GroupBy(fo => fo.PNB)
                .Select(perPNB => new CountedId<bool> { Id = perPNB.Key, Count = perPNB.Count() })
                .OrderByDescending(countedId => countedId.Count)
                .Select(countedId => countedId)
                .ToList();


            ////Tri

            IOrderedQueryable<ImportsFichiers_FichierONIXMouvement> cmd = null;
            // Set when the requested key cannot be sorted in the database, which switches to the
            // load-all, sort-in-memory path below.
            bool sortAfterQuery = false;

            SortParam<MouvementOrderBy> sortParam = sort[0];
            bool sortDescending = sortParam.Descending;
            if (sortParam.Sort == MouvementOrderBy.IdFichier)
            {
                // For IdFichier the requested direction is inverted, so Descending = false yields
                // OrderByDescending on the file id.
                sortDescending = !sortDescending;
            }

            switch (sortParam.Sort)
            {
                case MouvementOrderBy.IdMouvement:
                    cmd = sortDescending ? mouvementQuery.OrderByDescending(lsd => lsd.Id) : mouvementQuery.OrderBy(lsd => lsd.Id);
                    break;
                case MouvementOrderBy.IdFichier:
                    cmd = sortDescending ? mouvementQuery.OrderByDescending(lsd => lsd.IdFichier) : mouvementQuery.OrderBy(lsd => lsd.IdFichier);
                    break;
                case MouvementOrderBy.NomFichier:
                    cmd = sortDescending ? mouvementQuery.OrderByDescending(lsd => lsd.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.Nom) : mouvementQuery.OrderBy(lsd => lsd.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.Nom);
                    break;
                case MouvementOrderBy.Fournisseur:
                    cmd = sortDescending ? mouvementQuery.OrderByDescending(lsd => lsd.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.IdFournisseur) : mouvementQuery.OrderBy(lsd => lsd.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.IdFournisseur);
                    break;
                case MouvementOrderBy.QuandImport:
                    cmd = sortDescending ? mouvementQuery.OrderByDescending(lsd => lsd.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.QuandImport) : mouvementQuery.OrderBy(lsd => lsd.ImportsFichiers_FichierONIX.ImportsFichiers_Fichier.QuandImport);
                    break;
                case MouvementOrderBy.Marque:
                    cmd = sortDescending ? mouvementQuery.OrderByDescending(lsd => lsd.Marque) : mouvementQuery.OrderBy(lsd => lsd.Marque);
                    break;
                case MouvementOrderBy.EANNumerique:
                    cmd = sortDescending ? mouvementQuery.OrderByDescending(lsd => lsd.EANNumerique) : mouvementQuery.OrderBy(lsd => lsd.EANNumerique);
                    break;
                case MouvementOrderBy.EANPapier:
                    cmd = sortDescending ? mouvementQuery.OrderByDescending(lsd => lsd.EANPapier) : mouvementQuery.OrderBy(lsd => lsd.EANPapier);
                    break;
                case MouvementOrderBy.IdEtat:
                    cmd = sortDescending ? mouvementQuery.OrderByDescending(lsd => lsd.IdEtat) : mouvementQuery.OrderBy(lsd => lsd.IdEtat);
                    break;
                case MouvementOrderBy.Format:
                    cmd = sortDescending ? mouvementQuery.OrderByDescending(lsd => lsd.IdFormatFichier) : mouvementQuery.OrderBy(lsd => lsd.IdFormatFichier);
                    break;
                case MouvementOrderBy.HorsPerimetre:
                    cmd = sortDescending ? mouvementQuery.OrderByDescending(lsd => lsd.HorsPerimetre) : mouvementQuery.OrderBy(lsd => lsd.HorsPerimetre);
                    break;
                case MouvementOrderBy.PNB:
                    cmd = sortDescending ? mouvementQuery.OrderByDescending(lsd => lsd.PNB) : mouvementQuery.OrderBy(lsd => lsd.PNB);
                    break;
                case MouvementOrderBy.Titre:
                case MouvementOrderBy.Auteurs:
                    // Title and author leave cmd null; the in-memory branch handles them later.
                    sortAfterQuery = true;
                    break;
            }

            List<ImportsFichiers_FichierONIXMouvement> mouvements;
            if (sortAfterQuery)
            {
                // Loads every filtered movement without paging, because the page can only be cut
                // once titles and authors are known.
                mouvements = mouvementQuery.ToList();
            }
            else
            {
                // Skip then Take on the sorted query; with from = 20 and count = 10 this returns
                // the 21st to 30th rows of that order.
                mouvements = cmd.Skip(from).Take(count).ToList();
            }

            Dictionary<int, MouvementSearchData> mouvementSearchDataDictionary = new Dictionary<int, MouvementSearchData>();
            // Movements are sent to GetMouvementSearchData in chunks of at most 1024, and the
            // results are merged by movement id. If the same id comes back twice, Dictionary.Add
            // throws.
            foreach (ImportsFichiers_FichierONIXMouvement[] idsImportChunk in mouvements.AsChunks(1024).Select(idsImportChunk => (idsImportChunk.ToArray())))
                foreach (var x in GetMouvementSearchData(idsImportChunk.ToList(), rdc))
                    mouvementSearchDataDictionary.Add(x.Key, x.Value);

            // The results are rebuilt in the order of mouvements so the database sort survives the
            // dictionary lookup; a movement with no search data makes the indexer throw
            // KeyNotFoundException.
            List<MouvementSearchData> result = mouvements.Select(fo => mouvementSearchDataDictionary[fo.Id]).ToList();

            ////Cas spéciaux de tri ordonnés le résultat
            if (sortAfterQuery)
            {
                IOrderedEnumerable<MouvementSearchData> orderedResult = null;
                SortParam<MouvementOrderBy> sortParam2 = sort[0];
                // Here the requested direction is used as given, with no inversion as for
                // IdFichier.
                bool descending = sortParam2.Descending;

                switch (sortParam2.Sort)
                {
                    case MouvementOrderBy.Titre:
                        orderedResult = descending 
                            ? result.OrderByDescending(lsd => lsd.listData.Titre)
                            : result.OrderBy(lsd => lsd.listData.Titre);
                        break;
                    case MouvementOrderBy.Auteurs:
                        orderedResult = descending 
                            ? result.OrderByDescending(lsd => lsd.listData.Auteurs)
                            : result.OrderBy(lsd => lsd.listData.Auteurs);
                        break;
                }

                // The whole set is sorted in memory and only then paged. For example, 500 matches
                // with from = 0 and count = 50 keep the first 50 titles in the chosen order.
                result = orderedResult.Skip(from).Take(count).ToList();
            }

            // The list carries from and totalCount so the caller can page; the breakdowns describe
            // all matches, not this page.
            return new VentilatedResultList<MouvementListData, MouvementVentilateur>
            {
                ResultList = new ResultList<MouvementListData>(
                    result.Select(osd => osd.listData).ToList()) { From = from, TotalCount = totalCount },
                Ventilator = mouvementVentilateur
            };
        }



        #endregion public method

    }
}
