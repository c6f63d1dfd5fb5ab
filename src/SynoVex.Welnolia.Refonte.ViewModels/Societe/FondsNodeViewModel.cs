/*
 * Tree node that holds one fonds model. On first expansion, it loads in a single service call the
 * list data for every child registration that does not have it yet.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.Models.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels.Tree;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
   public class FondsNodeViewModel : TreeViewItemViewModel
   {
      #region Properties

      public object FondsModel { get; internal set; }

      #endregion Properties

      #region Overrides

      protected override void OnFirstExpansion()
      {
         // Every child must be a FondsNodeViewModel or the cast throws. Children that are not
         // registrations, and those already loaded, are skipped.
         var filteredList = Children.Select(tvivm => ((FondsNodeViewModel)tvivm).FondsModel as FondsEnregistrementModel).Where(fem => (fem != null) && (fem.FondsListData == null)).ToList();
         if (filteredList.Count == 0)
         {
            return;
         }
         // Keyed by registration id so that results map back to their models; duplicate ids among
         // the children would make ToDictionary throw.
         var dico = filteredList.ToDictionary(fem => fem.FondsEnregistrementData.IdEnregistrement);
         IList<FondsListData> foundList;
         using (var proxy = ServiceFactory.CreateService<IEnregistrementService>())
         {
            var idList = dico.Keys.ToList();
            foundList = proxy.Proxy.GetFondsListData(idList);
         }
         foreach (var foundData in foundList)
         {
            var id = foundData.EntiteReferenceLibelle.EntiteReference.Id;
            dico[id].FondsListData = foundData;
         }
      }

      #endregion Overrides
   }
}
