/*
 * Sets up the generic entity picker with the Societe query, line and list types, but with a
 * MarqueQueryViewModel and the IdMarque entity type, so marques are searched for and listed as
 * Societe lines. Row details are fetched for each EntiteReference from ISocieteService.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Utility.ViewModels.GridColumns;

namespace SynoVex.Welnolia.Refonte.ViewModels.Marque
{
    /// <summary>
    /// Entity picker view model dedicated to marque selection.
    /// </summary>
    public class MarquePickerViewModel : EntityPickerViewModel<SocieteQuery, SocieteListViewModel.SocieteLineViewModel, SocieteListData, SocieteOrderBy>
    {
        /// <summary>
        /// The initial selection goes to the base picker; isSingleSelect only configures the result
        /// list.
        /// </summary>
        public MarquePickerViewModel(ICollection<int> selection, bool isSingleSelect)
            : base(
                SocieteListViewModel.SocieteLineViewModel.Create,
                new MarqueQueryViewModel(),
                new SocieteListViewModel(isSingleSelect, false),
                selection,
                Constants.Global.TypeEntite.IdMarque
            )
        {
            // No column of the result list is frozen, and the grid of selected items shows the
            // Libelle column.
            List.ColumnDefinitions.FrozenColumnCount = 0;
            Selected.ColumnDefinitions.Add(SocieteColumn.Libelle);
        }

        /// <summary>
        /// A service is created for each call and disposed once the data has returned.
        /// </summary>
        protected override SocieteListData GetListData(EntiteReference entiteReference)
        {
            using (var svc = ServiceFactory.CreateService<ISocieteService>())
            {
                return svc.Proxy.GetListData(entiteReference);
            }
        }
    }
}
