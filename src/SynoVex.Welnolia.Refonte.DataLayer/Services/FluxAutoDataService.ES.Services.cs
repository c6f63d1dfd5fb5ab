/*
 * Builds one page of automatic-feed list items, with facet counts, from description rows that are
 * already loaded, doing all filtering and counting in memory. It gathers record ids and brand ids
 * from the rows and loads their descriptions once, then projects each row into a list item. Each
 * item is filled from its record description or, when none matches, from its brand description
 * with empty defaults. The query's facet filters are then applied, facet counts are computed over
 * the filtered set, and the result is sorted by the first sort parameter and paged.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

using SynoVex.Welnolia.Refonte.DataContracts;
using System.Transactions;
using System.Collections.Concurrent;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    /// <summary>
    ///  Generic service class for FluxAuto entity
    /// </summary>
    public partial class FluxAutoDataService
    {
        #region Méthodes privées génériques
        // Générée automatiquement, merci de ne pas toucher
        private VentilatedResultList<FluxAutoEnregistrementListData, FluxAutoEnregistrementVentilator> SearchAndVentilateEnregistrementFluxAutoBase(
                   FluxAutoEnregistrementQuery query, SortParam<FluxAutoEnregistrementOrderBy>[] sort, int from, int count,
                    VentilateOrderBy orderBy,
                   RefonteDataContext rdc, List<SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot.DescriptionListData> pList)
        {
            // Recupère la liste des ids enregistrements
            var idEnregistrements = pList.Where(x => x.IdEnregistrement.HasValue).Select(x => x.IdEnregistrement.Value).Union(
                   pList.Where(x => x.IdEnregistrement == null && x.HasFiche).Select(x => (int)(x.IdIsu))).Distinct().ToList();

            // Brand ids are only read back for items that have no matching record description;
            // Distinct keeps the lookup request free of repeats.
            var idMarques = pList.Where(x => x.IdMarque.HasValue).Select(x => x.IdMarque.Value).Distinct().ToList();

            // Récupère les descriptions à partir des Id Enregistrement
            var descEnrListEnr = GetDescriptionEnregistrementListData(idEnregistrements, rdc);
            // Both lookups behave as dictionaries: the record one is keyed by record id (as the
            // ContainsKey calls below show) and the brand one by brand id.
            var descMarListEnr = GetDescriptionMarqueListData(idMarques, rdc);

            // Bind dans le résultat avec les list des autres entités
            var resultList =
                pList.Select(i => new FluxAutoEnregistrementListData((i.IdIsu ?? 0)) // IdIsu ne doit pas être à null si on est ici
                {
                    // Remplit les informations venant de la list entity generique
                    IdEnregistrementLie = i.IdEnregistrement,
                    IdMarque = i.IdMarque,
                    EanNatif = i.EanNatif,
                    IdLot = i.IdLot,
                    IdFlux = i.IdFlux,
                    IdUtilisateurCreation = i.IdUtilisateurCreation,
                    FicheOuLienSupprime = i.FicheOuLienSupprime,
                    QuandScan = i.QuandScan,
                    ImageCouvertureList = i.CouvertureViaEan != null ? new System.Collections.Generic.List<SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement.CouvertureData>() { i.CouvertureViaEan } : null
                }).ToList();

            // Traitement spécifique fait dans le search
            foreach (var desc in resultList)
            {
                // The item's own IdIsu is tried first, then its linked record id. A row with IdIsu
                // 10, no linked record and HasFiche set had 10 requested, so it hits on the first
                // try. A row with IdIsu 10 linked to record 7 had only 7 requested, so it normally
                // hits on the second try.
                DescriptionEnregistrementData enrData = null;
                if (descEnrListEnr.ContainsKey(desc.IdIsu))
                {
                    enrData = descEnrListEnr[desc.IdIsu];
                }
                else
                {
                    if (desc.IdEnregistrementLie != null && descEnrListEnr.ContainsKey(desc.IdEnregistrementLie.Value))
                    {
                        enrData = descEnrListEnr[desc.IdEnregistrementLie.Value];
                    }
                }

                // When a record description is found, every displayed field comes from it except
                // IdUtilisateurSuiviPar, which is read from the description wrapper itself.
                if (enrData != null)
                {
                    //    EAN
                    desc.EANs = enrData.Enregistrement.EANs;
                    //    Images de couverture récupéré dans la derniere Version

                    if (enrData.Enregistrement.ImageCouvertureList != null && enrData.Enregistrement.ImageCouvertureList.Count > 0)
                    {
                        // The record's covers replace the cover set from the EAN only when the
                        // record has at least one, so an empty list never hides the EAN cover.
                        desc.ImageCouvertureList = enrData.Enregistrement.ImageCouvertureList;
                    }
                    //           Disponibilite               
                    desc.IdDisponibilite = enrData.Enregistrement.IdDisponibilite;
                    // DateParution
                    desc.DatesParution = enrData.Enregistrement.DatesParution;
                    // ArgumentaireCatalogueRedactionnel                
                    desc.HasArgumentaire = enrData.Enregistrement.HasArgumentaire;
                    // TableDesMatieres                
                    desc.HasTableDesMatieres = enrData.Enregistrement.HasTableDesMatieres;
                    //   EnregistrementDescriptionPrincipale                
                    desc.Titre = enrData.Enregistrement.Titre;
                    desc.Auteurs = enrData.Enregistrement.Auteurs;
                    desc.Prix = enrData.Enregistrement.Prix;
                    desc.Marques = enrData.Enregistrement.Marques;
                    desc.Distributeurs = enrData.Enregistrement.Distributeurs;
                    desc.Series = enrData.Enregistrement.Series;
                    desc.ISSN = enrData.Enregistrement.ISSN;
                    // IdUtilisateurSuiviPar comes from the description wrapper rather than from
                    // the record, the same way the brand branch below takes it from the brand
                    // wrapper.
                    desc.IdUtilisateurSuiviPar = enrData.IdUtilisateurSuiviPar;
                    desc.IdFormatFichier = enrData.Enregistrement.IdFormatFichier;
                    desc.EmpecherAccessibilite = enrData.Enregistrement.EmpecherAccessibilite;
                    desc.RaisonInaccessibilité = enrData.Enregistrement.RaisonInaccessibilité;
                }
                else
                {
                    // EAN
                    desc.EANs = "";
                    //    Disponibilite                
                    desc.IdDisponibilite = null;
                    // DateParution
                    desc.DatesParution = "";
                    // ArgumentaireCatalogueRedactionnel                
                    desc.HasArgumentaire = false;
                    // TableDesMatieres                
                    desc.HasTableDesMatieres = false;
                    //   EnregistrementDescriptionPrincipale                
                    desc.Titre = "";
                    // Text fields get empty strings rather than null, so these items group under
                    // "" in the date and distributor facets and are matched by an empty filter
                    // value.
                    desc.Auteurs = "";
                    desc.Prix = "";
                    desc.Distributeurs = "";
                    // Without a record, the brand label and the user who follows the item come
                    // from the brand lookup built from these same rows' brand ids.
                    if (desc.IdMarque != null)
                    {
                        desc.Marques = descMarListEnr[desc.IdMarque.Value].Marque.Libelle;
                        desc.IdUtilisateurSuiviPar = descMarListEnr[desc.IdMarque.Value].IdUtilisateurSuiviPar;
                    }
                    else
                    {
                        desc.Marques = "";
                        desc.IdUtilisateurSuiviPar = null;
                    }
                    // No record means no file format and no inaccessibility reason, so these items
                    // fall into the None accessibility facet.
                    desc.IdFormatFichier = null;
                    desc.EmpecherAccessibilite = false;
                    desc.RaisonInaccessibilité = RaisonInaccessibilité.None;
                }
            }

            // ventilation des éléments en mémoire :
            var filteredResultList = (IEnumerable<FluxAutoEnregistrementListData>)resultList;

            // Case ventilation Id lot
            if (query.VentilationIdLot != null)
            {
                // A lot filter of 0 means "no lot" and keeps items whose IdLot is null. This
                // matches the lot facet below, which reports the null-lot group under id 0.
                if (query.VentilationIdLot == 0)
                    filteredResultList = filteredResultList.Where(l => l.IdLot == null);
                else
                    filteredResultList = filteredResultList.Where(l => l.IdLot == query.VentilationIdLot);
            }
            // Case ventilation Id disponibilité
            if (query.VentilationIdDisponibilite != null)
            {
                // The availability and file-format values are lifted to int? to compare with the
                // nullable int in the query. Records with a null value never match a filter value.
                filteredResultList = filteredResultList.Where(l => l.IdDisponibilite == query.VentilationIdDisponibilite);
            }
            // Case ventilation date parutiondisp
            if (query.VentilationDateParution != null)
            {
                // Exact string comparison on the date text, so a filter of "" selects items that
                // have no record description.
                filteredResultList = filteredResultList.Where(l => l.DatesParution == query.VentilationDateParution);
            }
            // Case ventilation Id marque
            if (query.VentilationIdMarque != null)
            {
                // As with availability, items with a null brand never match a non-null brand
                // filter.
                filteredResultList = filteredResultList.Where(l => l.IdMarque == query.VentilationIdMarque);
            }
            // Case ventilation Id flux
            if (query.VentilationIdFlux != null)
            {
                filteredResultList = filteredResultList.Where(l => l.IdFlux == query.VentilationIdFlux);
            }
            // Case ventilation Id format fichier
            if (query.VentilationIdFormatFichier != null)
            {
                filteredResultList = filteredResultList.Where(l => l.IdFormatFichier == query.VentilationIdFormatFichier);
            }
            // Case ventilation distributeur
            if (query.VentilationDistributeur != null)
            {
                // Distributors are compared as one whole string, so an item listing several
                // distributors only matches that exact combined text.
                filteredResultList = filteredResultList.Where(l => l.Distributeurs == query.VentilationDistributeur);
            }
            // Case ventilation RaisonInaccessibilité
            if (query.VentilationRaisonInaccessibilité != null && query.VentilationRaisonInaccessibilité.Count != 0)
            {
                // If None is among the selected reasons, only fully accessible items are kept and
                // any other selected reasons are ignored.
                if (query.VentilationRaisonInaccessibilité.Any(ri => ri == RaisonInaccessibilité.None))
                {
                    filteredResultList = filteredResultList.Where(lild => lild.RaisonInaccessibilité == RaisonInaccessibilité.None);
                }
                else
                {
                    //Bitwise OR de toutes les raisons d'inaccessibilité
                    var combined = query.VentilationRaisonInaccessibilité.Aggregate((x, y) => x | y);
                    // Every selected flag must be present. If A and B are selected, combined is
                    // A|B: an item with A|B|C passes, but an item with only A fails.
                    filteredResultList = filteredResultList.Where(lild => (lild.RaisonInaccessibilité & combined) == combined);
                }

            }


            // Materializing once runs the chained Where filters a single time, and the facet
            // counts, total and sort below all see the same filtered set.
            resultList = filteredResultList.ToList();

            // Total count
            int totalCount = resultList.Count();

            // The total is the filtered count before paging, so it can exceed the number of items
            // returned.
            var ventilator = new FluxAutoEnregistrementVentilator(totalCount);

            // Items without a lot are counted under id 0. Each facet list is ordered by count,
            // highest first.
            ventilator.IdLot = resultList.GroupBy(item => item.IdLot).Select(grp => new { grp, countedId = CountedId.New(grp.Key ?? 0, grp.Count()) }).OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList();
            // Items with no availability are left out, so these counts can add up to less than the
            // total.
            ventilator.IdDisponibilite = resultList.Where(item => item.IdDisponibilite != null).GroupBy(item => item.IdDisponibilite).Select(grp => new { grp, countedId = CountedId.New(grp.Key.Value, grp.Count()) }).OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList();
            // Brand entries carry only the id with an empty label. Items without a brand are left
            // out.
            ventilator.IdMarque = resultList.Where(item => item.IdMarque != null).GroupBy(item => item.IdMarque).Select(grp => new { grp, countedId = CountedId.New(new IdLibelle<int>(grp.Key.Value, ""), grp.Count()) }).OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList();
            // Items without a record description form a single "" group here and in the
            // distributor facet.
            ventilator.DateParution = resultList.GroupBy(item => item.DatesParution).Select(grp => new { grp, countedId = CountedId.New(grp.Key, grp.Count()) }).OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList();
            ventilator.Distributeur = resultList.GroupBy(item => item.Distributeurs).Select(grp => new { grp, countedId = CountedId.New(grp.Key, grp.Count()) }).OrderByDescending(a => a.countedId.Count).Select(a => a.countedId).ToList();
            // Each enum value gets a count: None counts items with no reason at all, and every
            // other value counts items that contain its bits. Items {A}, {A|B} and {None} give
            // A:2, B:1, None:1, and values with zero items are dropped.
            ventilator.RaisonInaccessibilité = SynoVex.Utility.EnumUtils.GetValues<RaisonInaccessibilité>().Select(ri => new { ri, cnt = ri == RaisonInaccessibilité.None ? resultList.Count(lild => lild.RaisonInaccessibilité == RaisonInaccessibilité.None) : resultList.Count(lild => (lild.RaisonInaccessibilité & ri) == ri) }).OrderByDescending(a => a.cnt).Where(a => a.cnt != 0).Select(a => CountedId.New(a.ri, a.cnt)).ToList();



            // Tri du résultat
            var sortItem = sort[0];
            // Only the first sort parameter is used, so the sort array must hold at least one
            // element. The key and comparer are chosen by its field.
            var predicate = GetKeySelector(sortItem.Sort);
            var comparer = GetComparer(sortItem.Sort);
            // The sorted sequence is paged by skipping from items and taking count. From echoes
            // the requested offset, while TotalCount stays the filtered count.
            var sortedResultList = sortItem.Descending ? resultList.OrderByDescending(predicate, comparer) : resultList.OrderBy(predicate, comparer);

            // Return the result
            return new VentilatedResultList<FluxAutoEnregistrementListData, FluxAutoEnregistrementVentilator>
            {
                ResultList = new ResultList<FluxAutoEnregistrementListData>(sortedResultList.Skip(from).Take(count).ToList())
                {
                    From = from,
                    TotalCount = totalCount
                },
                Ventilator = ventilator
            };
        }

        #endregion
    }
}
