/*
 * Lets the user pick series from search results, reusing the generic entity picker with
 * series-specific query, line, list data and ordering types. It supplies the list layout and the
 * loading of one series' list data by reference.
 */
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.Search.Serie;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    public class SeriePickerViewModel : EntityPickerViewModel<
        SerieQuery, 
        SerieListViewModel.SerieLineViewModel, 
        SerieListData, 
        SerieOrderBy>
    {
        /// <summary>
        /// Passes the line factory, a query view model, a series list built with isSingleChecked,
        /// the initial selection and the value 2 to the base picker.
        /// </summary>
        public SeriePickerViewModel(ICollection<int> selection, bool isSingleChecked)
            : base(
            SerieListViewModel.SerieLineViewModel.Create,
            new PickerQueryViewModel(),
            new SerieListViewModel(false, isSingleChecked, false),
            selection,
            2)
        {
            // No columns are frozen in the result list, and the selection list shows the authority
            // title column.
            List.ColumnDefinitions.FrozenColumnCount = 0;
            Selected.ColumnDefinitions.Add(SerieColumn.TitreAutorite);
        }

        /// <summary>
        /// Loads the list data of one series by its reference id through ISerieService, disposing
        /// the service holder afterwards.
        /// </summary>
        protected override SerieListData GetListData(EntiteReference entiteReference)
        {
            using (var serviceHolder = ServiceFactory.CreateService<ISerieService>())
            {
                return serviceHolder.Proxy.GetListData(entiteReference.Id);
            }
        }
    }
}
