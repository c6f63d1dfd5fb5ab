using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Marque;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Editing a brand (marque): signalétique, management, ISBN segments, deletion.</summary>
    [ServiceContract]
    public interface IMarqueDomainService
    {
        [OperationContract]
        MarqueSignaletique GetMarqueSignaletique(int idMarque);

        [OperationContract]
        void UpdateMarqueSignaletique(MarqueSignaletique marqueSignaletique);

        [OperationContract]
        EntiteGestion GetMarqueGestion(int idMarque);

        [OperationContract]
        void UpdateMarqueGestion(EntiteGestion gestion);

        [OperationContract]
        MarqueSegmentsData GetMarqueSegments(int idMarque);

        [OperationContract]
        void UpdateMarqueSegments(MarqueSegmentsData marqueSegments);

        /// <summary>Proposes ISBN segments for a nationality; proposer is false when adding, true when proposing.</summary>
        [OperationContract]
        SegmentsISBNPropositionData GetPropositionSegment(int idNationalite, int nombre, bool proposer);

        /// <summary>Text describing what deleting the brand would affect.</summary>
        [OperationContract]
        string GetMarqueDeletionImpact(int idMarque);

        /// <summary>Deletes the brand once the user's password is checked; false on failure.</summary>
        [OperationContract]
        bool DeleteMarque(int idMarque, string password);
    }
}
