/*
 * Defines the WCF contract for the record card of a corporate-body author, split into identity,
 * forms and management blocks. Each block is read by collectivity id and saved by sending the same
 * type back. The forms and management blocks use the shared AuteurFormesData and EntiteGestion
 * types, which the congress contract also uses.
 */
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Corporate-body authors (collectivités): record card parts.</summary>
    [ServiceContract]
    public interface ICollectiviteDomainService
    {
        [OperationContract]
        CollectiviteSignaletique GetCollectiviteSignaletique(int idCollectivite);

        [OperationContract]
        void UpdateCollectiviteSignaletique(CollectiviteSignaletique collectiviteSignaletique);

        [OperationContract]
        AuteurFormesData GetCollectiviteFormes(int idCollectivite);

        [OperationContract]
        void UpdateCollectiviteFormes(AuteurFormesData auteurFormesData);

        [OperationContract]
        EntiteGestion GetCollectiviteGestion(int idCollectivite);

        [OperationContract]
        void UpdateCollectiviteGestion(EntiteGestion entiteGestion);

        /// <summary>
        /// Read-only: no update is paired with this link block.
        /// </summary>
        [OperationContract]
        LiaisonObvoLio GetCollectiviteObvoLio(int idCollectivite);
    }
}
