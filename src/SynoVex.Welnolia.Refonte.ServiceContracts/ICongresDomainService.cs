/*
 * Defines the WCF contract for the record card of a congress author. It mirrors the corporate-body
 * contract: identity, forms and management blocks are read by congress id and saved by sending the
 * same type back. A read-only link block completes it.
 */
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Congres;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Congress authors (congrès): record card parts.</summary>
    [ServiceContract]
    public interface ICongresDomainService
    {
        [OperationContract]
        CongresSignaletique GetCongresSignaletique(int idCongres);

        [OperationContract]
        void UpdateCongresSignaletique(CongresSignaletique congresSignaletique);

        /// <summary>
        /// Returns the same AuteurFormesData type as GetCollectiviteFormes.
        /// </summary>
        [OperationContract]
        AuteurFormesData GetCongresFormes(int idCongres);

        [OperationContract]
        void UpdateCongresFormes(AuteurFormesData auteurFormesData);

        [OperationContract]
        EntiteGestion GetCongresGestion(int idCongres);

        [OperationContract]
        void UpdateCongresGestion(EntiteGestion entiteGestion);

        [OperationContract]
        LiaisonObvoLio GetCongresObvoLio(int idCongres);
    }
}
