/*
 * Defines the WCF contract for managing automatic feeds. It covers ventilated searches over the
 * records a feed brought in, reads of a received file by its id, and the supplier, brand and
 * brand-filter settings. Settings follow a read-edit-save round trip: a Get returns a collection
 * and the matching Update takes the edited collection back.
 */
using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Automatic feeds (FluxAuto): received files and their records, and which suppliers and brands the feeds manage.</summary>
    [ServiceContract]
    public partial interface IFluxAutoGestionService
    {
        /// <summary>
        /// Unlike the other ventilated searches, these two record searches take no orderBy, so the
        /// caller cannot choose the ventilation order.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<FluxAutoEnregistrementListData, FluxAutoEnregistrementVentilator> SearchAndVentilateEnregistrementFluxAuto(FluxAutoEnregistrementQuery query, SortParam<FluxAutoEnregistrementOrderBy>[] sort, int from, int count);

        [OperationContract]
        [FaultContract(typeof(SearchFaultContract))]
        VentilatedResultList<FluxAutoEnregistrementListData, FluxAutoEnregistrementVentilator> SearchAndVentilateEnregistrementFluxAutoPapier(FluxAutoEnregistrementQuery query, SortParam<FluxAutoEnregistrementOrderBy>[] sort, int from, int count);

        /// <summary>
        /// Each file read takes a file id and returns the data type of its feed kind: plain, paper
        /// or Societe.
        /// </summary>
        [OperationContract]
        FluxAutoData GetFluxAutoData(int idFichier);

        [OperationContract]
        FluxAutoPapierData GetFluxAutoPapierData(int idFichier);

        [OperationContract]
        FluxAutoSocieteData GetFluxAutoSocieteData(int idFichier);

        [OperationContract]
        ICollection<FluxAutoGestionFournisseurData> GetFluxAutoGestionFournisseurInfos();

        /// <summary>
        /// Reports its outcome as a bool, whereas the filter update reports failure as a message
        /// string.
        /// </summary>
        [OperationContract]
        bool UpdateFluxAutoGestionFournisseurInfos(ICollection<FluxAutoGestionFournisseurData> fournisseurs);

        [OperationContract]
        ICollection<FluxAutoGestionMarqueData> GetFluxAutoGestionMarqueInfos(FluxAutoGestionMarqueDataFilter filter);

        [OperationContract]
        bool UpdateFluxAutoGestionMarqueInfos(ICollection<FluxAutoGestionMarqueData> marques);

        /// <summary>
        /// Reads the filters of one managed brand, keyed by idMarqueGestion rather than by a brand
        /// id.
        /// </summary>
        [OperationContract]
        ICollection<FluxAutoGestionMarqueFilterData> GetFluxAutoGestionMarqueFilterInfos(int idMarqueGestion);

        /// <summary>Saves the changed filters and deletes the removed ones; returns an error message, empty on success.</summary>
        [OperationContract]
        string UpdateFluxAutoGestionMarqueFilterInfos(ICollection<FluxAutoGestionMarqueFilterData> modified, ICollection<FluxAutoGestionMarqueFilterData> deleted);

        [OperationContract]
        string GetMarqueLibelleFromId(int idMarque);
    }
}
