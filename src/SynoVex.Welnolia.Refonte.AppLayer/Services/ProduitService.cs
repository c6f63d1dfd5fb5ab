/*
 * Stores products, each a saved record search with its result type, item limit, sort and schedule,
 * and runs them into stored results. Add and Update write a product's settings through Apply and
 * can run it at once through Execute. Execute searches the records, keeps those changed since the
 * product's NextMinDateRange, reduces them with Selected, stores the ids as a result and advances
 * NextMinDateRange to the run time. Load and GetResultsForRelecture read a stored result's ids
 * back through ResultIds and fetch record data for them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Combined.Produit;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>
    /// Products: saved record searches (Produit.Produit, the query stored serialized) and their results
    /// (Produit.Resultat, the record ids stored serialized).
    /// </summary>
    public class ProduitService : ServiceBase, IProduitService
    {
        public IList<ProduitListData> GetList(ProduitSort[] sort)
        {
            // Only the first sort entry's direction is used; products are always sorted by name.
            bool descending = sort != null && sort.Length > 0 && sort[0].Descending;
            return Run(rdc =>
            {
                var query = descending ? rdc.Produit_Produit.OrderByDescending(p => p.Nom) : rdc.Produit_Produit.OrderBy(p => p.Nom);
                // The cast to nullable makes Max yield null for a product with no result instead
                // of failing. AsEnumerable moves the rest to memory, where ToSettings deserialises
                // the query.
                return (IList<ProduitListData>)query.Select(p => new { p, Last = p.Produit_Resultat.Max(r => (DateTime?)r.DateCreation) }).AsEnumerable()
                    .Select(x => new ProduitListData(x.p.Id, x.p.Nom) { Creation = QuandQui.ServerCreate(x.p.QuandCreation, x.p.QuiCreation), Settings = ToSettings(x.p), LastExecution = x.Last })
                    .ToList();
            });
        }

        public Produit GetProduit(int idProduit)
        {
            return Run(rdc =>
            {
                // Single throws when no product has this id.
                var p = rdc.Produit_Produit.Single(x => x.Id == idProduit);
                var resultats = p.Produit_Resultat.OrderByDescending(r => r.DateCreation).Select(r => new ProduitResultat
                {
                    IdResultat = r.Id, DateCreation = r.DateCreation, TotalCount = r.TotalCount, TotalCountInRange = r.TotalCountInRange,
                    SelectedCount = r.SelectedCount, MinDateRange = r.MinDateRange, MaxDateRange = r.MaxDateRange, IdTypeResultat = r.IdTypeResultat
                }).ToList();
                return new Produit
                {
                    IdProduit = p.Id, Creation = QuandQui.ServerCreate(p.QuandCreation, p.QuiCreation), Settings = ToSettings(p),
                    Resultats = resultats, HasStatistics = resultats.Count > 0
                };
            });
        }

        /// <summary>Adds a product, run at once when asked (executeImmediately).</summary>
        public void Add(ProduitSettings settings, bool executeImmediately)
        {
            // The current user's id is read here and recorded as the product's creator.
            int idUtilisateur = CustomPrincipal.Current.Id;
            Run(rdc =>
            {
                var p = new Produit_Produit { QuandCreation = DateTime.Now, QuiCreation = idUtilisateur };
                Apply(p, settings);
                rdc.Produit_Produit.InsertOnSubmit(p);
                // Submitting before Execute gives the new product its Id, which Execute writes
                // into the result row.
                rdc.SubmitChanges("Produit.Add");
                if (executeImmediately)
                    Execute(p, rdc);
            });
        }

        /// <summary>Updates a product; run at once when asked, it returns the run's date (the product's last execution), else null.</summary>
        public DateTime? Update(int idProduit, ProduitSettings settings, bool executeImmediately)
        {
            return Run(rdc =>
            {
                var p = rdc.Produit_Produit.Single(x => x.Id == idProduit);
                Apply(p, settings);
                rdc.SubmitChanges("Produit.Update");
                // Null is also returned when the product is run but has no stored query, as
                // Execute then does nothing.
                return executeImmediately ? Execute(p, rdc) : null;
            });
        }

        /// <summary>
        /// Runs a product: its query's records in its sort order; those created or updated since its NextMinDateRange are
        /// in range; all of them are kept (static result) or MaxItems drawn at random (random result). The result is stored
        /// and the next run starts where this one ends. Null when the product has no query.
        /// </summary>
        private static DateTime? Execute(Produit_Produit p, RefonteDataContext rdc)
        {
            // Without a query no result is stored and NextMinDateRange is left unchanged.
            var query = p.Requete == null ? null : SerializationHelper.ConvertFromBinary<EnregistrementQuery>(p.Requete);
            if (query == null)
                return null;
            var now = DateTime.Now;
            var ids = DataServices.EnregistrementDataService.SearchIds(query, new[] { SortParam.New((EnregistrementOrderBy)p.SortField, p.SortDescending) }, rdc);
            var from = p.NextMinDateRange;
            // Ids are checked in chunks of ChunkSize, which keeps each IN list bounded. A record
            // is in range when its last update, or its creation when never updated, lies between
            // from and now, both bounds included.
            var inRange = new HashSet<int>(ids.AsChunks(EnregistrementSearch.ChunkSize).Select(c => c.ToList()).SelectMany(c => rdc.Enregistrement_Fiche
                .Where(f => c.Contains(f.IdEnregistrement) && (f.QuandMiseAJour ?? f.QuandCreation) >= from && (f.QuandMiseAJour ?? f.QuandCreation) <= now)
                .Select(f => f.IdEnregistrement).ToList()));
            // Filtering ids rather than the set keeps the search's sort order.
            var selected = Selected(ids.Where(inRange.Contains).ToList(), p.IdTypeResultat, p.MaxItems, new Random());
            // TotalCount counts every record the query found, TotalCountInRange those in the date
            // range and SelectedCount those kept; the stored range bounds are truncated to the
            // day.
            rdc.Produit_Resultat.InsertOnSubmit(new Produit_Resultat
            {
                IdProduit = p.Id, DateCreation = now, IdTypeResultat = p.IdTypeResultat, TotalCount = ids.Count, TotalCountInRange = inRange.Count,
                SelectedCount = selected.Length, MinDateRange = from.Date, MaxDateRange = now.Date, Resultat = SerializationHelper.ConvertToBinary(selected)
            });
            // The next run starts where this one ended; the new bound and the result are written
            // by the same submit.
            p.NextMinDateRange = now;
            rdc.SubmitChanges("Produit.Execute");
            return now;
        }

        /// <summary>The records a run keeps, in their order: all of them, or for a random result MaxItems of them drawn at random.</summary>
        public static int[] Selected(IList<int> inRange, byte idTypeResultat, int maxItems, Random random)
        {
            // Every record is kept when the result type is not random or when there are no more
            // than maxItems records.
            if (idTypeResultat != Constants.Produit.TypeResultat.IdAleatoire || inRange.Count <= maxItems)
                return inRange.ToArray();
            // Random keys shuffle the list before maxItems ids are taken; a negative maxItems is
            // raised to 0, which yields an empty result.
            var drawn = new HashSet<int>(inRange.OrderBy(id => random.Next()).Take(Math.Max(maxItems, 0)));
            // The drawn ids are returned in their original order: with [5, 8, 2, 9], maxItems 2
            // and {9, 5} drawn, the result is [5, 9].
            return inRange.Where(drawn.Contains).ToArray();
        }

        public void Delete(int idProduit)
        {
            Run(rdc =>
            {
                var p = rdc.Produit_Produit.Single(x => x.Id == idProduit);
                // The product's results are deleted with it, in the same submit.
                rdc.Produit_Resultat.DeleteAllOnSubmit(p.Produit_Resultat);
                rdc.Produit_Produit.DeleteOnSubmit(p);
                rdc.SubmitChanges("Produit.Delete");
            });
        }

        public ResultList<EnregistrementListData> Load(int idResultatProduit, int from, int count)
        {
            return Run(rdc =>
            {
                var ids = ResultIds(idResultatProduit, rdc);
                var page = ids.Skip(from).Take(count).ToList();
                var data = DataServices.EnregistrementDataService.GetEnregistrementListData(page, rdc, false);
                var result = new ResultList<EnregistrementListData> { TotalCount = ids.Length, From = from };
                // Ids with no record data are skipped, so a page can hold fewer than count rows
                // while TotalCount still counts every stored id.
                foreach (var id in page.Where(data.ContainsKey))
                    result.Rows.Add(data[id]);
                return result;
            });
        }

        public IList<EnregistrementISBDData> GetResultsForRelecture(int idResultatProduit)
        {
            return Run(rdc => DataServices.EnregistrementDataService.GetISBDData(ResultIds(idResultatProduit, rdc), rdc, false));
        }

        private static int[] ResultIds(int idResultatProduit, RefonteDataContext rdc)
        {
            var resultat = rdc.Produit_Resultat.Single(r => r.Id == idResultatProduit).Resultat;
            // Single throws for an unknown result id; a result with no stored ids gives an empty
            // array.
            return resultat == null ? new int[0] : SerializationHelper.ConvertFromBinary<int[]>(resultat);
        }

        private static ProduitSettings ToSettings(Produit_Produit p)
        {
            return new ProduitSettings
            {
                Nom = p.Nom, Actif = p.Actif, IdTypeResultat = p.IdTypeResultat, MaxItems = p.MaxItems, NextMinDateRange = p.NextMinDateRange,
                Query = p.Requete == null ? null : SerializationHelper.ConvertFromBinary<EnregistrementQuery>(p.Requete),
                SortField = SortParam.New((EnregistrementOrderBy)p.SortField, p.SortDescending),
                Schedule = p.Schedule?.ToArray()
            };
        }

        private static void Apply(Produit_Produit p, ProduitSettings settings)
        {
            p.Nom = settings.Nom;
            p.Actif = settings.Actif;
            p.IdTypeResultat = settings.IdTypeResultat;
            p.MaxItems = settings.MaxItems;
            p.NextMinDateRange = settings.NextMinDateRange;
            p.Requete = SerializationHelper.ConvertToBinary(settings.Query);
            // Without a sort field the product stores 0 and ascending order.
            p.SortField = settings.SortField == null ? 0 : (int)settings.SortField.Sort;
            p.SortDescending = settings.SortField != null && settings.SortField.Descending;
            // The schedule is assigned as given, whereas ToSettings hands out a copy.
            p.Schedule = settings.Schedule;
        }
    }
}
