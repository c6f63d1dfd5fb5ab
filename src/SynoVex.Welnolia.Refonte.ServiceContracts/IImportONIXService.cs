/*
 * Defines the read side of ONIX imports as a WCF contract. It offers ventilated searches over
 * imported files, their movements and their rejects, then reads by file, movement or record id.
 * ONIX content can be fetched for a movement or for a record, both as ONIXData, and deletion
 * details are read by movement id.
 */
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ImportONIX;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>ONIX imports: imported files, their movements, rejects and deletions, and the ONIX content of a movement or record.</summary>
    [ServiceContract]
    public partial interface IImportONIXService
    {
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<ImportListData, ImportVentilateur> SearchAndVentilateImport(ImportQuery query, SortParam<ImportOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy);

        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<MouvementListData, MouvementVentilateur> SearchAndVentilateMouvement(MouvementQuery query, SortParam<MouvementOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy);

        /// <summary>
        /// Rejects are filtered with the movement query type but sorted by their own RejetOrderBy.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<RejetListData, RejetVentilateur> SearchAndVentilateRejet(MouvementQuery query, SortParam<RejetOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy);

        [OperationContract]
        ImportData GetImportData(int idFichier);

        [OperationContract]
        MouvementListData GetMouvementListData(int idMouvement);

        [OperationContract]
        ONIXData GetMouvementONIXData(int idMouvement);

        [OperationContract]
        ONIXData GetEnregistrementONIXData(int idEnregistrement);

        [OperationContract]
        FeuilletageData GetEnregistrementFeuilletageData(int idEnregistrement);

        /// <summary>
        /// Takes a movement id, like GetMouvementListData and GetMouvementONIXData.
        /// </summary>
        [OperationContract]
        SuppressionData GetSuppressionData(int idMouvement);
    }
}
