/*
 * Declares the WCF contract for searching and reading subject headings: a paged search, the same
 * search with ventilation, and reads by id. Both searches take a MatiereQuery, sort parameters, a
 * start index and a count, and both may fail with a SearchFaultContract fault. The ventilated
 * search takes no VentilateOrderBy, unlike the lot searches.
 */
using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Matiere;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Searching and reading subject headings (matières).</summary>
    [ServiceContract]
    public interface IMatiereService
    {
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        ResultList<MatiereListData> Search(MatiereQuery query, SortParam<MatiereOrderBy>[] sort, int from, int count);

        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<MatiereListData, MatiereVentilator> SearchAndVentilate(MatiereQuery query, SortParam<MatiereOrderBy>[] sort, int from, int count);

        /// <summary>The list row of one heading.</summary>
        [OperationContract]
        MatiereListData GetFiche(int idMatiere);

        [OperationContract]
        MatiereData GetMatiereData(int idMatiere);

        /// <summary>Full title of each heading, by id.</summary>
        [OperationContract]
        IDictionary<int, string> GetFullTitre(IEnumerable<int> idsMatiere);
    }
}
