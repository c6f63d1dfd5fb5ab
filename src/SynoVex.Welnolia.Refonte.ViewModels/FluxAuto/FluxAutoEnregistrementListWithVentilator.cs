/*
 * Combines a list view model and a ventilation view model built from one query. Both are filled by
 * one gestion service call that searches and ventilates in a single round trip. The constructor
 * starts the first search right away. LoadAndVentilate is the override through which each block of
 * results is fetched.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    public class FluxAutoEnregistrementListWithVentilator : ListWithVentilateurViewModel<
        FluxAutoEnregistrementQuery,
        FluxAutoEnregistrementListViewModel,
        FluxAutoEnregistrementListViewModel.ItemViewModel,
        FluxAutoEnregistrementListData,
        FluxAutoEnregistrementOrderBy,
        FluxAutoEnregistrementVentilator,
        FluxAutoEnregistrementVentilateurViewModel>
    {
        /// <summary>
        /// The three flags and the optional default sort go only to the list view model. The query
        /// seeds both the ventilation view model and the first search.
        /// </summary>
        public FluxAutoEnregistrementListWithVentilator(FluxAutoEnregistrementQuery queryModel, bool forPanier, bool withFlux, bool forScanneriste, SortParam<FluxAutoEnregistrementOrderBy>[] defaultSort = null)
            : base(new FluxAutoEnregistrementListViewModel(forPanier, withFlux, forScanneriste, defaultSort), new FluxAutoEnregistrementVentilateurViewModel(queryModel))
        {
            // Searching here fills the list as soon as the object exists, with no separate call
            // needed.
            Search(queryModel);
        }

        protected override VentilatedResultList<FluxAutoEnregistrementListData, FluxAutoEnregistrementVentilator> LoadAndVentilate(FluxAutoEnregistrementQuery query, int startIndex)
        {
            // The service is disposed when the using block ends, so each block load opens and
            // closes its own service.
            using (var service = ServiceFactory.CreateService < IFluxAutoGestionService > ())
            {
                // One call returns one block of results: it starts at startIndex, is sized to the
                // list's cache block, and follows the list's current sort.
                return service.Proxy.SearchAndVentilateEnregistrementFluxAuto(query, List.Sort, startIndex,
                    List.List.NumItemsPerCacheBlock);
            }
        }
    }
}
