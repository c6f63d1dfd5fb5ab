/*
 * Builds the normalized labels of the title-forms linked to a set of records. All links are loaded
 * in one query and grouped by record. The referenced collectivities and persons are then fetched
 * in two batched calls. Each link's label is assembled from these according to its category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
  public partial class EnregistrementDataService : EnregistrementTableData
  {
    /// <summary>
    /// Records with no link get no key in the result. Each list keeps the link rank order because
    /// the sort runs before grouping.
    /// </summary>
    static IDictionary<int, IList<Tuple<bool, IdLibelle<int>>>> GetLiaisonTitreFormeListFiche(IEnumerable<int> idsEnregistrement,RefonteDataContext rdc)
    {
      // Lien explicite vers les titres-formes
      var qTitres = (from eltf in rdc.Enregistrement_LiaisonTitreForme
                    where idsEnregistrement.Contains(eltf.IdEnregistrement)
                    orderby eltf.RangTitreForme
                    select new
                    {
                      eltf.IdEnregistrement,
                      eltf.CatalogueExposition,
                      eltf.DateDebut,
                      eltf.DateFin,
                      eltf.IdTitreForme,
                      Categorie = (Constants.TitreForme.Categorie) eltf.TitreForme_TitreForme.IdCategorie,
                      eltf.TitreForme_TitreForme.IdCollectiviteAccueil,
                      eltf.TitreForme_TitreForme.Ville,
                      eltf.TitreForme_TitreForme.Date,
                      eltf.TitreForme_TitreForme.IdPersonne
                    }).ToLookup(t => t.IdEnregistrement);
      // Récupération des autorités référencées
      var collectiviteFormesAutoriteDictionary = CollectiviteDataService.GetFormesAutorite((from grp in qTitres
                         from idg in grp
                         where idg.IdCollectiviteAccueil != null
                         select idg.IdCollectiviteAccueil.Value).Distinct(), true, rdc, false, true);
      // Same batching as for collectivities: one call for all distinct person ids, skipping links
      // without a person.
      var personneFormesAutoriteDictionary = PersonneDataService.GetFormesAutorite((from grp in qTitres
                                                                       from idg in grp
                                                                       where idg.IdPersonne != null
                                                                       select idg.IdPersonne.Value).Distinct(), rdc, true, false, true);
      var dic = new Dictionary<int, IList<Tuple<bool, IdLibelle<int>>>>();
      foreach (var g in qTitres)
      {
        var l = new List<Tuple<bool, IdLibelle<int>>>();
        // One builder is shared by all titles of a record, so it must be emptied before each
        // title.
        var sb = new System.Text.StringBuilder();
        foreach (var titre in g)
        {
          sb.Length = 0;
          switch (titre.Categorie)
          {
            case Constants.TitreForme.Categorie.Exposition:
              TitreFormeUtils.ConstructExpositionFormeNormée(sb, titre.Ville, collectiviteFormesAutoriteDictionary.ItemOrDefault(titre.IdCollectiviteAccueil), titre.DateDebut,titre.DateFin);
              break;
            case Constants.TitreForme.Categorie.Traite:
              TitreFormeUtils.ConstructTraitéFormeNormée(sb, titre.Date, titre.Ville);
              break;
            case Constants.TitreForme.Categorie.Melanges:
              TitreFormeUtils.ConstructMélangesFormeNormée(sb, personneFormesAutoriteDictionary.ItemOrDefault(titre.IdPersonne));
              break;
            // Other categories add nothing, so a record whose links are all of such categories
            // still gets a key with an empty list.
            default: continue;
          }
          // A missing catalogue flag counts as true.
          l.Add(Tuple.Create(titre.CatalogueExposition ?? true, IdLibelle.New(titre.IdTitreForme, sb.ToString())));
        }
        // Lookup keys are distinct, so Add cannot hit a duplicate key here.
        dic.Add(g.Key, l);
      }
      return dic;
    }
  }
}
