/*
 * Adds the feed searches to the partial IFluxAutoGestionService. All three return a ventilated
 * page built from a query, a sort list, from and count, and declare SearchFaultContract. The first
 * two share FluxAutoQuery; the Societe variant has its own query and sort types but the same
 * FluxAutoVentilateur.
 */
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    public partial interface IFluxAutoGestionService
    {
        /// <summary>
        /// The default on orderBy only serves C# callers going through this interface; omitting it
        /// passes default(VentilateOrderBy).
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<FluxAutoListData, FluxAutoVentilateur> SearchAndVentilateFluxAuto(FluxAutoQuery query, SortParam<FluxAutoOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy = default);

        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<FluxAutoListData, FluxAutoVentilateur> SearchAndVentilateFluxAutoPapier(FluxAutoQuery query, SortParam<FluxAutoOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy);

        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<FluxAutoSocieteListData, FluxAutoVentilateur> SearchAndVentilateFluxAutoSociete(FluxAutoSocieteQuery query, SortParam<FluxAutoSocieteOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy);
    }
}
