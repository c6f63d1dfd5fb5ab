/*
 * Builds a picker over companies: the base class gets a line factory, a search preset for this
 * picker and a company list, and this class reloads one picked reference's list data from the
 * company service.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.ViewModels.Commercialisation
{
    public class C15nPickerViewModel : EntityPickerViewModel<SynoVex.Welnolia.Refonte.Search.Societe.SocieteQuery, SocieteListViewModel.SocieteLineViewModel, SocieteListData, SynoVex.Welnolia.Refonte.Search.Societe.SocieteOrderBy>
    {
        public C15nPickerViewModel(ICollection<EntiteReference> selection, bool isSingleSelect)
            : base(SocieteListViewModel.SocieteLineViewModel.Create, new C15nSimpleSearchViewModel(), new SocieteListViewModel(isSingleSelect, false), selection)
        {
            // Remise en forme des colonnes
            List.ColumnDefinitions.FrozenColumnCount = 0;
            // Only the label column is shown for the already selected items, while the main list
            // above loses its frozen columns.
            this.Selected.ColumnDefinitions.Add(SocieteColumn.Libelle);
        }

        protected override SocieteListData GetListData(EntiteReference entiteReference)
        {
            // A fresh service is created and disposed for each reference looked up, so each call
            // makes exactly one GetListData request.
            using (var service = ClientLayer.Services.ServiceFactory.CreateService<ISocieteService>())
            {
                return service.Proxy.GetListData(entiteReference);
            }
        }
    }
}
