/*
 * Couples a lot result list with a ventilator and fetches each block of results from the lot
 * service. The constructor hooks the list's Refreshing event to rerun the search and gives the
 * list the same ventilator instance. LoadAndVentilate records the query it receives, then asks the
 * service for one cache block from startIndex, using the list's current sort and ventilated by
 * VentilateOrderBy.Pays.
 */
using System;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.Extensions;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.ViewModels.Societe;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class LotListWithVentilator : ListWithVentilateurViewModel<LotQuery, LotListViewModel, LotListViewModel.LotLineViewModel, LotListData, LotOrderBy, LotVentilator, LotVentilateurViewModel>
    {
        #region Constructor
        /// <summary>
        /// Last query searched; it starts as the constructor's query and is replaced on each load.
        /// </summary>
        private LotQuery m_QueryModel;

        public LotListWithVentilator(LotQuery queryModel, bool forScanneriste) :
            base(new LotListViewModel(false, forScanneriste), new LotVentilateurViewModel(queryModel))
        {
            m_QueryModel = queryModel;
            // On refresh the list reruns Search with the stored query and always reports true.
            List.Refreshing += new Func<bool>(List_Refreshing);
            List.LotVentilateurViewModel = (LotVentilateurViewModel)Ventilateur;
        }
        #endregion Constructor

        private bool List_Refreshing()
        {
            Search(m_QueryModel);

            return true;
        }

        protected override VentilatedResultList<LotListData, LotVentilator> LoadAndVentilate(LotQuery query, int startIndex)
        {
            // Storing the query here makes a later refresh repeat the most recent search rather
            // than the original one.
            m_QueryModel = query;
            using (var sh = ServiceFactory.CreateService<ILotService>())
            {
                // Block size comes from the list's NumItemsPerCacheBlock, so each call returns at
                // most one cache block.
                return sh.Proxy.SearchAndVentilateLot(query, List.Sort, startIndex,
                    List.List.NumItemsPerCacheBlock, VentilateOrderBy.Pays);
            }
        }
    }
}
