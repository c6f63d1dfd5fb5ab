using System;
using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Lot;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Editing lots and baskets: creation, management, naming, descriptions, sendings, scan.</summary>
    [ServiceContract]
    public interface ILotDomainService
    {
        /// <summary>Creates a lot and returns its id: the state second and the type fifth, as the basket screens pass them.</summary>
        [OperationContract]
        int CreateLot(byte idCategorie, byte? idEtat, byte? idFlux, DateTime? dateLivraisonPrevue, byte? idType, int? idPanier, string circuit);

        [OperationContract]
        bool CanCreatePanier();

        /// <summary>Creates a basket and returns its id.</summary>
        [OperationContract]
        int CreatePanier();

        [OperationContract]
        LotGestion GetLotGestion(int idLot, bool forScanneriste);

        [OperationContract]
        void UpdateLotGestion(LotGestion lotGestion, bool forScanneriste);

        [OperationContract]
        LotNommage GetLotNommage(int idLot);

        [OperationContract]
        void UpdateLotNommage(LotNommage lotNommage);

        [OperationContract]
        LotDescription GetLotIsuList(int idLot);

        /// <summary>Saves one record of the lot and returns its id.</summary>
        [OperationContract]
        int? UpdateLotIsu(int idLot, DescriptionListData isu);

        [OperationContract]
        void DeleteLotIsu(int idLot, int idIsu);

        [OperationContract]
        PanierGestion GetPanierGestion(int idPanier, bool forScanneriste);

        [OperationContract]
        void UpdatePanierGestion(PanierGestion panierGestion, bool forScanneriste);

        [OperationContract]
        PanierDescription GetPanierIsuList(int idPanier, bool forScanneriste = false);

        /// <summary>Saves one record of the basket; null when the basket is closed.</summary>
        [OperationContract]
        int? UpdatePanierIsu(int idPanier, DescriptionListData isu);

        /// <summary>False when the basket is closed.</summary>
        [OperationContract]
        bool DeletePanierIsu(int idPanier, int idIsu);

        [OperationContract]
        PanierEnvois GetPaniersEnvois(int idPanier);

        [OperationContract]
        void UpdatePaniersEnvois(PanierEnvois panierEnvois);

        [OperationContract]
        void ValidationEnvoisPanier(int idPanier);

        [OperationContract]
        ScanningData RequestScan(int idLot, string ean);

        [OperationContract]
        void ScanDone(ScanningData scanningData);

        [OperationContract]
        IList<ModificationGroupeeRejet> ModificationGroupee(ModificationGroupeeIsu modificationGroupee);
    }
}
