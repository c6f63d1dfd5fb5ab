/*
 * Connects a rejection list and a rejection ventilator through the generic list-with-ventilator
 * base. Each search fetches one block of rows and the breakdown counts from the import service.
 * The last query used is kept, so a list refresh reruns the same search.
 */
using System;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
    public class RejetListWithVentilateur : ListWithVentilateurViewModel<
        MouvementQuery,
        RejetListViewModel,
        RejetListViewModel.RejetLineViewModel,
        RejetListData,
        RejetOrderBy,
        RejetVentilateur,
        RejetVentilateurViewModel
    >
    {
        /// <summary>
        /// Set by the constructor and overwritten on every load, so a refresh uses the criteria of
        /// the latest search.
        /// </summary>
        private MouvementQuery m_QueryModel;

        public RejetListWithVentilateur(MouvementQuery queryModel)
            : base( new RejetListViewModel( false ), new RejetVentilateurViewModel( queryModel ) )
        {
            m_QueryModel = queryModel;
            List.Refreshing += List_Refreshing;
        }

        /// <summary>
        /// Handles the list's Refreshing event by searching again with the stored query, then
        /// returns true.
        /// </summary>
        bool List_Refreshing()
        {
            Search(m_QueryModel);
            return true;
        }
        
        /// <summary>
        /// Asks the service for List.List.NumItemsPerCacheBlock rows, starting at startIndex and
        /// ordered by List.Sort, with the ventilation groups ordered by label.
        /// </summary>
        protected override VentilatedResultList<RejetListData, RejetVentilateur> LoadAndVentilate( MouvementQuery query, int startIndex )
        {
            m_QueryModel = query;
            const string MessageMesureId = "Import/Liste à traiter/Rechercher";
            // Missing TraceLog or TraceLogPath settings are passed as empty strings, not null.
            var trace = new WelnoliaUtility.TraceIt(
                System.Configuration.ConfigurationManager.AppSettings[ "TraceLog" ] ?? "",
                this,
                System.Reflection.MethodBase.GetCurrentMethod().Name,
                System.Configuration.ConfigurationManager.AppSettings[ "TraceLogPath" ] ?? "",
                MessageMesureId
            );
            trace.BeginTrace();
            VentilatedResultList<RejetListData, RejetVentilateur> result;
            // The service is disposed as soon as the call returns, and the result is kept in a
            // local.
            using (var service = ClientLayer.Services.ServiceFactory.CreateService<IImportONIXService>())
            {
                result = service.Proxy
                    .SearchAndVentilateRejet(query, List.Sort, startIndex, List.List.NumItemsPerCacheBlock, VentilateOrderBy.Label);
            }
            trace.EndTrace();
            return result;
        }
    }
}
