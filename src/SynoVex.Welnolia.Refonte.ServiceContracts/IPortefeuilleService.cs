/*
 * Declares the WCF contract for searching the portfolio, either paged or with ventilation; both
 * searches sort with SocieteOrderBy and may fail with a SearchFaultContract fault. The ventilated
 * search returns a Tuple of the result list and a SocieteVentilator, read by position as Item1 and
 * Item2.
 */
using System;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Portefeuille;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Portefeuille;
using SynoVex.Welnolia.Refonte.Search.Societe;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>The brands' portfolio: counts by month over a search of companies.</summary>
    [ServiceContract]
    public interface IPortefeuilleService
    {
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        PortefeuilleResultList Search(PortefeuilleQuery query, SortParam<SocieteOrderBy>[] sort, int from, int count);

        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        Tuple<PortefeuilleResultList, SocieteVentilator> SearchAndVentilate(PortefeuilleQuery query, SortParam<SocieteOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy);
    }
}
