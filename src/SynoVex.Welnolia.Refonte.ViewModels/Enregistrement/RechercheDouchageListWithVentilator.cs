/*
 * Couples the douchage search result list with its ventilation tree and keeps the last query, so a
 * refresh of the list runs that same search again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class RechercheDouchageListWithVentilator
        : ListWithVentilateurViewModel<RechercheDouchageQuery, 
            RechercheDouchageListViewModel,
            RechercheDouchageListViewModel.LineViewModel, 
            RechercheDouchageListData, 
            RechercheDouchageOrderBy, 
            RechercheDouchageVentilator,
            RechercheDouchageVentilateurViewModel>
    {
        RechercheDouchageQuery m_QueryModel;
        
        public RechercheDouchageListWithVentilator(RechercheDouchageQuery queryModel)
            : base(new RechercheDouchageListViewModel(false), new RechercheDouchageVentilateurViewModel(queryModel))
        {
            m_QueryModel = queryModel;
            // The Refreshing handler returns true after calling Search with m_QueryModel.
            List.Refreshing += List_Refreshing;
            m_NoResultMessage = false;
        }

        private bool List_Refreshing()
        {
            Search(m_QueryModel);
            return true;
        }

        protected override VentilatedResultList<RechercheDouchageListData, RechercheDouchageVentilator> LoadAndVentilate(RechercheDouchageQuery query, int startIndex)
        {
            // The query is stored here so a later refresh repeats the most recent search instead
            // of the one given to the constructor.
            m_QueryModel = query;
            // Loads results from startIndex using the list's current sort and the cache block size
            // as the number of rows per call, and returns them with their ventilator data.
            return List.SearchAndVentilate(query,List.Sort,startIndex,List.List.NumItemsPerCacheBlock);
        }
    }
}
