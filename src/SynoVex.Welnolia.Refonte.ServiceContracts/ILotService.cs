/*
 * Declares the WCF contract for reading lots, baskets and the descriptions linked to them: single
 * reads by id or EAN, a scan synthesis, and three paged, ventilated searches. Each search takes a
 * typed query, an array of sort parameters, a start index, a count and a VentilateOrderBy. It
 * returns a VentilatedResultList that pairs the list rows with a ventilator type, and it may fail
 * with a typed SearchFaultContract fault.
 */
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Lot;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Reading lots (batches), baskets (paniers) and their descriptions.</summary>
    [ServiceContract]
    public interface ILotService
    {
        [OperationContract]
        LotData GetLotData(int idLot, bool withPanierData);

        /// <summary>A null id asks for the current open basket.</summary>
        [OperationContract]
        PanierData GetPanierData(int? idPanier);

        [OperationContract]
        ScanSyntheseData GetScanSynthese();

        [OperationContract]
        DescriptionEnregistrementData GetDescriptionEnregistrementData(int idEnregistrement);

        [OperationContract]
        DescriptionMarqueData GetDescriptionMarqueData(int idMarque);

        [OperationContract]
        DescriptionDilicomData GetDescriptionDilicomData(string ean);

        [OperationContract]
        LotEANData SearchEANLot(string ean, int idLot);

        [OperationContract]
        LotEANData SearchEANPanier(string ean, int idPanier);

        /// <summary>
        /// The default on orderBy exists only in C#. Clients generated from the WCF metadata see no
        /// optional parameter and must pass a value.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<LotListData, LotVentilator> SearchAndVentilateLot(LotQuery query, SortParam<LotOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy = default);

        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<LotIsuListData, IsuVentilator> SearchAndVentilateIsu(IsuQuery query, SortParam<IsuOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy);

        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<PanierListData, PanierVentilator> SearchAndVentilatePanier(PanierQuery query, SortParam<PanierOrderBy>[] sort, int from, int count, VentilateOrderBy orderBy);
    }
}
