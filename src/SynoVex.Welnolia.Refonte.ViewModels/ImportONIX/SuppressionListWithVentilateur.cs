/*
 * Pairs the suppression grid, in single-select mode, with a breakdown panel. One service call
 * returns both a page of rows and the breakdown. The last query is kept so that a grid refresh
 * runs the same search again.
 */
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ClientLayer;
using System;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
  public class SuppressionListWithVentilateur : ListWithVentilateurViewModel<SuppressionQuery, SuppressionListViewModel, SuppressionListViewModel.SuppressionLineViewModel, SuppressionListData, SuppressionOrderBy, SuppressionVentilateur, SuppressionVentilateurViewModel>
  {
    SuppressionQuery m_QueryModel;

    public SuppressionListWithVentilateur(SuppressionQuery queryModel)
      : base(new SuppressionListViewModel(true), new SuppressionVentilateurViewModel(queryModel))
    {
      m_QueryModel = queryModel;

      List.Refreshing += List_Refreshing;
    }

    /// <summary>
    /// Runs the search again with the most recent query and returns true, which the Refreshing
    /// event expects.
    /// </summary>
    bool List_Refreshing()
    {
      this.Search(m_QueryModel);
      return true;
    }

    protected override VentilatedResultList<SuppressionListData, SuppressionVentilateur> LoadAndVentilate(SuppressionQuery query, int startIndex)
    {
      // The query is stored before loading, so a later refresh repeats this search.
      m_QueryModel = query;

      // The page size is the grid's cache block size, so this first page matches the blocks the
      // grid loads on its own later.
      using (var service = ServiceFactory.CreateService<IImportONIXService>())
        return service.Proxy.SearchAndVentilateSuppression(query, this.List.Sort, startIndex, this.List.List.NumItemsPerCacheBlock, VentilateOrderBy.Count);
    }
  }
}
