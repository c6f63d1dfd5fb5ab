/*
 * Picker for choosing records. The base entity picker combines a single-record query editor, a
 * record result list and the current selection of record ids. The constructor adds a company label
 * column to the selected-items grid and sets the result list's frozen column count to zero.
 * GetListData gives the base class the list row for one referenced entity.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
    using SynoVex.Welnolia.Refonte.Search.Enregistrement;
    using SynoVex.Welnolia.Refonte.ViewModels.Societe;
    using SynoVex.Utility.ViewModels.Commands;
    using SynoVex.Welnolia.Refonte.DataContracts.Data;

    using System.Collections.Generic;
    using System.Linq;
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.Constants.Global;
    using SynoVex.Welnolia.Refonte.ServiceContracts;

    public class EnregistrementPickerViewModel
        : EntityPickerViewModel<
            EnregistrementQuery,
            EnregistrementLineViewModel,
            EnregistrementListData,
            EnregistrementOrderBy>
    {
        /// <summary>
        /// isSingleChecked is handed to the result list. selection holds the initially chosen ids,
        /// typed as record ids through TypeEntite.IdEnregistrement.
        /// </summary>
        public EnregistrementPickerViewModel(ICollection<int> selection, bool isSingleChecked)
             : base(
             EnregistrementLineViewModel.Create,
             new MulticritereQueryViewModel(EnregistrementQuery.CreateSingle()),
             new EnregistrementListViewModel(isSingleChecked),
             selection,
             TypeEntite.IdEnregistrement)
        {
            List.ColumnDefinitions.FrozenColumnCount = 0;
            Selected.ColumnDefinitions.Add(SocieteColumn.Libelle);
        }

        /// <summary>Fetches the record's list row through the record service.</summary>
        protected override EnregistrementListData GetListData(EntiteReference entiteReference)
        {
            using (var service = ServiceFactory.CreateService<IEnregistrementService>())
            {
                // Only the first returned row is kept, and null comes back when the service
                // returns none for that id.
                return service.Proxy.GetEnregistrementListData(new[] { entiteReference.Id }).FirstOrDefault();
            }
        }
    }
}
