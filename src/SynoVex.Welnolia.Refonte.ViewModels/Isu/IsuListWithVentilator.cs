/*
 * Pairs the ISU list with its ventilator, loading rows and ventilation counts in one service call.
 * A list refresh clears the ventilation and searches again with the shared query model. Each load
 * records its query in LastVentilatedQuery so it can be rerun. The list receives a typed reference
 * to the ventilator so that grouped modification can refresh it.
 */
using System;
using System.Reflection;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using System.Configuration;
using WelnoliaUtility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Isu
{
  public class IsuListWithVentilator : ListWithVentilateurViewModel<IsuQuery, IsuListViewModel, IsuLineViewModel, IsuListData, IsuOrderBy, IsuVentilator, IsuVentilateurViewModel>
  {
    private readonly IsuQuery m_QueryModel;

    public IsuListWithVentilator(bool? isSingleSelect, IsuQuery queryModel)
      : base(new IsuListViewModel(isSingleSelect), new IsuVentilateurViewModel(queryModel))
    {
      m_QueryModel = queryModel;
      // Before any load, the last query is the model itself, so an early refresh still has a query
      // to rerun.
      LastVentilatedQuery = queryModel;
      List.Refreshing += List_Refreshing;
      List.IsuVentilateurViewModel = (IsuVentilateurViewModel)Ventilateur;

    }

    private bool List_Refreshing()
    {
      Ventilateur.Clear();
      Search(m_QueryModel);
      return true;
    }

    public IsuQuery LastVentilatedQuery { private set; get; }

    protected override VentilatedResultList<IsuListData, IsuVentilator> LoadAndVentilate(IsuQuery query, Int32 startIndex)
    {
      // Recorded before the service call, so it holds this query even if the call throws.
      LastVentilatedQuery = query;
      using (var serviceHolder = ServiceFactory.CreateService<IEnregistrementService>())
      {
        // Missing TraceLog or TraceLogPath settings fall back to empty strings.
        var tracelog = new TraceIt(ConfigurationManager.AppSettings["TraceLog"] ?? "", this, MethodBase.GetCurrentMethod().Name, ConfigurationManager.AppSettings["TraceLogPath"] ?? "", "Interface rédacteur/Liste à traiter");
        tracelog.BeginTrace();
        // Fetches one cache block from startIndex, using the list's sort, with ventilation groups
        // ordered by count.
        var resultat = serviceHolder.Proxy.SearchAndVentilateIsu(query, List.Sort, startIndex, List.List.NumItemsPerCacheBlock, VentilateOrderBy.Count);
        tracelog.EndTrace();
        return resultat;
      }
    }
  }
}
