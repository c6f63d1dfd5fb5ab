/*
 * Defines the WCF contract for authors of any kind. An author is created from a person,
 * corporate-body or congress form, and each create returns an EntiteReference; its information,
 * links and indexation can then be read and updated. Two authors can be merged, and one can be
 * deleted. Most reads pair with an update that takes the same data type, so a client fetches a
 * block, edits it and sends it back whole. For indexation the author id travels beside the data
 * instead of inside it.
 */
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Collectivite;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Congres;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Personne;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Authors whatever their kind: creation from a form, information, links, indexation, merge, deletion, grouped changes.</summary>
    [ServiceContract]
    public interface IAuteurDomainService
    {
        [OperationContract]
        EntiteReference CreatePersonneForme(PersonneFormeData personneFormeData);

        [OperationContract]
        EntiteReference CreateCollectiviteForme(CollectiviteFormeData collectiviteFormeData);

        [OperationContract]
        EntiteReference CreateCongresForme(CongresFormeData congresFormeData);

        [OperationContract]
        AuteurInformation GetAuteurInformation(int idAuteur);

        [OperationContract]
        void UpdateAuteurInformation(AuteurInformation auteurInformation);

        [OperationContract]
        AuteurLiens GetAuteurLiens(int idAuteur);

        [OperationContract]
        void UpdateAuteurLiens(AuteurLiens auteurLiens);

        [OperationContract]
        AuteurIndexationData GetIndexationData(int idAuteur);

        [OperationContract]
        void UpdateIndexationData(int idAuteur, AuteurIndexationData indexationData);

        /// <summary>
        /// Takes both authors to merge; UpdateAuteurMerge later receives this AuteurMerge back
        /// whole.
        /// </summary>
        [OperationContract]
        AuteurMerge GetAuteurMerge(int idAuteur, int idAuteurOther);

        [OperationContract]
        void UpdateAuteurMerge(AuteurMerge auteurMerge);

        /// <summary>Shares the author as a subject; returns the new subject key, null when none was made.</summary>
        [OperationContract]
        string PartagerCommeMatiere(int idAuteur);

        /// <summary>
        /// Reads the deletion impact for one author; DeleteAuteur then takes the same id plus a
        /// password.
        /// </summary>
        [OperationContract]
        AuteurDeleteData GetAuteurDeletionImpact(int idAuteur);

        /// <summary>False when the password is wrong; nothing is deleted then.</summary>
        [OperationContract]
        bool DeleteAuteur(int idAuteur, string password);

        /// <summary>
        /// Qualified with DataContracts.Auteur because other ModificationGroupee types exist in
        /// this program; this one is the author variant.
        /// </summary>
        [OperationContract]
        void ModificationGroupee(DataContracts.Auteur.ModificationGroupee modificationGroupee);
    }
}
