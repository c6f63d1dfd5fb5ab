/*
 * Declares the WCF operations on series: two searches sharing one query, sort array and from/count
 * pair, then reads keyed by the int series id, either one at a time or as a dictionary per id.
 */
using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Serie;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Serie;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Searching and reading series (collections and periodicals).</summary>
    [ServiceContract]
    public interface ISerieService
    {
        /// <summary>
        /// Only the two searches declare SearchFaultContract, so a WCF client can catch their
        /// faults as FaultException&lt;SearchFaultContract&gt;.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        ResultList<SerieListData> Search(SerieQuery query, SortParam<SerieOrderBy>[] sort, int from, int count);

        /// <summary>
        /// Takes the same inputs as Search plus a VentilateOrderBy, and returns the rows paired
        /// with SerieVentilator data.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<SerieListData, SerieVentilator> SearchAndVentilate(SerieQuery query, SortParam<SerieOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy);

        [OperationContract]
        SerieListData GetListData(int idSerie);

        [OperationContract]
        SerieData GetSerieData(int idSerie);

        /// <summary>The series as seen from a record, by id.</summary>
        [OperationContract]
        IDictionary<int, LocalSerieData> GetSerieDataDetails(int[] idsSerie, bool needsSerieDetails);

        /// <summary>ISSN and authority titles of each series, by id.</summary>
        [OperationContract]
        IDictionary<int, string[]> GetIssnTitresAutorites(ICollection<int> idsSerie);
    }
}
