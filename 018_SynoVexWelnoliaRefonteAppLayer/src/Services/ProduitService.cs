using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Combined.Produit;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Data;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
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
            bool descending = sort != null && sort.Length > 0 && sort[0].Descending;
            return Run(rdc =>
            {
                var query = descending ? rdc.Produit_Produit.OrderByDescending(p => p.Nom) : rdc.Produit_Produit.OrderBy(p => p.Nom);
                return (IList<ProduitListData>)query.Select(p => new { p, Last = p.Produit_Resultat.Max(r => (DateTime?)r.DateCreation) }).AsEnumerable()
                    .Select(x => new ProduitListData(x.p.Id, x.p.Nom) { Creation = QuandQui.ServerCreate(x.p.QuandCreation, x.p.QuiCreation), Settings = ToSettings(x.p), LastExecution = x.Last })
                    .ToList();
            });
        }

        public Produit GetProduit(int idProduit)
        {
            return Run(rdc =>
            {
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

        /// <summary>
        /// Adds a product. A run (executeImmediately) needs the record search on an EnregistrementQuery, which the
        /// data layer doesn't have: the product is saved and left to its schedule.
        /// </summary>
        public void Add(ProduitSettings settings, bool executeImmediately)
        {
            int idUtilisateur = CustomPrincipal.Current.Id;
            Run(rdc =>
            {
                var p = new Produit_Produit { QuandCreation = DateTime.Now, QuiCreation = idUtilisateur };
                Apply(p, settings);
                rdc.Produit_Produit.InsertOnSubmit(p);
                rdc.SubmitChanges("Produit.Add");
            });
        }

        /// <summary>Updates a product; no run is made here (see Add), so null.</summary>
        public DateTime? Update(int idProduit, ProduitSettings settings, bool executeImmediately)
        {
            Run(rdc =>
            {
                Apply(rdc.Produit_Produit.Single(p => p.Id == idProduit), settings);
                rdc.SubmitChanges("Produit.Update");
            });
            return null;
        }

        public void Delete(int idProduit)
        {
            Run(rdc =>
            {
                var p = rdc.Produit_Produit.Single(x => x.Id == idProduit);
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
            p.SortField = settings.SortField == null ? 0 : (int)settings.SortField.Sort;
            p.SortDescending = settings.SortField != null && settings.SortField.Descending;
            p.Schedule = settings.Schedule;
        }
    }
}
