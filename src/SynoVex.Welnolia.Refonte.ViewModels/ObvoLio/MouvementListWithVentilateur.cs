/*
 * Pairs the movement list with its ventilation tree so that one service call fills both. The list
 * is built with isSingleSelect false, and the tree starts from the same query. Every search result
 * is kept in m_QueryModel, so when the list refreshes it runs that search again.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.ObvoLio;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ObvoLio;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.ObvoLio
{
    public class MouvementListWithVentilateur : ListWithVentilateurViewModel<MouvementQuery, MouvementListViewModel, MouvementListViewModel.MouvementLineViewModel, MouvementListData, MouvementOrderBy, MouvementVentilateur, MouvementVentilateurViewModel>
    {
        MouvementQuery m_QueryModel;

        /// <summary>
        /// The constructor argument only seeds the tree and m_QueryModel. Later searches replace
        /// m_QueryModel in LoadAndVentilate.
        /// </summary>
        public MouvementListWithVentilateur(MouvementQuery queryModel) : base(new MouvementListViewModel(false), new MouvementVentilateurViewModel(queryModel))
        {
            m_QueryModel = queryModel;
            List.Refreshing += new System.Func<bool>(List_Refreshing);
        }

        /// <summary>
        /// Runs the last query again through Search and always returns true.
        /// </summary>
        private bool List_Refreshing()
        {
            this.Search(m_QueryModel);
            return true;
        }

        protected override VentilatedResultList<MouvementListData, MouvementVentilateur> LoadAndVentilate(MouvementQuery query, int startIndex)
        {
            // The query is stored before the call, so a later refresh repeats this search even if
            // the service call throws.
            m_QueryModel = query;
            // The page size is taken from the list's cache block and the sort from the list. There
            // is no try/catch here, so service exceptions reach the caller.
            using (var serviceHolder = ServiceFactory.CreateService<IObvoLioService>())
                return serviceHolder.Proxy.SearchAndVentilateMouvement(query, List.Sort, startIndex, List.List.NumItemsPerCacheBlock, VentilateOrderBy.Label);
        }
    }
}
