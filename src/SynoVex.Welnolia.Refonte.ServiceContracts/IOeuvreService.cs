/*
 * Declares the WCF contract for searching and reading works. It offers plain and ventilated paged
 * searches, both of which may fail with a SearchFaultContract fault. A work can be read as full
 * data, a summary or title details, and full titles can be fetched for many ids in one batch. The
 * hierarchy read starts from idOpp instead of a work id.
 */
using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Oeuvre;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Searching and reading works (œuvres).</summary>
    [ServiceContract]
    public interface IOeuvreService
    {
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        ResultList<OeuvreListData> Search(OeuvreQuery query, SortParam<OeuvreOrderBy>[] sort, int from, int count);

        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<OeuvreListData, OeuvreVentilator> SearchAndVentilate(OeuvreQuery query, SortParam<OeuvreOrderBy>[] sort, int from, int count);

        [OperationContract]
        OeuvreData GetOeuvreData(int idOeuvre);

        [OperationContract]
        OeuvreSummaryData GetOeuvreSummaryData(int idOeuvre);

        /// <summary>Full title of each work, by id.</summary>
        [OperationContract]
        Dictionary<int, string> GetFullTitre(IEnumerable<int> idsOeuvre);

        /// <summary>
        /// The id here is idOpp, not a work id, so passing an idOeuvre would name a different
        /// entity.
        /// </summary>
        [OperationContract]
        HierarchieOppData GetHierarchieOppData(int idOpp);

        [OperationContract]
        TitreDetails GetOeuvreTitreDetails(int idOeuvre);
    }
}
