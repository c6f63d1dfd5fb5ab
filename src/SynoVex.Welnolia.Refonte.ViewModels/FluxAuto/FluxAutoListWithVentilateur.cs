/*
 * Shows the flux-auto list beside a supplier ventilation tree. No search runs at construction.
 * Searches run when the list raises Refreshing, and they replay the last query seen. Each block of
 * results is fetched through the gestion service.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.Search;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    public class FluxAutoListWithVentilateur : ListWithVentilateurViewModel<FluxAutoQuery, FluxAutoListViewModel, FluxAutoListViewModel.FluxAutoLineViewModel,
        FluxAutoListData, FluxAutoOrderBy,
        FluxAutoVentilateur, FluxAutoVentilateurViewModel>
    {
        /// <summary>
        /// Last query passed to LoadAndVentilate, starting as the constructor's query.
        /// List_Refreshing reuses it, so a refresh repeats the most recent search rather than the
        /// original one.
        /// </summary>
        private FluxAutoQuery m_QueryModel;

        public FluxAutoListWithVentilateur(FluxAutoQuery queryModel)
            : base(new FluxAutoListViewModel(true), new FluxAutoVentilateurViewModel(queryModel))
        {
            m_QueryModel = queryModel;

            List.Refreshing += List_Refreshing;
        }

        /// <summary>
        /// Starts a search with the remembered query each time the list refreshes, then returns
        /// true.
        /// </summary>
        private bool List_Refreshing()
        {
            Search(m_QueryModel);
            return true;
        }

        protected override VentilatedResultList<FluxAutoListData, FluxAutoVentilateur> LoadAndVentilate(FluxAutoQuery query, int startIndex)
        {
            // Stored before the service call, so it is kept even if the call throws.
            m_QueryModel = query;

            using ( var service = ServiceFactory.CreateService < IFluxAutoGestionService > () )
                return service . Proxy . SearchAndVentilateFluxAuto(query, List.Sort, startIndex, List.List.NumItemsPerCacheBlock);
        }
    }
}
