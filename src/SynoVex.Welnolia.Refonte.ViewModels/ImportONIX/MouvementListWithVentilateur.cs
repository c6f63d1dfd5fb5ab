/*
 * Combines the movement grid with a breakdown panel, and builds both from the same query. Each
 * load calls the ImportONIX service once for a block of rows together with their breakdown, and
 * wraps the call in a begin/end trace. The last query loaded is remembered, so a refresh of the
 * grid replays it through Search.
 */
using System;
using System.Collections.Generic;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Attributes;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;
using System.Reflection;
using System.Configuration;
using WelnoliaUtility;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
    [ViewModelReference]
    public class MouvementListWithVentilateur : ListWithVentilateurViewModel<MouvementQuery, MouvementListViewModel, MouvementListViewModel.MouvementLineViewModel, MouvementListData, MouvementOrderBy, MouvementVentilateur, MouvementVentilateurViewModel>
    {
        /// <summary>
        /// Updated by every LoadAndVentilate call, so it holds the query last searched, not only
        /// the one given to the constructor.
        /// </summary>
        MouvementQuery m_QueryModel;

        public MouvementListWithVentilateur(MouvementQuery queryModel)
            : base(new MouvementListViewModel(false), new MouvementVentilateurViewModel(queryModel))
        {
            m_QueryModel = queryModel;
            List.Refreshing += List_Refreshing;
        }

        /// <summary>
        /// Handles the grid's Refreshing event by rerunning the full search, breakdown included,
        /// with the remembered query; it always returns true.
        /// </summary>
        Boolean List_Refreshing()
        {
            Search(m_QueryModel);
            return true;
        }
        protected override VentilatedResultList<MouvementListData, MouvementVentilateur> LoadAndVentilate(MouvementQuery query, Int32 startIndex)
        {
            m_QueryModel = query;
            // mise en place de systeme de log 
            string Objet = "Import/Mouvement en attente";
            // Missing TraceLog or TraceLogPath settings are passed as empty strings rather than
            // null; the method name is read by reflection at run time.
            TraceIt oTrace = new TraceIt((ConfigurationManager.AppSettings["TraceLog"]) ?? "",
                                         this,
                                         MethodInfo.GetCurrentMethod().Name,
                                         (ConfigurationManager.AppSettings["TraceLogPath"]) ?? "", Objet);
            // fin systeme de log  
            oTrace.BeginTrace();

            VentilatedResultList<MouvementListData, MouvementVentilateur> objMouvementVR;
            using (var service = ServiceFactory.CreateService<ServiceContracts.IImportONIXService>())
            {

                // The block size equals the grid's cache block size, so one call fills one block;
                // breakdown entries are ordered by count.
                objMouvementVR = service.Proxy.SearchAndVentilateMouvement(query, List.Sort, startIndex,
                                                                           List.List.NumItemsPerCacheBlock,
                                                                           VentilateOrderBy.Count);
            }
            oTrace.EndTrace();
            return objMouvementVR;
        }
    }
}
