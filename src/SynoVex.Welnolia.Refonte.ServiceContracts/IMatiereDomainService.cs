/*
 * Declares the WCF contract for editing subject headings, mostly as read/update pairs that
 * exchange one data object per facet: forms, signalétique, information and management. Each Update
 * takes only the object, so whatever identifies the heading must travel inside it rather than as a
 * separate id. Merging follows the same pattern on two headings, and deletion offers a read of the
 * impact before the password-checked delete.
 */
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.DataContracts.Matiere;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Editing subject headings (matières): forms, signalétique, information, management per category, merge, deletion.</summary>
    [ServiceContract]
    public interface IMatiereDomainService
    {
        /// <summary>Creates (null id) or updates a heading from its authority form; returns its id.</summary>
        [OperationContract]
        int? CreateOrUpdateExNihilo(int? idMatiere, FormeBaseData forme, byte? idTypeEmploi, byte? idTypeSubdivGeo, bool proposition);

        [OperationContract]
        FormeBaseData GetMatiereFormeAutorite(int idMatiere, bool withSubdivision);

        [OperationContract]
        MatiereFormesData GetMatiereFormes(int idMatiere);

        [OperationContract]
        void UpdateMatiereFormes(MatiereFormesData formes);

        [OperationContract]
        MatiereSignaletiqueData GetMatiereSignaletique(int idMatiere);

        [OperationContract]
        void UpdateMatiereSignaletique(MatiereSignaletiqueData signaletique);

        [OperationContract]
        MatiereInformationsData GetMatiereInformations(int idMatiere);

        [OperationContract]
        void UpdateMatiereInformations(MatiereInformationsData informations);

        [OperationContract]
        LiaisonObvoLio GetMatiereObvoLio(int idMatiere);

        /// <summary>
        /// The six Gestion pairs below all exchange EntiteGestion, one pair per heading category,
        /// and each Get takes that category's own id. Because every pair uses the same type,
        /// sending a gestion to the wrong Update call is not caught by the types.
        /// </summary>
        [OperationContract]
        EntiteGestion GetMatiereNomCommunGestion(int idNomCommun);

        [OperationContract]
        void UpdateMatiereNomCommunGestion(EntiteGestion gestion);

        [OperationContract]
        EntiteGestion GetMatiereGenreFormeGestion(int idGenreForme);

        [OperationContract]
        void UpdateMatiereGenreFormeGestion(EntiteGestion gestion);

        [OperationContract]
        EntiteGestion GetMatiereNomGeographiqueGestion(int idGeographique);

        [OperationContract]
        void UpdateMatiereNomGeographiqueGestion(EntiteGestion gestion);

        [OperationContract]
        EntiteGestion GetMatiereChronologiqueGestion(int idChronologique);

        [OperationContract]
        void UpdateMatiereChronologiqueGestion(EntiteGestion gestion);

        [OperationContract]
        EntiteGestion GetMatiereOeuvreGestion(int idOeuvre);

        [OperationContract]
        void UpdateMatiereOeuvreGestion(EntiteGestion gestion);

        [OperationContract]
        EntiteGestion GetMatiereSerieGestion(int idSerie);

        [OperationContract]
        void UpdateMatiereSerieGestion(EntiteGestion gestion);

        /// <summary>Creates the author record sharing this heading; returns its name, or null when none was created.</summary>
        [OperationContract]
        string PartagerCommeAuteur(int idMatiere);

        /// <summary>
        /// Reads the merge of two headings into a MatiereMerge. UpdateMatiereMerge later takes only
        /// that object, so both headings must stay identified inside it.
        /// </summary>
        [OperationContract]
        MatiereMerge GetMatiereMerge(int idMatiere1, int idMatiere2);

        [OperationContract]
        void UpdateMatiereMerge(MatiereMerge merge);

        /// <summary>
        /// Takes a ModificationGroupee from the Domain namespace and returns nothing, whereas the
        /// lot domain's grouped modification returns a list of rejects.
        /// </summary>
        [OperationContract]
        void ModificationGroupee(ModificationGroupee modificationGroupee);

        /// <summary>
        /// Returns a MatiereDeleteData object, whereas the brand and series deletion impacts come
        /// back as plain text.
        /// </summary>
        [OperationContract]
        MatiereDeleteData GetMatiereDeletionImpact(int idMatiere);

        /// <summary>Deletes the heading once the user's password is checked; false on failure.</summary>
        [OperationContract]
        bool DeleteMatiere(int idMatiere, string password);
    }
}
