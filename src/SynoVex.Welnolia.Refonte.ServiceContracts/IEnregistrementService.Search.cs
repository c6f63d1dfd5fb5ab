/*
 * Adds the record searches to the partial IEnregistrementService; the ServiceContract on the other
 * part applies to these members as well. Search returns one page chosen by from and count, and
 * SearchAndVentilate adds a ventilation. Each declares SearchFaultContract as its typed fault.
 */
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.TitreForme;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.Search.TitreForme;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    public partial interface IEnregistrementService
    {
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        ResultList<EnregistrementListData> Search(EnregistrementQuery query, SortParam<EnregistrementOrderBy>[] sort, int from, int count);

        /// <summary>
        /// Takes the same arguments as Search plus orderBy, which orders the ventilation.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<EnregistrementListData, EnregistrementVentilator> SearchAndVentilate(EnregistrementQuery query, SortParam<EnregistrementOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy);

        /// <summary>Title forms matching the query with their parent expositions.</summary>
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        TitreFormeResultTree SearchTitreForme(TitreFormeQuery query);
    }
}
