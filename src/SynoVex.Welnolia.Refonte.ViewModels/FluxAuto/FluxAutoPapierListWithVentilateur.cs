namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    using System.Collections.Generic;
    using SynoVex.Welnolia.Refonte.DataContracts;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
    using SynoVex.Welnolia.Refonte.Search.FluxAuto;
    using SynoVex.Welnolia.Refonte.Search;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;

    /// <summary>
    /// Liste flux auto papier avec ventilateurs
    /// </summary>
    public class FluxAutoPapierListWithVentilateur 
        : ListWithVentilateurViewModel<
        FluxAutoQuery, 
        FluxAutoPapierListViewModel, 
        FluxAutoPapierListViewModel.FluxAutoPapierLineViewModel, 
        FluxAutoListData, 
        FluxAutoOrderBy, 
        FluxAutoVentilateur,
        FluxAutoVentilateurViewModel>
    {
        /// <summary>
        /// Last query searched or loaded; the Refreshing handler replays it so a reload uses the
        /// current criteria.
        /// </summary>
        private FluxAutoQuery m_QueryModel;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        /// <param name="queryModel">Critères de recherche</param>
        public FluxAutoPapierListWithVentilateur(FluxAutoQuery queryModel)
            : base(
                  new FluxAutoPapierListViewModel(true), 
                  new FluxAutoVentilateurViewModel(queryModel))
        {
            m_QueryModel = queryModel;
            // The list raises Refreshing when its cache block size changes; the handler reruns the
            // whole search so cells and breakdown reload together.
            List.Refreshing += List_Refreshing;
        }

        /// <summary>
        /// Pour forcer le rechargement des cellules quand on modifie le nb de lignes
        /// à récupérer par bloc de cache
        /// </summary>
        private bool List_Refreshing()
        {
            // Reruns the search with the last query kept, which LoadAndVentilate updates on each
            // load.
            Search(m_QueryModel);
            return true;
        }

        /// <summary>
        /// Fonction de recherche et de ventilation
        /// </summary>
        protected override VentilatedResultList<FluxAutoListData, FluxAutoVentilateur>
            LoadAndVentilate(SynoVex.Welnolia.Refonte.Search.FluxAuto.FluxAutoQuery query, int startIndex)
        {
            // Kept so a later Refreshing replays this query, not the one given to the constructor.
            m_QueryModel = query;
            using (var service = ServiceFactory.CreateService<IFluxAutoGestionService>())
            {
                // One call returns both the page of lines and the breakdown, using the list's own
                // sort and cache block size so the two stay consistent.
                return service.Proxy.SearchAndVentilateFluxAutoPapier(
                    query, 
                    List.Sort, 
                    startIndex, 
                    List.List.NumItemsPerCacheBlock, 
                    VentilateOrderBy.Count);
            }
        }
    }
}
