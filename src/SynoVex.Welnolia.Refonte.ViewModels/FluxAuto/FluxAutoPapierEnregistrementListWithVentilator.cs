/*
 * Shows the records of an automatic paper flow in a paged list paired with a ventilator that gives
 * counts per category. The constructor builds the list and ventilator view models from the same
 * query and starts a search straight away. LoadAndVentilate fetches one block of results,
 * beginning at startIndex, together with its ventilation, from IFluxAutoGestionService.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    public class FluxAutoPapierEnregistrementListWithVentilator : ListWithVentilateurViewModel<FluxAutoEnregistrementQuery, FluxAutoEnregistrementListViewModel, FluxAutoEnregistrementListViewModel.ItemViewModel, FluxAutoEnregistrementListData, FluxAutoEnregistrementOrderBy, FluxAutoEnregistrementVentilator, FluxAutoEnregistrementVentilateurViewModel>
    {
        public FluxAutoPapierEnregistrementListWithVentilator(FluxAutoEnregistrementQuery queryModel, bool forPanier, bool withFlux, bool forScanneriste, SortParam<FluxAutoEnregistrementOrderBy>[] defaultSort = null)
            : base(new FluxAutoEnregistrementListViewModel(forPanier, withFlux, forScanneriste, defaultSort), new FluxAutoEnregistrementVentilateurViewModel(queryModel))
        {
            // The search starts in the constructor, so results load as soon as the view model is
            // created.
            Search(queryModel);
        }

        #region LoadAndVentilate
        protected override VentilatedResultList<FluxAutoEnregistrementListData, FluxAutoEnregistrementVentilator> LoadAndVentilate(FluxAutoEnregistrementQuery query, int startIndex)
        {
            // Get EnregistrementFluxAutoPapier Data
            using (var holder = ServiceFactory.CreateService<IFluxAutoGestionService>())
            {
                // The list's current sort and its cache block size are sent with the start index,
                // so each call asks for one cache block's worth of records in the displayed order.
                return holder.Proxy.SearchAndVentilateEnregistrementFluxAutoPapier(query, List.Sort, startIndex,
                                                                           List.List.NumItemsPerCacheBlock);
            }
        }
        #endregion LoadAndVentilate

    }
}
