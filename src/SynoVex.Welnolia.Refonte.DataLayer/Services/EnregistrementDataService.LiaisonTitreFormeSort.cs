/*
 * Builds, for each given record id, a list of normalised sort strings from its linked title forms.
 * One database query loads the links with the fields each category needs. The distinct
 * collectivité and person ids in those rows are resolved to sort forms in two batch calls. Each
 * link is then formatted by its category through TitreFormeUtils into a shared StringBuilder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.TitreForme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using static SynoVex.Utility.CollectionUtils;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services {
    public partial class EnregistrementDataService : EnregistrementTableData {


        /// <summary>
        /// Returns a dictionary keyed by record id, and ids with no linked title forms get no key,
        /// since keys come only from rows found. skipCache is passed unchanged to both sort-form
        /// lookups.
        /// </summary>
        public static IDictionary<int, IList<string>> GetLiaisonTitreFormeSortList(
            IEnumerable<int> idsEnregistrement, RefonteDataContext rdc,
            bool skipCache = false) {
            // Ordering by RangTitreForme fixes the order of strings in each output list, because
            // ToLookup keeps source order inside each group.
            var queryLTF = from eltf in rdc.Enregistrement_LiaisonTitreForme
                           where idsEnregistrement.Contains(eltf.IdEnregistrement)
                           orderby eltf.RangTitreForme
                           select new {
                               eltf.IdEnregistrement,
                               eltf.DateDebut,
                               eltf.DateFin,
                               eltf.IdTitreForme,
                               Categorie = (SynoVex.Welnolia.Refonte.Constants.TitreForme.Categorie)eltf.TitreForme_TitreForme.IdCategorie,
                               eltf.TitreForme_TitreForme.IdCollectiviteAccueil,
                               eltf.TitreForme_TitreForme.Ville,
                               eltf.TitreForme_TitreForme.Date,
                               eltf.TitreForme_TitreForme.IdPersonne
                           };
            // ToLookup runs the query once, so the later SelectMany calls and the loop reuse these
            // rows without querying again.
            var lilookup = queryLTF.ToLookup(item => item.IdEnregistrement);
            // Each collectivité's sort-form pieces are joined by single spaces, so pieces A and B
            // become "A B". Distinct avoids asking twice for an id shared by several links.
            var collectivitesSortList = CollectiviteDataService.GetSortFormes(
                lilookup.SelectMany(item => item.Where(it => it.IdCollectiviteAccueil.HasValue)
                                                .Select(it => it.IdCollectiviteAccueil.Value)).Distinct(),
                rdc, skipCache, true).ToDictionary(kv => kv.Key, kv => string.Join(" ", kv.Value));
            var personnesSortList = PersonneDataService.GetSortFormes(
                lilookup.SelectMany(item => item.Where(it => it.IdPersonne.HasValue)
                                                .Select(it => it.IdPersonne.Value)).Distinct(),
                rdc, skipCache, false).ToDictionary(kv => kv.Key, kv => string.Join(" ", kv.Value));
            var dic = new Dictionary<int, IList<string>>();
            foreach (var g in lilookup) {
                List<string> list = new List<string>();
                // One builder serves every link in the group, so it is emptied before each link is
                // formatted.
                StringBuilder sb = new StringBuilder();
                foreach (var item in g) {
                    sb.Length = 0;
                    switch (item.Categorie) {
                        case SynoVex.Welnolia.Refonte.Constants.TitreForme.Categorie.Exposition:
                            SynoVex.Welnolia.Refonte.Shared.TitreFormeUtils.ConstructExpositionFormeNormée(
                                sb, item.Ville, collectivitesSortList.ItemOrDefault(item.IdCollectiviteAccueil),
                                item.DateDebut, item.DateFin);
                            break;
                        case SynoVex.Welnolia.Refonte.Constants.TitreForme.Categorie.Traite:
                            SynoVex.Welnolia.Refonte.Shared.TitreFormeUtils.ConstructTraitéFormeNormée(
                                sb, item.Date, item.Ville);
                            break;
                        case SynoVex.Welnolia.Refonte.Constants.TitreForme.Categorie.Melanges:
                            SynoVex.Welnolia.Refonte.Shared.TitreFormeUtils.ConstructMélangesFormeNormée(
                                sb, personnesSortList.ItemOrDefault(item.IdPersonne));
                            break;
                        // Links of any other category produce no string: continue skips the Add
                        // below, so a list can be shorter than its group, or empty.
                        default:
                            continue;
                    }
                    list.Add(sb.ToString());
                }
                // Lookup keys are unique, so Add never meets a duplicate record id here.
                dic.Add(g.Key, list);
            }
            return dic;
        }
    }
}
