/*
 * Builds a filtered, faceted and paged list of Isu rows for a basket, a single lot or a set of
 * lots. SearchAndVentilateIsu gathers the linked description rows and loads registration and brand
 * descriptions in two batch lookups. It merges them into one LotIsuListData per row, falling back
 * to brand data or blank defaults when no registration is found. The query's Ventilation criteria
 * then narrow the list, and per-field counts (the ventilator) are computed over what remains. Only
 * then is the list sorted and cut to one page, so the totals and facet counts describe the whole
 * filtered set, not the returned page.
 */
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.Constants.Lot;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using System.Data.Linq;
using System.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class LotDataService : LotTableData
    {
        #region IsuList


        public VentilatedResultList<LotIsuListData, IsuVentilator> SearchAndVentilateIsu(IsuQuery query, SortParam<IsuOrderBy>[] sort,
                int from, int count, VentilateOrderBy orderBy, RefonteDataContext rdc)
            {
                // At least one sort entry is required because the key selector and comparer used
                // later are both derived from the first entry.
                if (sort == null || sort.Length == 0)
                    throw new System.ArgumentException("a sort must be specified", "sort");

                // Sources are tried in priority order: a basket id wins over a single lot id,
                // which wins over the lot id list. With none of them set, the list stays empty and
                // the method returns an empty page with a total of 0. ForScanneriste is passed
                // only on the basket path, and the last branch expects IdsLot to be non-null.
                var descIsuLies = new List<DescriptionListData>();
                if (query.IdPanier.HasValue)
                { descIsuLies = this.GetPanierIsuList(query.IdPanier.Value, query.ForScanneriste, rdc).Isus; }
                else if (query.IdLot.HasValue)
                { descIsuLies = this.GetLotIsuList(query.IdLot.Value, rdc).Isus; }
                else if (query.IdsLot.Count > 0)
                {
                    // Rows from several lots are appended in lot order, and no duplicate removal
                    // happens here, so a row returned for two lots is added twice.
                    foreach (var idLot in query.IdsLot)
                    { 
                        descIsuLies.AddRange(this.GetLotIsuList(idLot, rdc).Isus); 
                    }
                }

                // The registration ids to load are the linked registration ids plus the row's own
                // IdIsu for rows that have a fiche but no link. This is why the enrichment loop
                // looks up IdIsu first. The Union yields a set: links {5,7} and fiche rows {7,9}
                // give {5,7,9}.
                var IdsEnregistrement =
                    (from x in descIsuLies where x.IdEnregistrement.HasValue select x.IdEnregistrement.Value)
                    .Union(from x in descIsuLies where !x.IdEnregistrement.HasValue && x.HasFiche select x.IdIsu.Value)
                    .Select(i => i).Distinct().ToList();

                // Brand ids are collected only for rows that carry one, and their descriptions are
                // read only in the fallback for rows without a registration.
                var IdsMarque = (from x in descIsuLies where (x.IdMarque.HasValue) select x.IdMarque.Value).Select(i => i).Distinct().ToList();
                // Both lookups are keyed by id and run once for all rows rather than once per row
                // inside the loop below.
                var enregistrements = this.GetDescriptionEnregistrementListData(IdsEnregistrement, rdc);
                var marques = this.GetDescriptionMarqueListData(IdsMarque, rdc);

                // IdIsu.Value throws if a description row has no IdIsu. The delivery date is kept
                // as day/month/year text, and that exact string is what VentilationDateLivraison
                // is compared against and what the DateLivraison facet groups on. The cover found
                // through the EAN becomes a one-item list, or null when there is none.
                var resultList = descIsuLies.Select(i => new LotIsuListData(i.IdIsu.Value)
                                                {
                                                    IdEnregistrementLie = i.IdEnregistrement,
                                                    IdMarque = i.IdMarque,
                                                    EanNatif = i.EanNatif,
                                                    IdLot = i.IdLot,
                                                    HasTDM = i.HasTDM,
                                                    HasCouverture = i.HasCouverture,
                                                    HasCommunication = i.HasCommunication,
                                                    IdFlux = i.IdFlux,
                                                    IdUtilisateurCreation = i.IdUtilisateurCreation,
                                                    FicheOuLienSupprime = i.FicheOuLienSupprime,
                                                    QuandScan = i.QuandScan,
                                                    IsScanDirect = i.IsScanDirect,
                                                    QuandLivraisonPrevu = i.DateLivraisonPrevueRedaction.ToString("dd/MM/yyyy") ?? "",
                                                    ImageCouvertureList = i.CouvertureViaEan == null ? null : new List<CouvertureData>() { i.CouvertureViaEan },
                                                }).ToList();
                
                //present their DataTo or default
                foreach (var lil in resultList)
                {
                    // A registration keyed by the row's own IdIsu is preferred over the one it
                    // links to. When neither exists, d stays null and the defaults branch runs.
                    DescriptionEnregistrementData d = null;
                    if (enregistrements.ContainsKey(lil.IdIsu))
                    {
                        d = enregistrements[lil.IdIsu];
                    }
                    else if (lil.IdEnregistrementLie != null && enregistrements != null
                        && enregistrements.ContainsKey(lil.IdEnregistrementLie.Value))
                    {
                        d = enregistrements[lil.IdEnregistrementLie.Value];
                    }

                    if (d != null)
                    {
                        lil.EANs = d.Enregistrement.EANs;
                        // The registration's cover list replaces the EAN cover only when it holds
                        // at least one image, so an empty list does not erase a cover already
                        // found.
                        lil.ImageCouvertureList = d.Enregistrement.ImageCouvertureList != null && d.Enregistrement.ImageCouvertureList.Count > 0 ?
                                                                              d.Enregistrement.ImageCouvertureList : lil.ImageCouvertureList;
                        lil.IdDisponibilite = d.Enregistrement.IdDisponibilite;

                        lil.DatesParution = d.Enregistrement.DatesParution;
                        lil.HasArgumentaire = d.Enregistrement.HasArgumentaire;
                        lil.HasTableDesMatieres = d.Enregistrement.HasTableDesMatieres;
                        lil.Titre = d.Enregistrement.Titre;
                        lil.Auteurs = d.Enregistrement.Auteurs;
                        lil.Prix = d.Enregistrement.Prix;
                        lil.Marques = d.Enregistrement.Marques;
                        lil.Distributeurs = d.Enregistrement.Distributeurs;
                        lil.Series = d.Enregistrement.Series;
                        lil.ISSN = d.Enregistrement.ISSN;
                        // The follow-up user comes from the registration description itself, not
                        // from its inner Enregistrement.
                        lil.IdUtilisateurSuiviPar = d.IdUtilisateurSuiviPar;
                        lil.IdFormatFichier = d.Enregistrement.IdFormatFichier;

                        lil.EmpecherAccessibilite = d.Enregistrement.EmpecherAccessibilite;
                        lil.RaisonInaccessibilité = d.Enregistrement.RaisonInaccessibilité;
                    }
                    else
                    {
                        // Rows without a registration get empty strings rather than nulls, so the
                        // string filters and the DatesParution and Distributeur facets group them
                        // under the empty value.
                        lil.EANs = ""; lil.IdDisponibilite = null; lil.DatesParution = "";
                        lil.HasArgumentaire = false; lil.HasTableDesMatieres = false;
                        lil.Titre = ""; lil.Auteurs = ""; lil.Prix = ""; lil.Distributeurs = "";
                        // For these rows the brand label and follow-up user come from the brand
                        // lookup, whose indexer requires every collected IdMarque to have been
                        // returned by GetDescriptionMarqueListData.
                        if (lil.IdMarque != null)
                        {
                            lil.Marques = marques[lil.IdMarque.Value].Marque.Libelle;
                            lil.IdUtilisateurSuiviPar = marques[lil.IdMarque.Value].IdUtilisateurSuiviPar;
                        }
                        else { lil.Marques = ""; lil.IdUtilisateurSuiviPar = null; }
                        lil.IdFormatFichier = null;
                        lil.EmpecherAccessibilite = false;
                        // Rows without a registration carry the NonValidé reason, so they are
                        // counted under it in the inaccessibility facet and match a filter on it.
                        lil.RaisonInaccessibilité = Constants.Enregistrement.RaisonInaccessibilité.NonValidé;
                    }
                }
                
                // From here the filters are chained lazily on this sequence, and nothing is
                // evaluated until the ToList below.
                IEnumerable<LotIsuListData> ResultList = resultList;
              

                // A ventilation lot id of 0 selects rows attached to no lot, matching the lot
                // facet, where rows with a null lot are grouped under 0.
                if (query.VentilationIdLot != null)
                    ResultList = query.VentilationIdLot == 0 ? ResultList.Where(l => l.IdLot == null) : ResultList.Where(l => l.IdLot == query.VentilationIdLot);
                
                // Each Ventilation criterion that is set adds an equality filter, and unset ones
                // leave the list unchanged, so the criteria combine with AND.
                if (query.VentilationIdDisponibilite != null)
                {
                    ResultList = ResultList.Where(l => (l.IdDisponibilite == query.VentilationIdDisponibilite));
                    
                }

                if (query.VentilationDateParution != null)
                    ResultList = ResultList.Where(l => l.DatesParution == query.VentilationDateParution);
                
                if (query.VentilationHasTDM != null)
                    ResultList = ResultList.Where(l => l.HasTDM == query.VentilationHasTDM.Value);
                if (query.VentilationHasCouverture != null)
                    ResultList = ResultList.Where(l => l.HasCouverture == query.VentilationHasCouverture.Value);
                if (query.VentilationHasCommunication != null)
                    ResultList = ResultList.Where(l => l.HasCommunication == query.VentilationHasCommunication.Value);
                if (query.VentilationIdMarque != null)
                    ResultList = ResultList.Where(l => l.IdMarque == query.VentilationIdMarque.Value);
                if (query.VentilationIdFlux != null)
                    ResultList = ResultList.Where(l => l.IdFlux == query.VentilationIdFlux.Value);
                if (query.VentilationIdFormatFichier != null)
                    ResultList = ResultList.Where(l => l.IdFormatFichier == query.VentilationIdFormatFichier.Value);
                if (query.VentilationDistributeur != null)
                    ResultList = ResultList.Where(l => l.Distributeurs == query.VentilationDistributeur);
                if (query.VentilationDateLivraison != null)
                    ResultList = ResultList.Where(l => l.QuandLivraisonPrevu == query.VentilationDateLivraison);
                // Reasons are tested as bit flags. If None is among the selected reasons, only
                // rows whose reason is exactly None are kept, and the other selections are
                // ignored. Otherwise the selected reasons are ORed, and a row must carry all of
                // them: selecting A and B keeps a row with A|B|C and drops a row with only A.
                if (query.VentilationRaisonInaccessibilité != null && query.VentilationRaisonInaccessibilité.Count != 0)
                {
                    if (query.VentilationRaisonInaccessibilité.Any(ri => ri == Constants.Enregistrement.RaisonInaccessibilité.None))
                    {
                        ResultList = ResultList
                            .Where(lild => lild.RaisonInaccessibilité == Constants.Enregistrement.RaisonInaccessibilité.None);
                    }
                    else
                    {
                        var combined = query.VentilationRaisonInaccessibilité
                            .Aggregate((x, y) => x | y);

                        ResultList = ResultList
                            .Where(lild => (lild.RaisonInaccessibilité & combined) == combined);
                    }
                }

                // Materializing once runs the filters a single time. The facet queries and the
                // sort below all read this same list, and total is the filtered count before
                // paging.
                resultList = ResultList.ToList();
                var total = resultList.Count<LotIsuListData>();

                // Each facet groups the filtered rows by one field and lists value with count,
                // largest first; ties keep the order in which the values first appear. Null lots
                // count under 0, while rows with no availability or brand are left out of those
                // facets. A brand's label is taken from the first row of its group. The reason
                // facet walks every enum value with the same tests as the filter and drops zero
                // counts. A row with several reasons counts under each, so reason counts can add
                // up to more than total.
                var ventilator = new IsuVentilator(total)
                {
                    IdLot = resultList
                        .GroupBy(item => item.IdLot)
                        .Select(grp => new { grp, countedId = CountedId.New(grp.Key.GetValueOrDefault(), grp.Count()) })
                        .OrderByDescending(a => a.countedId.Count)
                        .Select(a => a.countedId)
                        .ToList(),

                    IdDisponibilite = resultList
                        .Where(item => item.IdDisponibilite != null)
                        .GroupBy(item => item.IdDisponibilite)
                        .Select(grp => new { grp, countedId = CountedId.New(grp.Key.Value, grp.Count()) })
                        .OrderByDescending(a => a.countedId.Count)
                        .Select(a => a.countedId)
                        .ToList(),

                    HasTDM = resultList
                        .GroupBy(item => item.HasTDM)                        
                        .Select(grp => new { grp, countedId = CountedId.New(grp.Key, grp.Count()) })
                        .OrderByDescending(a => a.countedId.Count)
                        .Select(a => a.countedId)
                        .ToList(),

                    HasCouverture = resultList
                        .GroupBy(item => item.HasCouverture)
                        .Select(grp => new { grp, countedId = CountedId.New(grp.Key, grp.Count()) })
                        .OrderByDescending(a => a.countedId.Count)
                        .Select(a => a.countedId)
                        .ToList(),

                    HasCommunication = resultList
                        .GroupBy(item => item.HasCommunication)
                        .Select(grp => new { grp, countedId = CountedId.New(grp.Key, grp.Count()) })
                        .OrderByDescending(a => a.countedId.Count)
                        .Select(a => a.countedId)
                        .ToList(),

                    IdMarque = resultList
                        .Where(item => item.IdMarque != null)
                        .GroupBy(item => item.IdMarque)
                        .Select(grp => new { grp, countedId = CountedId.New(new IdLibelle<int>(grp.Key.Value, grp.First().Marques), grp.Count()) })
                        .OrderByDescending(a => a.countedId.Count)
                        .Select(a => a.countedId)
                        .ToList(),

                    DateParution = resultList
                        .GroupBy(item => item.DatesParution)
                        .Select(grp => new { grp, countedId = CountedId.New(grp.Key, grp.Count()) })
                        .OrderByDescending(a => a.countedId.Count)
                        .Select(a => a.countedId)
                        .ToList(),

                    Distributeur = resultList
                        .GroupBy(item => item.Distributeurs)
                        .Select(grp => new { grp, countedId = CountedId.New(grp.Key, grp.Count()) })
                        .OrderByDescending(a => a.countedId.Count)
                        .Select(a => a.countedId)
                        .ToList(),

                    RaisonInaccessibilité = EnumUtils.GetValues<Constants.Enregistrement.RaisonInaccessibilité>()
                        .Select(ri =>
                            new {
                                ri,
                                cnt = ri == Constants.Enregistrement.RaisonInaccessibilité.None ? resultList.Count(lild => lild.RaisonInaccessibilité == Constants.Enregistrement.RaisonInaccessibilité.None)
                                    : resultList.Count(lild => (lild.RaisonInaccessibilité & ri) == ri)
                            }
                        )
                        .Where(a => a.cnt != 0)
                        .OrderByDescending(a => a.cnt)
                        .Select(a => CountedId.New(a.ri, a.cnt))
                        .ToList(),

                    DateLivraison =
                        resultList
                            .GroupBy(item => item.QuandLivraisonPrevu)
                            .Select( perQuandLivraisonPrevu =>
                                new
                                {
                                    perQuandLivraisonPrevu,
                                    countedId = CountedId.New(perQuandLivraisonPrevu.Key,
                                        perQuandLivraisonPrevu.Count())
                                }
                            )
                            .OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList()
                };

                // Only the first sort parameter is applied, with the key selector and comparer
                // chosen for its sort field.
                var sspe = sort[0];
                var skeysel = GetKeySelector(sspe.Sort);
                var comparer = GetComparer(sspe.Sort);
                // Sorting happens after the facets and before paging, so each page is a slice of
                // the fully sorted filtered list.
                var sorted = sspe.Descending
                    ? resultList.OrderByDescending(skeysel, comparer)
                    : resultList.OrderBy(skeysel, comparer);


                // Skip and Take clamp at the end of the list, so an offset past the last row
                // yields an empty page while TotalCount still reports the filtered total and From
                // echoes the requested offset.
                return new VentilatedResultList<LotIsuListData, IsuVentilator>
                {
                    ResultList = new ResultList<LotIsuListData>(sorted.Skip(from).Take(count).ToList()) 
                                    { From = from, TotalCount = total },
                    Ventilator = ventilator
                };
        }


        #endregion
    }
}
