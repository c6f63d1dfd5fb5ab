/*
 * Author picker that plugs the author query, list and line factory into the generic entity picker.
 * The main constructor takes any author query view model, and the shorter one uses the quick
 * minimal query. The list is configured so it cannot be exported or bulk-edited and has no frozen
 * columns, and the selected-items list gains the form column. GetListData loads the full author
 * record for a reference through the author service.
 */
using System.Collections.Generic;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using WelnoliaConstants = SynoVex.Welnolia.Refonte.Constants;


namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
    public class AuteurPickerViewModel : EntityPickerViewModel<AuteurQuery, AuteurListViewModel.AuteurLineViewModel, AuteurListData, AuteurOrderBy>
    {
        /// <summary>
        /// isSingleSelection goes to the list view model, and the author entity type id to the base
        /// picker.
        /// </summary>
        public AuteurPickerViewModel(ICollection<int> selection, AuteurQueryViewModel auteurQueryViewModel, bool? isSingleSelection = false)
            : base(AuteurListViewModel.AuteurLineViewModel.Create, auteurQueryViewModel, new AuteurListViewModel(isSingleSelection, false), selection, WelnoliaConstants.Global.TypeEntite.IdAuteur)
        {
            ((AuteurListViewModel)this.List).Exportable = false;
            ((AuteurListViewModel)this.List).ModificationGroupéeAble = false;
            // No column of the results list stays frozen while scrolling.
            this.List.ColumnDefinitions.FrozenColumnCount = 0;
            // The selected-items list shows the author's form as an extra column.
            Selected.ColumnDefinitions.Add(AuteurColumn.Forme);
        }

        public AuteurPickerViewModel(ICollection<int> selection, bool? isSingleSelection = false)
            : this(selection, new RapideMinimaleQueryViewModel(), isSingleSelection) { } 



        /// <summary>
        /// Fetches the author record by the reference's Id only; the service holder is disposed
        /// when the using block exits.
        /// </summary>
        protected override AuteurListData GetListData(EntiteReference entiteReference)
        {
            using (var service = ServiceFactory.CreateService<ServiceContracts.IAuteurService>())
            {
                return service.Proxy.GetFiche(entiteReference.Id);
            }
        }

    }
}
