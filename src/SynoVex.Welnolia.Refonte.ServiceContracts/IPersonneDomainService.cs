/*
 * Declares the WCF contract for editing a person author as read/update pairs of forms,
 * signalétique and management, plus a read of its ObvoLio link. The forms use AuteurFormesData
 * from the Auteur namespace, so they share the author form shape. Each Update takes only the
 * object, so the person must be identified inside it.
 */
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Editing a person (personne physique) author: forms, signalétique, management, ObvoLio link.</summary>
    [ServiceContract]
    public interface IPersonneDomainService
    {
        [OperationContract]
        AuteurFormesData GetPersonneFormes(int idPersonne);

        [OperationContract]
        void UpdatePersonneFormes(AuteurFormesData formes);

        [OperationContract]
        PersonneSignaletique GetPersonneSignaletique(int idPersonne);

        [OperationContract]
        void UpdatePersonneSignaletique(PersonneSignaletique signaletique);

        [OperationContract]
        EntiteGestion GetPersonneGestion(int idPersonne);

        [OperationContract]
        void UpdatePersonneGestion(EntiteGestion gestion);

        [OperationContract]
        LiaisonObvoLio GetPersonneObvoLio(int idPersonne);
    }
}
