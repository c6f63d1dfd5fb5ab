/*
 * Builds a user's brand portfolio: the brands followed by the chosen users, each with per-month
 * counts of records to appear, appeared and with an image, over a 12-month window. The private
 * Search filters, sorts and optionally narrows the brands by diffuser and distributor facets, then
 * loads details and release dates only for the requested page. The public Search keeps only the
 * page. SearchAndVentilate also turns the full list of brands found into facet counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Portefeuille;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Portefeuille;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>The portfolio: the brands a user follows, with their records to appear / appeared / with a cover, by month.</summary>
    public class PortefeuilleService : ServiceBase, IPortefeuilleService
    {
        /// <summary>The months counted: the 6 before the current one, it, and the 5 after.</summary>
        public static YearMonth[] BinDates(DateTime now)
        {
            // Offsets run from -6 to 5, giving 12 consecutive months with the current month
            // seventh; Search derives its date window from the first bin and the bin count.
            return Enumerable.Range(-6, 12).Select(i => now.AddMonths(i)).Select(d => new YearMonth { Year = d.Year, Month = d.Month }).ToArray();
        }

        public PortefeuilleResultList Search(PortefeuilleQuery query, SortParam<SocieteOrderBy>[] sort, int from, int count)
        {
            // The full row list returned by the private Search is dropped here; only the page is
            // kept.
            return Run(rdc => Search(query, sort, from, count, rdc).Item1);
        }

        public Tuple<PortefeuilleResultList, SocieteVentilator> SearchAndVentilate(PortefeuilleQuery query, SortParam<SocieteOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy)
        {
            return Run(rdc =>
            {
                var search = Search(query, sort, from, count, rdc);
                var result = search.Item1;
                // Commercialisation is set on every brand found, not just the page, so the
                // diffuser and distributor counts below cover the whole result.
                SocieteService.SetCommercialisation(search.Item2, rdc);
                // Only brands are listed, so the entity-type facet has a single bucket holding the
                // total, and the legal-category, state, status and followed-by facets are left
                // empty.
                var ventilator = new SocieteVentilator(result.List.TotalCount)
                {
                    IdTypeEntite = new List<CountedId<byte>> { CountedId.New(TypeEntite.IdMarque, result.List.TotalCount) },
                    IdCategorieJuridique = new List<CountedId<byte>>(),
                    IdEtat = new List<CountedId<byte>>(),
                    IdStatut = new List<CountedId<byte>>(),
                    IdSuiviPar = new List<CountedId<EntiteReference>>(),
                    IdDiffuseur = SocieteService.Ventilate(search.Item2, r => r.Diffuseurs, orderBy),
                    IdDistributeur = SocieteService.Ventilate(search.Item2, r => r.Distributeurs, orderBy),
                };
                return Tuple.Create(result, ventilator);
            });
        }

        /// <summary>The page of the brands found, and all the brands found (narrowed to the diffusers and distributors chosen in the facets).</summary>
        private static Tuple<PortefeuilleResultList, List<SocieteService.Row>> Search(PortefeuilleQuery query, SortParam<SocieteOrderBy>[] sort, int from, int count, RefonteDataContext rdc)
        {
            // Materialised so that Contains can be translated into an IN list by the query
            // provider.
            var suiviPar = query.IdUtilisateurSuiviPar.ToList();
            var marques = rdc.Societe_Marque.Where(m => suiviPar.Contains(m.IdUtilisateurSuiviPar));
            if (!string.IsNullOrWhiteSpace(query.Rapide))
                marques = marques.Where(m => m.FormeLongueVelralor.Contains(query.Rapide.Trim()));
            // Only the first sort entry's direction is read; the brand's long name is always the
            // sort key.
            bool descending = sort != null && sort.Length > 0 && sort[0].Descending;
            marques = descending ? marques.OrderByDescending(m => m.FormeLongueVelralor) : marques.OrderBy(m => m.FormeLongueVelralor);

            // Every matching brand is loaded here, not just a page, because the facet narrowing
            // and the ventilation need the complete set.
            var rows = marques.Select(m => new SocieteService.Row { IdTypeEntite = TypeEntite.IdMarque, Id = m.Id, IdCommercialisable = m.IdCommercialisable, IdCommercialisableHerite = m.Societe_ActeurJuridique.IdCommercialisable }).ToList();
            // Commercialisation is loaded only when a diffuser or distributor facet is chosen,
            // since only then is the list narrowed.
            if (query.VentilationIdDiffuseur.Count > 0 || query.VentilationIdDistributeur.Count > 0)
            {
                SocieteService.SetCommercialisation(rows, rdc);
                rows = SocieteService.Ventiles(rows, query.VentilationIdDiffuseur, query.VentilationIdDistributeur);
            }

            var result = new PortefeuilleResultList { BinDates = BinDates(DateTime.Now) };
            result.List.TotalCount = rows.Count;
            result.List.From = from;
            // TotalCount is taken after facet narrowing, so paging applies to the narrowed list.
            var ids = rows.Skip(from).Take(count).Select(r => r.Id).ToList();
            // An IN query does not keep the order of ids, so rows are put back in page order in
            // memory using each id's position.
            var page = rdc.Societe_Marque.Where(m => ids.Contains(m.Id)).Select(m => new { m.Id, m.FormeLongueVelralor, m.IdUtilisateurSuiviPar, m.IdEtat, m.IdStatut }).AsEnumerable().OrderBy(m => ids.IndexOf(m.Id)).ToList();
            var min = new DateTime(result.BinDates[0].Year, result.BinDates[0].Month, 1);
            // The upper bound is exclusive: with 12 bins, max is the first day of the month after
            // the last bin.
            var max = min.AddMonths(result.BinDates.Length);
            // A record can give several rows, one per EAN and market with a release date in the
            // window; Image is true when that EAN has any image.
            var parutions = (from lm in rdc.Enregistrement_LiaisonMarque
                             where ids.Contains(lm.IdMarque)
                             from ean in lm.Enregistrement_Fiche.Enregistrement_EAN
                             from marche in ean.Enregistrement_Marche
                             where marche.DateParution >= min && marche.DateParution < max
                             select new { lm.IdMarque, lm.IdEnregistrement, Date = marche.DateParution.Value, Image = ean.Enregistrement_Image.Any() })
                .ToList();
            var now = DateTime.Now;
            foreach (var m in page)
            {
                // Rows are grouped by record and only the earliest release is kept, so each record
                // counts once per brand, in the month of its first release in the window.
                var own = parutions.Where(p => p.IdMarque == m.Id).GroupBy(p => p.IdEnregistrement).Select(g => g.OrderBy(p => p.Date).First()).ToList();
                var data = new PortefeuilleListData(new SocieteListData(TypeEntite.IdMarque, m.Id) { Libelle = m.FormeLongueVelralor, IdUtilisateurSuiviPar = m.IdUtilisateurSuiviPar })
                {
                    Count = result.BinDates.Select(bin =>
                    {
                        var inBin = own.Where(p => p.Date.Year == bin.Year && p.Date.Month == bin.Month).ToList();
                        // A release dated exactly now counts as appeared; AvecImage is counted
                        // regardless of whether the record has appeared yet.
                        return new PortefeuilleCounters { AParaitre = inBin.Count(p => p.Date > now), Paru = inBin.Count(p => p.Date <= now), AvecImage = inBin.Count(p => p.Image) };
                    }).ToArray()
                };
                result.List.Rows.Add(data);
            }
            return Tuple.Create(result, rows);
        }
    }
}
