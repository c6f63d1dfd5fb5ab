/*
 * Adds the search members to the partial IAuteurService. The ServiceContract attribute on the
 * other part covers these members too, since attributes on partial declarations merge. Both
 * operations page with from and count and declare SearchFaultContract as a typed fault.
 */
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Auteur;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    public partial interface IAuteurService
    {
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        ResultList<AuteurListData> Search(AuteurQuery query, SortParam<AuteurOrderBy>[] sort, int from, int count);

        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<AuteurListData, AuteurVentilator> SearchAndVentilate(AuteurQuery query, SortParam<AuteurOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy);
    }
}
