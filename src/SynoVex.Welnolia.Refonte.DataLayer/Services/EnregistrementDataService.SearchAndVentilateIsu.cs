/*
 * Finds ISU records for listing and builds a facet count for each filter dimension over the same
 * result set. Records in CRED-validated, non-import batches are narrowed by the caller's rights
 * and by the query's filters. The matches are loaded and passed to GetIsuSearchData in batches of
 * 500 to get their list data. One more filter runs in memory, then every facet is counted over the
 * full filtered set. Finally the set is ordered with GetKeySelector and GetComparer and cut to the
 * requested page. The same RefonteDataContext is used for the query, the search data and the
 * current date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.Extensions;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class EnregistrementDataService : EnregistrementTableData
    {
        /// <summary>
        /// Returns one page of results plus facets built from all matches, not just the page. The
        /// from and count parameters are the number of items to skip and the number to return after
        /// sorting, and sort must hold at least one key.
        /// </summary>
        public VentilatedResultList<IsuListData, IsuVentilator> SearchAndVentilateIsu(IsuQuery query, SortParam<IsuOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy, RefonteDataContext rdc, bool ventilate = true)
        {
            // The first sort key is read at sort[0] further down, so an empty or null array is
            // rejected before any query runs.
            if (sort == null || sort.Length == 0)
            {
                throw new ArgumentException("a sort must be specified", "sort");
            }

            // Only records whose batch is validated by CRED are kept, and import batches are
            // always left out, whatever the rights.
            IQueryable<Enregistrement_Enregistrement> req = rdc.Enregistrement_Enregistrement
                .Where(ee => ee.Lot_Lot.IdEtat == Constants.Lot.Etat.IdValideCRED
                             && ee.Lot_Lot.IdCategorie != Constants.Lot.Categorie.IdImport);

            // Rights are checked in a fixed order. List.Isu.All sees everything, then the pole
            // rule applies, then the redactor rule. A user who has the pole role but no IdPole
            // falls through to the redactor check. A user who matches none of these gets a
            // SecurityException.
            CustomPrincipal principal = CustomPrincipal.Current;
            if (!principal.IsInRole("List.Isu.All"))
            {
                if (principal.IsInRole("List.Isu.Pole") && principal.IdPole.HasValue)
                {
                    short idPole = principal.IdPole.Value;
                    // A record is visible to a pole user if the pole wrote, keyed or scanned its
                    // batch.
                    req = req.Where(ee => ee.Lot_Lot.IdPoleRedacteur == idPole || ee.Lot_Lot.IdPoleSaisie == idPole || ee.Lot_Lot.IdPoleScan == idPole);
                }
                else if (principal.IsInRole("List.Isu.Redacteur"))
                {
                    // Records that have no redactor never match this filter.
                    req = req.Where(ee => ee.Enregistrement_Redaction.IdUtilisateurRedacteur == principal.Id);
                }
                else
                {
                    throw new System.Security.SecurityException("Vous n'avez aucune habilitation du type List.Isu.");
                }
            }

            if (!string.IsNullOrWhiteSpace(query.Ean))
            {
                string ean = query.Ean.Trim();
                // A trailing '*' asks for a prefix match. For example, "978123*" keeps native EANs
                // that start with "978123". Any other value must match the trimmed EAN exactly.
                if (ean[ean.Length - 1] == '*')
                {
                    req = req.Where(ee => ee.Enregistrement_Redaction.EanNatif.StartsWith(ean.Substring(0, ean.Length - 1)));
                }
                else
                {
                    req = req.Where(ee => ee.Enregistrement_Redaction.EanNatif == ean);
                }
            }
            if (query.IdLot.HasValue)
            {
                req = req.Where(ee => ee.IdLot == query.IdLot.Value);
            }

            // The Ventilation* filters are the facet values the user picked from an earlier
            // result. Each one that is set adds a further AND condition to the query.
            if (query.VentilationIdTypeLot != null) { req = req.Where(ee => ee.Lot_Lot.IdType == query.VentilationIdTypeLot.Value); }
            if (query.VentilationIdCategorieLot != null) { req = req.Where(ee => ee.Lot_Lot.IdCategorie == query.VentilationIdCategorieLot.Value); }
            if (query.VentilationIdUtilisateurCreationLot != null) { req = req.Where(ee => ee.Enregistrement_Redaction.IdUtilisateurCreation == query.VentilationIdUtilisateurCreationLot.Value); }
            // An id of 0 stands for "no redactor" and matches records whose redactor is null. This
            // mirrors the 0 id the redactor facet below gives to the null group.
            if (query.VentilationIdUtilisateurRedacteur != null) { req = query.VentilationIdUtilisateurRedacteur.Value == 0 ? req.Where(ee => !ee.Enregistrement_Redaction.IdUtilisateurRedacteur.HasValue) : req.Where(ee => ee.Enregistrement_Redaction.IdUtilisateurRedacteur == query.VentilationIdUtilisateurRedacteur.Value); }
            // An id of 0 means "no scanner" and matches records with a null scanner id, the same
            // way as the redactor filter.
            if (query.VentilationIdUtilisateurScan != null) { req = query.VentilationIdUtilisateurScan.Value == 0 ? req.Where(ee => !ee.Enregistrement_Redaction.IdUtilisateurScan.HasValue) : req.Where(ee => ee.Enregistrement_Redaction.IdUtilisateurScan == query.VentilationIdUtilisateurScan.Value); }
            if (query.VentilationDateLivraisonPrevu != null) { req = req.Where(ee => ee.Enregistrement_Redaction.QuandLivraisonPrevu == query.VentilationDateLivraisonPrevu.Value); }
            if (query.VentilationRaisonInaccessibilité != null)
            {
                // Each selected reason narrows the current query again, so picking several reasons
                // keeps only the records that meet all of them.
                foreach (RaisonInaccessibilité raisonInaccessibilité in query.VentilationRaisonInaccessibilité)
                {
                    switch (raisonInaccessibilité)
                    {
                        case RaisonInaccessibilité.None:
                            // None keeps only the records that the shared accessibility expression
                            // treats as accessible now.
                            req = req.Where(Enregistrement_Fiche.CalculateAccessibiliteIsuNowExpression);
                            break;
                        case RaisonInaccessibilité.NonValidé:
                            // Three queries are joined with Union, so a record with both a
                            // Fiche_Enregistrement and an Enregistrement_Fiche that matches both
                            // of the last two branches comes back only once.
                            req = req.Where(ee => ee.Fiche_Enregistrement == null && ee.Enregistrement_Fiche == null).Union(
                                req.Where(ee => ee.Fiche_Enregistrement != null && ee.Fiche_Enregistrement.IdEtat != Etat.Valide.GetId())).Union(req.Where(ee => ee.Enregistrement_Fiche != null && ee.Enregistrement_Fiche.IdEtat != Etat.Valide.GetId()));
                            break;
                        case RaisonInaccessibilité.ParutionAnnulée:
                            // For these flag reasons, a record matches if the flag is set on
                            // either of its two linked sheets.
                            req = req.Where(ee => ee.Fiche_Enregistrement.ParutionAnnulee || ee.Enregistrement_Fiche.ParutionAnnulee);
                            break;
                        case RaisonInaccessibilité.Empêchée:
                            req = req.Where(ee => ee.Fiche_Enregistrement.EmpecherAccessibilite || ee.Enregistrement_Fiche.EmpecherAccessibilite);
                            break;
                        case RaisonInaccessibilité.EditeurHorsPérimètre:
                            req = req.Where(ee => ee.Fiche_Enregistrement.EditeurHorsPerimetre || ee.Enregistrement_Fiche.EditeurHorsPerimetre);
                            break;
                        case RaisonInaccessibilité.DateEmbargoEnVigueur:
                            // An embargo still counts as in force on the embargo day itself,
                            // because the date is compared with >= against the data context's
                            // current date.
                            req = req.Where(ee => ee.Fiche_Enregistrement.DateEmbargo >= rdc.Now.Date || ee.Enregistrement_Fiche.DateEmbargo >= rdc.Now.Date);
                            break;
                        case RaisonInaccessibilité.ContenuCoffret:
                            req = req.Where(ee => ee.Fiche_Enregistrement.ContenuCoffret || ee.Enregistrement_Fiche.ContenuCoffret);
                            break;
                        default:
                            // A reason value that no case above handles stops the search rather
                            // than being ignored.
                            throw new NotSupportedException("Unknown RaisonInaccessibilité: " + raisonInaccessibilité);
                    }
                }
            }

            // The query runs here. All matches are loaded because the facets and the sort both
            // need the complete set.
            List<Enregistrement_Enregistrement> ees = req.ToList();
            Dictionary<int, IsuSearchData> isdDico = new Dictionary<int, IsuSearchData>();
            // Search data is fetched in batches of 500 records, and the results are merged into a
            // dictionary keyed by record id.
            foreach (Enregistrement_Enregistrement[] ees500 in ees.AsChunks(500))
            {
                foreach (KeyValuePair<int, IsuSearchData> kvp in GetIsuSearchData(ees500, rdc))
                {
                    // Add throws if a key appears twice; the query above returns each record
                    // once.
                    isdDico.Add(kvp.Key, kvp.Value);
                }
            }

            IEnumerable<IsuSearchData> isdSearch = isdDico.Values;
            // The progress indicator exists only on the computed search data, so this filter can
            // only run in memory after loading.
            if (query.VentilationIdIndicateurAvancement != null) { isdSearch = isdSearch.Where(isd => isd.listData.IdIndicateurAvancement == query.VentilationIdIndicateurAvancement.Value); }
            List<IsuSearchData> isuSearchDataList = isdSearch.ToList();
            // The total is taken after every filter but before paging. It is used both for the
            // ventilator and for the TotalCount of the result.
            int total = isuSearchDataList.Count;

            // Each facet groups the full filtered list by one field, counts each group, and lists
            // the groups by count, largest first. Null batch type, category and batch id are left
            // out. A null redactor or scanner becomes id 0 with a label, matching the 0 filter
            // above. Reasons are counted as flags: a record marked ParutionAnnulée and Empêchée is
            // counted under both, None counts only records that have no reason, and reasons with a
            // zero count are dropped.
            IsuVentilator ventilator = new IsuVentilator(total)
            {
                IdTypeLot = isuSearchDataList.Where(isd => isd.listData.IdTypeLot != null).GroupBy(isd => isd.listData.IdTypeLot).Select(perIdTypeLot => new { perIdTypeLot, countedId = CountedId.New(perIdTypeLot.Key.Value, perIdTypeLot.Count()) }).OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                IdCategorieLot = isuSearchDataList.Where(isd => isd.listData.IdCategorieLot != null).GroupBy(isd => isd.listData.IdCategorieLot).Select(perIdCategorieLot => new { perIdCategorieLot, countedId = CountedId.New(perIdCategorieLot.Key.Value, perIdCategorieLot.Count()) }).OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                IdLot = isuSearchDataList.Where(isd => isd.listData.IdLot != null).GroupBy(isd => isd.listData.IdLot).Select(perIdLot => new { perIdLot, countedId = CountedId.New(perIdLot.Key.Value, perIdLot.Count()) }).OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                UtilisateurCreationLot = isuSearchDataList.GroupBy(isd => isd.listData.UtilisateurCreationLot).Select(perUtilisateurCreationLot => new { perUtilisateurCreationLot, countedId = CountedId.New(perUtilisateurCreationLot.Key, perUtilisateurCreationLot.Count()) }).OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                UtilisateurRedacteur = isuSearchDataList.GroupBy(isd => isd.listData.UtilisateurRedacteur).Select(perUtilisateurRedacteur => new { perUtilisateurRedacteur, countedId = CountedId.New(perUtilisateurRedacteur.Key ?? IdLibelle.New(0, "Aucun rédacteur"), perUtilisateurRedacteur.Count()) }).OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                UtilisateurScan = isuSearchDataList.GroupBy(isd => isd.listData.UtilisateurScan).Select(perUtilisateurScan => new { perUtilisateurScan, countedId = CountedId.New(perUtilisateurScan.Key ?? IdLibelle.New(0, "Aucun scannériste"), perUtilisateurScan.Count()) }).OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                DateLivraisonPrevue = isuSearchDataList.GroupBy(isd => isd.listData.QuandLivraisonPrevu).Select(perQuandLivraisonPrevu => new { perQuandLivraisonPrevu, countedId = CountedId.New(perQuandLivraisonPrevu.Key, perQuandLivraisonPrevu.Count()) }).OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                IdIndicateurAvancement = isuSearchDataList.GroupBy(isd => isd.listData.IdIndicateurAvancement).Select(perIdIndicateurAvancement => new { perIdIndicateurAvancement, countedId = CountedId.New(perIdIndicateurAvancement.Key, perIdIndicateurAvancement.Count()) }).OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList(),
                RaisonInaccessibilité = EnumUtils.GetValues<RaisonInaccessibilité>().Select(ri => new { ri, cnt = ri == RaisonInaccessibilité.None ? isuSearchDataList.Count(isd => isd.listData.RaisonInaccessibilité == RaisonInaccessibilité.None) : isuSearchDataList.Count(isd => (isd.listData.RaisonInaccessibilité & ri) == ri) }).Where(a => a.cnt != 0).OrderByDescending(a => a.cnt).Select(a => CountedId.New(a.ri, a.cnt)).ToList(),
                Marque = isuSearchDataList.GroupBy(isd => isd.listData.Marque).Select(perMarque => new { perMarque, countedId = CountedId.New(perMarque.Key, perMarque.Count()) }).OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList()
            };

            // The first sort key sets the main order. Its key selector and comparer come from
            // GetKeySelector and GetComparer for that sort field.
            IOrderedEnumerable<IsuSearchData> orderedEnumerable = sort[0].Descending
                ? isuSearchDataList.OrderByDescending(GetKeySelector(sort[0].Sort), GetComparer(sort[0].Sort))
                : isuSearchDataList.OrderBy(GetKeySelector(sort[0].Sort), GetComparer(sort[0].Sort));
            // Each further key only breaks ties left by the keys before it, in array order.
            for (int i = 1; i < sort.Length; i++)
            {
                SortParam<IsuOrderBy> sp = sort[i];
                orderedEnumerable = sp.Descending
                    ? orderedEnumerable.ThenByDescending(GetKeySelector(sp.Sort), GetComparer(sp.Sort))
                    : orderedEnumerable.ThenBy(GetKeySelector(sp.Sort), GetComparer(sp.Sort));
            }

            // Paging happens after sorting. For example, from 40 and count 20 return items 41 to
            // 60 of the sorted list. From echoes the offset, and TotalCount stays the full
            // filtered count.
            return new VentilatedResultList<IsuListData, IsuVentilator>
            {
                ResultList = new ResultList<IsuListData>(orderedEnumerable.Skip(from).Take(count).Select(osd => osd.listData).ToList()) { From = from, TotalCount = total },
                Ventilator = ventilator
            };
        }
    }
}
