/*
 * Pairs the supplier import grid with a side panel of counts grouped by category (the ventilator),
 * both fed by one service call. The constructor builds a multi-select list and a ventilator view
 * model from the same query, and subscribes to the list's Refreshing event. LoadAndVentilate
 * records each query it runs, so a refresh of the list replays the last search rather than the
 * initial one.
 */
using System;

using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;

using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
  public class FluxAutoSocieteListWithVentilateur : ListWithVentilateurViewModel<FluxAutoSocieteQuery,
                                                      FluxAutoSocieteListViewModel,
                                                      FluxAutoSocieteListViewModel.FluxAutoSocieteLineViewModel,
                                                      FluxAutoSocieteListData,
                                                      FluxAutoSocieteOrderBy,
                                                      FluxAutoVentilateur,
                                                      FluxAutoSocieteVentilateurViewModel>
  {
    #region Constructor(s)

    /// <summary>
    /// The list is built with isSingleSelect true and the default block size of 100.
    /// </summary>
    public FluxAutoSocieteListWithVentilateur(FluxAutoSocieteQuery queryModel)
      : base(new FluxAutoSocieteListViewModel(true), new FluxAutoSocieteVentilateurViewModel(queryModel))
    {
      m_QueryModel = queryModel;

      this.List.Refreshing += this.List_Refreshing;
    }

    /// <summary>
    /// Re-runs the stored query instead of letting the list reload alone, so the ventilator counts
    /// refresh too.
    /// </summary>
    private bool List_Refreshing()
    {
      this.Search(m_QueryModel);

      return true;
    }
    #endregion

    protected override VentilatedResultList<FluxAutoSocieteListData, FluxAutoVentilateur>
      LoadAndVentilate(FluxAutoSocieteQuery query, int startIndex)
    {
      // Stored before calling the service, so a later refresh repeats this query even when the
      // call throws.
      this.m_QueryModel = query;
      using (var sh = ServiceFactory.CreateService<IFluxAutoGestionService>())
      {
        // The page size is the list's cache block size, so the first response fills exactly one
        // block; unlike the list's Load, errors are not caught here.
        return sh.Proxy.SearchAndVentilateFluxAutoSociete(query, this.List.Sort, startIndex, this.List.List.NumItemsPerCacheBlock, VentilateOrderBy.Count);
      }
    }

    FluxAutoSocieteQuery m_QueryModel;
  }
}
