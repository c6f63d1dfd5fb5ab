/*
 * Searches lots for the current user and returns one page of them together with faceted counts,
 * called ventilation, over the whole matching set. A single query `data` is narrowed in order:
 * base exclusions, role-based visibility, request filters, then the ventilation filters. After
 * that, the total count and every facet are computed from that same query, and each facet counts
 * notices (`Enregistrement_Enregistrement` rows) rather than lots. Most sort keys are ordered and
 * paged in the database. Category and ventilation sorts instead load every matching lot, fetch its
 * search data, and then order and page in memory. Per-lot display data comes from
 * `GetLotSearchData`, called on chunks of at most 1024 lots and merged by lot id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SynoVex.Welnolia.Refonte.Constants.Lot;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class LotDataService
    {
        /// <summary>
        /// Search lots by query, order by sort parameters
        /// </summary>
        /// <param name="query">important parameters EAN / ISBN13 / IdUtilisateur / idLot / etc..</param>
        /// <param name="sort">How the search will work</param>
        /// <param name="from">How many entries should be skipped</param>
        /// <param name="count">Number of lots needed in this page</param>
        /// <param name="orderBy">How the ventilation will be sorted</param>
        public VentilatedResultList<LotListData, LotVentilator> SearchAndVentilateLot(LotQuery query,
            SortParam<LotOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy, RefonteDataContext rdc)
        {
            // Only `sort[0]` is read further down, so any extra sort parameters have no effect.
            if (sort == null || sort.Length == 0)
            {
                throw new ArgumentException("a sort must be specified", "sort");
            }

            // Base query to retrieve main results
            var data = rdc.Lot_Lot.OrderByDescending(ll => ll.Id).Where(l => l.IdCategorie != Constants.Lot.Categorie.IdImport)
                .Where(l => l.IdType != Constants.Lot.Type.IdLotPanier || (l.IdType == Constants.Lot.Type.IdLotPanier && l.Lot_Panier.IdUtilisateurValidationEnvois != null));

            // List of pole/profil accessible for a given user (manage roles filtering)
            var poleProfil = (from u in rdc.Systeme_Utilisateur
                where u.Id == query.IdUtilisateur
                from p in u.Systeme_UtilisateurProfil
                select new {u.IdPole, p.IdProfil}).ToList();

            // The role checks below all read the principal of the current call, while
            // `query.IdUtilisateur` is used only for the pole and ownership filters.
            var principal = CustomPrincipal.Current;
            // With this role the circuit, ownership and pole filters are skipped entirely. Only
            // scan mode can still narrow the set.
            if (principal.IsInRole("Lot.List.All")) // Can see all lots, no permission check on lot
            {
                // A lot passes if one validation step listed for its circuit has a date. For
                // example, a circuit D lot passes when `QuandValidationCOE` is set, but not when
                // only `QuandValidationSCAN` is set, because D is absent from the SCAN list.
                if (query.IsScanMode) // If ScanMode => stricter filters
                {
                    var validationCCRE = new List<string> {"C", "E", "G"};
                    var validationSCAN = new List<string> {"C", "E", "G"};
                    var validationCOE = new List<string> {"D"};
                    data = data.Where(
                        l =>
                            (
                                (l.QuandValidationCCRE != null &&
                                 validationCCRE.Contains(l.Lot_Type.Circuit))
                                ||
                                (l.QuandValidationCOE != null &&
                                 validationCOE.Contains(l.Lot_Type.Circuit))
                                ||
                                (l.QuandValidationSCAN != null &&
                                 validationSCAN.Contains(l.Lot_Type.Circuit))
                            )
                    );
                }
            }
            else // Normal search
            {
                // Each list holds the circuit letters for which the user may see lots that have
                // passed that validation step. The roles below give CRE for A, B, C, D, E and G;
                // COE for B and D; CCRE for C, E and G; and SCAN for C, D, E and G.
                var validationCRE = new List<string>();
                var validationCCRE = new List<string>();
                var validationCOE = new List<string>();
                var validationSCAN = new List<string>();
                // List of circuits according to permission
                if (principal.IsInRole("Lot.List.CircuitA.ValideCRE")) validationCRE.Add("A");
                if (principal.IsInRole("Lot.List.CircuitB.ValideCRE")) validationCRE.Add("B");
                if (principal.IsInRole("Lot.List.CircuitB.ValideCOE")) validationCOE.Add("B");
                if (principal.IsInRole("Lot.List.CircuitC.ValideCRE")) validationCRE.Add("C");
                if (principal.IsInRole("Lot.List.CircuitC.ValideCCRE")) validationCCRE.Add("C");
                if (principal.IsInRole("Lot.List.CircuitC.ValideSCAN")) validationSCAN.Add("C");
                if (principal.IsInRole("Lot.List.CircuitD.ValideCRE")) validationCRE.Add("D");
                if (principal.IsInRole("Lot.List.CircuitD.ValideCOE")) validationCOE.Add("D");
                if (principal.IsInRole("Lot.List.CircuitD.ValideSCAN")) validationSCAN.Add("D");
                if (principal.IsInRole("Lot.List.CircuitE.ValideCRE")) validationCRE.Add("E");
                if (principal.IsInRole("Lot.List.CircuitE.ValideCCRE")) validationCCRE.Add("E");
                if (principal.IsInRole("Lot.List.CircuitE.ValideSCAN")) validationSCAN.Add("E");
                if (principal.IsInRole("Lot.List.CircuitG.ValideCRE")) validationCRE.Add("G");
                if (principal.IsInRole("Lot.List.CircuitG.ValideCCRE")) validationCCRE.Add("G");
                if (principal.IsInRole("Lot.List.CircuitG.ValideSCAN")) validationSCAN.Add("G");

                // If search has a restriction on list
                if (validationCRE.Count() > 0 || validationCCRE.Count() > 0 || validationCOE.Count() > 0 ||
                    validationSCAN.Count() > 0)
                {
                    // The lists are combined with OR. For example, a user whose only circuit role
                    // is `CircuitB.ValideCOE` sees only circuit B lots with `QuandValidationCOE`
                    // set. When the user holds none of these roles, the circuit filter is skipped
                    // and this check does not limit visibility.
                    data = data.Where(
                        l =>
                            (
                                (l.QuandValidationCRE != null &&
                                 validationCRE.Contains(l.Lot_Type.Circuit))
                                ||
                                (l.QuandValidationCCRE != null &&
                                 validationCCRE.Contains(l.Lot_Type.Circuit))
                                ||
                                (l.QuandValidationCOE != null &&
                                 validationCOE.Contains(l.Lot_Type.Circuit))
                                ||
                                (l.QuandValidationSCAN != null &&
                                 validationSCAN.Contains(l.Lot_Type.Circuit))
                            )
                    );
                }

                // List only own lots
                if (principal.IsInRole("Lot.List.Own"))
                {
                    // IdLotPanier lots stay visible to everyone holding Own, whoever created them.
                    data = data.Where(
                        l =>
                            (l.IdUtilisateurCreation == query.IdUtilisateur || l.IdType == Constants.Lot.Type.IdLotPanier)
                    );
                }

                // List related lots (as a redactor or as a scan)
                if (principal.IsInRole("Lot.List.PoleRedacteur"))
                {
                    // Each role filter is added with another `Where`, so they combine with AND:
                    // holding Own, PoleRedacteur and PoleScan together narrows the result to lots
                    // meeting all three. If the user has no profile, `poleProfil` is empty because
                    // of the join, and this filter matches no lot.
                    data =
                        data.Where(
                            l =>
                                poleProfil.Select(p => p.IdPole)
                                    .Contains(
                                        l.IdPoleRedacteur));
                }

                // Same pole list as for the redactor filter, but compared with the lot's scanning
                // pole.
                if (principal.IsInRole("Lot.List.PoleScan")) // show if lot scanner
                {
                    data =
                        data.Where(
                            l =>
                                poleProfil.Select(p => p.IdPole)
                                    .Contains(
                                        l.IdPoleScan));
                }
            }

            // Filtering
            if (!query.IncludeClosed)
            {
                // A lot counts as closed once `QuandValidationRED` is set. A circuit E lot also
                // counts as closed once `QuandValidationSCAN` is set.
                data = data.Where(l => l.QuandValidationRED == null &&
                                       (l.QuandValidationSCAN == null || l.Lot_Type.Circuit != "E"));
            }

            // In scan mode a scan validation closes a lot on any circuit, not only on circuit E.
            if (!query.IncludeClosed && query.IsScanMode)
            {
                data = data.Where(l => l.QuandValidationSCAN == null);
            }

            if (!string.IsNullOrEmpty(query.IdLot))
            {
                // When the parse yields no value, no id filter is added, so an unrecognised lot
                // number leaves the search unnarrowed instead of returning nothing.
                var idLot = Lot.ParseNoCalipse(query.IdLot, true);
                if (idLot.HasValue)
                {
                    data = data.Where(l => l.Id == idLot.Value);
                }
            }

            if (!string.IsNullOrEmpty(query.IdPanier))
            {
                var idPanier = 0;
                // Every "PA" in the text is removed before parsing, so "PA123" filters on basket
                // 123. Text that still fails to parse, such as "PAX1", adds no basket filter.
                if (Int32.TryParse(query.IdPanier.Replace("PA", ""), out idPanier))
                {
                    data = data.Where(l => l.IdPanier == idPanier);
                }
            }

            // A lot matches when at least one of its records has exactly this native EAN. The
            // value is compared as entered, without trimming.
            if (!string.IsNullOrEmpty(query.EAN)) // Filter EAN
            {
                data =
                    data.Where(
                        l =>
                            l.Enregistrement_Enregistrement.Any(
                                e => e.Enregistrement_Redaction.EanNatif == query.EAN));
            }
            // The ISBN is trimmed and reduced to its digits before comparison, so
            // "978-2-07-036024-5" is matched as 9782070360245 against the same `EanNatif` column
            // as the EAN filter.
            if (!string.IsNullOrEmpty(query.ISBN13)) // Filter ISBN13
            {
                data =
                    data.Where(
                        l =>
                            l.Enregistrement_Enregistrement.Any(
                                e =>
                                    e.Enregistrement_Redaction.EanNatif ==
                                    new string(query.ISBN13.Trim().Where(x => char.IsDigit(x)).ToArray())));
            }

            // Ventilation is dependant of current search, but not finally filtered by results
            if (query.VentilationIdType.HasValue)
            {
                // These ventilation filters are applied before the count and the facets, so the
                // total and every facet reflect the selected ventilation values as well.
                data = data.Where(l => l.IdType == query.VentilationIdType.Value);
            }
            if (query.VentilationIdEtat.HasValue)
            {
                data = data.Where(l => l.IdEtat == query.VentilationIdEtat.Value);
            }
            if (query.VentilationIdPanier.HasValue)
            {
                data = data.Where(l => l.IdPanier == query.VentilationIdPanier.Value);
            }
            if (query.VentilationIdUtilisateurCreation.HasValue)
            {
                data = data.Where(l => l.IdUtilisateurCreation == query.VentilationIdUtilisateurCreation.Value);
            }
            if (query.VentilationIdPoleRedaction.HasValue)
            {
                // A value of 0 selects lots with no redactor pole, which is the null-key group
                // produced by the `IdPoleRedaction` facet below.
                if (query.VentilationIdPoleRedaction.Value == 0)
                {
                    data = data.Where(l => !l.IdPoleRedacteur.HasValue);
                }
                else
                {
                    data = data.Where(l => l.IdPoleRedacteur == query.VentilationIdPoleRedaction.Value);
                }
            }
            if (query.VentilationDateLivraisonPrevu.HasValue)
            {
                // Only the date part of the planned delivery is compared, so any time of day
                // stored on the lot is ignored.
                data =
                    data.Where(
                        l =>
                            new DateTime(l.DateLivraisonPrevue.Value.Year, l.DateLivraisonPrevue.Value.Month,
                                l.DateLivraisonPrevue.Value.Day)
                            == query.VentilationDateLivraisonPrevu.Value);
            }

            // Counts lots, not notices. This is the `TotalCount` returned with the page, while
            // `from` and `count` only limit the returned list.
            var totalCount = data.Count();

            // The ventilator starts from the number of notices across all matching lots. The
            // per-lot counts are loaded and then summed in memory.
            var ventilator = new LotVentilator(data.Select(l => l.Enregistrement_Enregistrement.Count()).ToList().Sum());

            // Each facet groups the matching lots and adds up their notice counts, largest first.
            // For example, two type 1 lots with 3 and 4 notices and one type 2 lot with 10 notices
            // give type 2 = 10, then type 1 = 7.
            ventilator.IdType = data.GroupBy(lsd => lsd.IdType)
                .Select(perIdType => new {perIdType, countedId = new CountedId<byte>
                {
                    Id = perIdType.Key, Count = perIdType.Sum(l => l.Enregistrement_Enregistrement.Count())
                }}).OrderByDescending(x => x.countedId.Count).Select(x => x.countedId)
                    .ToList();

            // Same weighting by notices, grouped by lot state.
            ventilator.IdEtat = data.GroupBy(lsd => lsd.IdEtat)
                .Select(perIdEtat => new {perIdEtat, countedId = new CountedId<byte>
                {
                    Id = perIdEtat.Key,
                    Count = perIdEtat.Sum(l => l.Enregistrement_Enregistrement.Count())
                }}).OrderByDescending(x => x.countedId.Count).Select(x => x.countedId)
                    .ToList();

            // Ventilation by Panier
            ventilator.IdPanier = data.Where(lsd => lsd.IdPanier.HasValue)
                .GroupBy(lsd => lsd.IdPanier.Value)
                .Select(perIdPanier => new { perIdPanier, countedId = new CountedId<int>
                {
                    Id = perIdPanier.Key,
                    Count = perIdPanier.Sum(l => l.Enregistrement_Enregistrement.Count())
                } }).OrderByDescending(x => x.countedId.Count).Select(x => x.countedId)
                    .ToList();

            // Grouped by creating user and weighted by notices like the other facets.
            ventilator.IdUtilisateurCreation = data.GroupBy(lsd => lsd.IdUtilisateurCreation)
                .Select(perCre => new { perCre, countedId = new CountedId<int>
                {
                    Id = perCre.Key,
                    Count = perCre.Sum(l => l.Enregistrement_Enregistrement.Count())
                } }).OrderByDescending(x => x.countedId.Count).Select(x => x.countedId)
                    .ToList();


            // The key is nullable, so lots without a redactor pole form their own group with a
            // null id.
            ventilator.IdPoleRedaction = data.GroupBy(lsd => lsd.IdPoleRedacteur)
                .Select(perRedacteur => new { perRedacteur, countedId = new CountedId<short?>
                {
                    Id = perRedacteur.Key,
                    Count = perRedacteur.Sum(l => l.Enregistrement_Enregistrement.Count())
                } }).OrderByDescending(x => x.countedId.Count).Select(x => x.countedId)
                    .ToList();

            // Grouped by calendar day of planned delivery, with lots lacking a date left out.
            // Because each day appears only once, the result is ordered latest day first, and the
            // count tiebreak never decides.
            ventilator.DateLivraisonPrevue = data.Where(lsd => lsd.DateLivraisonPrevue.HasValue).GroupBy(
                lsd =>
                    new DateTime(lsd.DateLivraisonPrevue.Value.Year, lsd.DateLivraisonPrevue.Value.Month,
                        lsd.DateLivraisonPrevue.Value.Day))
                .Select(perQuandLivraisonPrevu => new { perQuandLivraisonPrevu, countedId = new CountedId<DateTime>
                {
                    Id = perQuandLivraisonPrevu.Key,
                    Count = perQuandLivraisonPrevu.Sum(l => l.Enregistrement_Enregistrement.Count())
                } }).OrderByDescending(x => x.perQuandLivraisonPrevu.Key).ThenByDescending(x => x.countedId.Count)
                .Select(x => x.countedId).ToList();

            // `customProcess` marks sort keys that are ordered after the search data is loaded.
            // `orderedData` is only set for keys sorted in the database.
            bool customProcess = false;
            IOrderedQueryable<Lot_Lot> orderedData = null;
            var sortCol = sort[0];
            var desc = sortCol.Descending;
            // For the lot id the requested direction is inverted, so asking for ascending `IdLot`
            // yields ids in descending order. Other keys use the direction as given.
            if (sortCol.Sort == LotOrderBy.IdLot) desc = !desc;
            switch (sortCol.Sort)
            {
                case LotOrderBy.IdLot:
                    orderedData = desc
                        ? data.OrderByDescending(lsd => lsd.Id)
                        : data.OrderBy(lsd => lsd.Id);
                    break;
                case LotOrderBy.Categorie:
                    orderedData = desc
                        ? data.OrderByDescending(lsd => lsd.Lot_Categorie.LibelleFr)
                        : data.OrderBy(lsd => lsd.Lot_Categorie.LibelleFr);
                    break;
                // Deferred: the in-memory sort below orders by the category id from the list data,
                // whereas the `Categorie` case sorts by label.
                case LotOrderBy.CategorieList:
                    customProcess = true;
                    break;
                case LotOrderBy.Type:
                    orderedData = desc
                        ? data.OrderByDescending(lsd => lsd.Lot_Type.LibelleFr)
                        : data.OrderBy(lsd => lsd.Lot_Type.LibelleFr);
                    break;
                case LotOrderBy.IdPanier:
                    orderedData = desc
                        ? data.OrderByDescending(lsd => lsd.IdPanier)
                        : data.OrderBy(lsd => lsd.IdPanier);
                    break;
                case LotOrderBy.Etat:
                    orderedData = desc
                        ? data.OrderByDescending(lsd => lsd.Lot_Etat.LibelleFr)
                        : data.OrderBy(lsd => lsd.Lot_Etat.LibelleFr);
                    break;
                case LotOrderBy.CreationQuand:
                    orderedData = desc
                        ? data.OrderByDescending(lsd => lsd.QuandCreation)
                        : data.OrderBy(lsd => lsd.QuandCreation);
                    break;
                case LotOrderBy.CreationQui:
                    orderedData = desc
                        ? data.OrderByDescending(lsd => lsd.Systeme_Utilisateur.UserName)
                        : data.OrderBy(lsd => lsd.Systeme_Utilisateur.UserName);
                    break;
                // Sorts by the number of notices per lot, the same measure the facets use.
                case LotOrderBy.NbNotice:
                    orderedData = desc
                        ? data.OrderByDescending(lsd => lsd.Enregistrement_Enregistrement.Count())
                        : data.OrderBy(lsd => lsd.Enregistrement_Enregistrement.Count());
                    break;
                case LotOrderBy.PoleRedacteur:
                    orderedData = desc
                        ? data.OrderByDescending(lsd => lsd.Systeme_Pole.Libelle)
                        : data.OrderBy(lsd => lsd.Systeme_Pole.Libelle);
                    break;
                case LotOrderBy.PoleScan:
                    orderedData = desc
                        ? data.OrderByDescending(lsd => lsd.IdPoleScanSysteme_Pole.Libelle)
                        : data.OrderBy(lsd => lsd.IdPoleScanSysteme_Pole.Libelle);
                    break;
                case LotOrderBy.PoleSaisie:
                    orderedData = desc
                        ? data.OrderByDescending(lsd => lsd.IdPoleSaisieSysteme_Pole.Libelle)
                        : data.OrderBy(lsd => lsd.IdPoleSaisieSysteme_Pole.Libelle);
                    break;
                case LotOrderBy.DateLivraison:
                    orderedData = desc
                        ? data.OrderByDescending(lsd => lsd.DateLivraison)
                        : data.OrderBy(lsd => lsd.DateLivraison);
                    break;
                case LotOrderBy.DateLivraisonPrevue:
                    orderedData = desc
                        ? data.OrderByDescending(lsd => lsd.DateLivraisonPrevue)
                        : data.OrderBy(lsd => lsd.DateLivraisonPrevue);
                    break;
                case LotOrderBy.IdFlux:
                    orderedData = desc
                        ? data.OrderByDescending(lsd => lsd.IdFlux)
                        : data.OrderBy(lsd => lsd.IdFlux);
                    break;
                // These three keys are sorted in memory by the numeric ids in the list data, not
                // by the labels.
                case LotOrderBy.VentilationType:
                case LotOrderBy.VentilationEtat:
                case LotOrderBy.VentilationPanier:
                    customProcess = true;
                    break;
            }
            List<Lot_Lot> resultLot;
            // For in-memory sorts every matching lot is loaded here, with no paging, because
            // paging can only happen after sorting.
            if (customProcess)
            {
                resultLot = data.ToList();
            }
            else
            {
                // Database sort: only the requested page is fetched, skipping `from` rows and
                // taking at most `count`.
                resultLot = orderedData.Skip(from).Take(count).ToList();
            }

            // `GetLotSearchData` is given at most 1024 lots per call, and the results are merged
            // by lot id. `Add` throws if two chunks return the same id.
            var lotSearchDataDictionary = new Dictionary<int, LotSearchData>();
            foreach (
                var chunk in
                resultLot.AsChunks(1024)
                    .Select(chunk => chunk.ToArray()) // explicit to array for chunk
                )
            {
                foreach (var item in GetLotSearchData(chunk.ToList(), rdc))
                {
                    lotSearchDataDictionary.Add(item.Key, item.Value);
                }
            }

            // Rebuilt in the order of `resultLot` so the database sort survives the chunked
            // lookup. The indexer throws if a lot is missing from the merged results.
            var lotSearchData = resultLot.Select(lot => lotSearchDataDictionary[lot.Id]).ToList();

            // Order and page in memory using the same `desc`. With `from` = 20 and `count` = 10,
            // the 21st to 30th sorted entries are kept.
            if (customProcess)
            {
                switch (sortCol.Sort)
                {
                    case LotOrderBy.CategorieList:
                        lotSearchData = (desc
                            ? lotSearchData.OrderByDescending(lsd => lsd.listData.IdCategorie)
                            : lotSearchData.OrderBy(lsd => lsd.listData.IdCategorie)
                            ).Skip(from).Take(count).ToList();
                        break;
                    case LotOrderBy.VentilationType:
                        lotSearchData = (desc
                                ? lotSearchData.OrderByDescending(lsd => lsd.listData.IdType)
                                : lotSearchData.OrderBy(lsd => lsd.listData.IdType)
                            ).Skip(from).Take(count).ToList();
                        break;
                    case LotOrderBy.VentilationEtat:
                        lotSearchData = (desc
                                ? lotSearchData.OrderByDescending(lsd => lsd.listData.IdEtat)
                                : lotSearchData.OrderBy(lsd => lsd.listData.IdEtat)
                            ).Skip(from).Take(count).ToList();
                        break;
                    case LotOrderBy.VentilationPanier:
                        lotSearchData = (desc
                                ? lotSearchData.OrderByDescending(lsd => lsd.listData.IdPanier)
                                : lotSearchData.OrderBy(lsd => lsd.listData.IdPanier)
                            ).Skip(from).Take(count).ToList();
                        break;
                }
            }

            // `From` echoes the requested offset, and `TotalCount` is the full lot count computed
            // before paging, not the size of this page.
            return new VentilatedResultList<LotListData, LotVentilator>
            {
                ResultList =
                    new ResultList<LotListData>(lotSearchData.Select(lsd => lsd.listData).ToList())
                    {From = from, TotalCount = totalCount},
                Ventilator = ventilator
            };
        }
    }
}
