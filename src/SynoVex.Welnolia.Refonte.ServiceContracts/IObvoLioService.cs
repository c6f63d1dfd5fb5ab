/*
 * Declares the WCF contract for browsing ObvoLio imports and their movements through two paged,
 * ventilated searches, and for reading a notice and matching data. Both searches take a query, a
 * sort array, a start index, a count and a VentilateOrderBy, and both may fail with a
 * SearchFaultContract fault.
 */
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ObvoLio;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ObvoLio;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>ObvoLio authority imports: imports, movements, notices and matching.</summary>
    [ServiceContract]
    public interface IObvoLioService
    {
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<ImportListData, ImportVentilateur> SearchAndVentilateImport(ImportQuery query, SortParam<ImportOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy);

        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<MouvementListData, MouvementVentilateur> SearchAndVentilateMouvement(MouvementQuery query, SortParam<MouvementOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy);

        /// <summary>The Unimarc notice of an ObvoLio id.</summary>
        [OperationContract]
        NoticeData GetNoticeData(string idNotice);

        /// <summary>
        /// Takes an EntiteReference rather than a typed id, so the entity to match is named by a
        /// reference object.
        /// </summary>
        [OperationContract]
        RapprochementData GetRapprochementData(EntiteReference entiteReference);
    }
}
