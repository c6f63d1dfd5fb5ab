/*
 * Combines a panier result list with a ventilator panel built from the same query. Searches go
 * through ILotService, which returns results and ventilation in one call. The query last passed to
 * LoadAndVentilate is kept, so a list refresh re-runs the search with it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.Models;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Lot;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Utility.WCF;
namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class PanierListWithVentilator : ListWithVentilateurViewModel
        <
            PanierQuery,
            PanierListViewModel, PanierListViewModel.PanierLineViewModel, PanierListData, PanierOrderBy,
                PanierVentilator, PanierVentilateurViewModel
        >
    {
        private PanierQuery m_QueryModel;

        /// <summary>
        /// The ventilator view model gets the initial query, and m_QueryModel starts with that same
        /// query until a search replaces it.
        /// </summary>
        public PanierListWithVentilator(PanierQuery queryModel) : base(new PanierListViewModel(true), new PanierVentilateurViewModel(queryModel))

        {
            m_QueryModel = queryModel;

            // Hooks the list's refresh request so it triggers a full search instead of a local
            // reload.
            List.Refreshing += List_Refreshing;
        }

        private bool List_Refreshing()
        {
            // Uses the last stored query, so a refresh repeats the most recent search.
            Search(m_QueryModel);

            return true;
        }

        protected override VentilatedResultList<PanierListData, PanierVentilator> LoadAndVentilate(PanierQuery query, int startIndex)
        {
            // Stored before the call, so a later List_Refreshing repeats this query even if this
            // load fails.
            m_QueryModel = query;

            using (var lotService = SynoVex.Welnolia.Refonte.ClientLayer.Services.ServiceFactory.CreateService<SynoVex.Welnolia.Refonte.ServiceContracts.ILotService>())
            {
                // Passes the list's current sort, the requested start index and one cache block as
                // page size, and orders the ventilation by label.
                return lotService.Proxy.SearchAndVentilatePanier(query, List.Sort, startIndex, List.List.NumItemsPerCacheBlock
                    , SynoVex.Welnolia.Refonte.Search.VentilateOrderBy.Label);
            }
        }
    }
}
