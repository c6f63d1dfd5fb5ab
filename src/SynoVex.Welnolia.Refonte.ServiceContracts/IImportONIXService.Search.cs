/*
 * Adds the deletion search to the partial IImportONIXService. It returns a ventilated page from
 * query, sort, from, count and orderBy, and declares SearchFaultContract as its typed fault.
 */
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    public partial interface IImportONIXService
    {
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<SuppressionListData, SuppressionVentilateur> SearchAndVentilateSuppression(SuppressionQuery query, SortParam<SuppressionOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy);
    }
}
