using System.Collections.Generic;
using System.ServiceModel;
using SynoVex.Welnolia.Refonte.Constants.Blob;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;

namespace SynoVex.Welnolia.Refonte.ServiceContracts
{
    /// <summary>Records (enregistrements) and their editing units (ISU): record card blocks, titles, validation, dialogue sheets, deletion, grouped changes, cover elements.</summary>
    [ServiceContract]
    public interface IEnregistrementDomainService
    {
        [OperationContract]
        EnregistrementFiche GetEnregistrementFiche(int idEnregistrement);

        [OperationContract]
        EnregistrementGestion GetEnregistrementGestion(int idEnregistrement);

        [OperationContract]
        void UpdateEnregistrementGestion(EnregistrementGestion enregistrementGestion);

        [OperationContract]
        BlocTitre GetBlocTitre(int idEnregistrement, long idBlocTitre);

        [OperationContract]
        void UpdateBlocTitre(BlocTitre blocTitre);

        /// <summary>Adds an empty title block to the record: a whole-set title or a contained title.</summary>
        [OperationContract]
        void AddBlocTitre(int idEnregistrement, bool titreEnsemble, bool titreContenu);

        [OperationContract]
        void DeleteBlocTitre(BlocTitre blocTitre);

        [OperationContract]
        BlocTitreProduit GetBlocTitreProduit(int idEnregistrement, long idBlocTitre);

        [OperationContract]
        void UpdateBlocTitreProduit(BlocTitreProduit blocTitreProduit);

        [OperationContract]
        BlocTitreRevue GetBlocTitreRevue(int idEnregistrement, long idBlocTitre);

        [OperationContract]
        void UpdateBlocTitreRevue(BlocTitreRevue blocTitreRevue);

        [OperationContract]
        BlocDescriptionPhysique GetBlocDescriptionPhysique(int idEnregistrement, int idIsu);

        /// <summary>True when the chosen category's default VAT rate differs from the commercial information.</summary>
        [OperationContract]
        bool UpdateBlocDescriptionPhysique(BlocDescriptionPhysique blocDescriptionPhysique);

        [OperationContract]
        BlocEvenements GetBlocEvenement(int idEnregistrement);

        [OperationContract]
        InformationsCommerciales GetInformationsCommerciales(int idEnregistrement);

        [OperationContract]
        void UpdateInformationsCommerciales(InformationsCommerciales informationsCommerciales);

        [OperationContract]
        IndexationData GetIndexationData(int idEnregistrement);

        [OperationContract]
        void UpdateIndexationData(int idEnregistrement, IndexationData indexationData);

        /// <summary>The open dialogue sheets of the record's indexation.</summary>
        [OperationContract]
        IList<EnregistrementFD> GetIndexationFichesDialogue(int idEnregistrement);

        [OperationContract]
        ResumeNotesData GetResumeNotesData(int idEnregistrement);

        [OperationContract]
        void UpdateResumeNotesData(int idEnregistrement, ResumeNotesData resumeNotesData);

        [OperationContract]
        ElementsContenus GetElementsContenus(int idEnregistrement);

        [OperationContract]
        ElementsContenus.ElementContenu NewIsuContenu(int idEnregistrement);

        [OperationContract]
        void DeleteElementContenuTypeEnregistrement(int idEnregistrement, int idElementContenu);

        [OperationContract]
        GroupesDeTitresContenus GetGroupesDeTitresContenus(int idIsu);

        [OperationContract]
        void UpdateGroupesDeTitresContenus(GroupesDeTitresContenus groupesDeTitresContenus);

        [OperationContract]
        void StartEditTitres(int idEnregistrement, int enregistrementVersion);

        [OperationContract]
        void ValidateTitres(int idEnregistrement, int enregistrementVersion);

        [OperationContract]
        void CancelEditTitres(int idEnregistrement, int enregistrementVersion);

        [OperationContract]
        void ConvertToOeuvre(int idEnregistrement, int enregistrementVersion);

        [OperationContract]
        void ConvertToRevue(int idEnregistrement, int enregistrementVersion);

        [OperationContract]
        void ConvertToProduit(int idEnregistrement, int enregistrementVersion);

        [OperationContract]
        void UnlinkEnregistrementLie(int idIsu, int version);

        [OperationContract]
        Initialisation GetInitialisation(int idIsu);

        [OperationContract]
        void UpdateInitialisation(Initialisation initialisation);

        /// <summary>Null removes the editor.</summary>
        [OperationContract]
        void AssignRedacteur(int idIsu, int versionRedaction, int? idUtilisateurRedacteur);

        [OperationContract]
        void BulkAssignRedacteur(List<int> idsIsu, int? idUtilisateurRedacteur);

        [OperationContract]
        IsuValidation GetIsuValidation(int idIsu);

        /// <summary>The client passes the result on as isLateDateUpdate.</summary>
        [OperationContract]
        bool CheckLotIsOpen(IsuValidation isuValidation);

        [OperationContract]
        void UpdateIsuValidation(IsuValidation isuValidation, bool force, bool isLateDateUpdate);

        [OperationContract]
        void CheckAndSaveUO(IsuValidation isuValidation, bool isLateDateUpdate);

        [OperationContract]
        EnregistrementFD NewFicheDialogue(int idEnregistrement, short idTypeControleAction, string libelleTypeControleAction, string question, short? rangTitre);

        /// <summary>Builds a dialogue sheet from a question already asked.</summary>
        [OperationContract]
        EnregistrementFD FicheDialogueQuestion(int idFicheDialogue, string question);

        /// <summary>Answers the dialogue sheet and returns it updated.</summary>
        [OperationContract]
        EnregistrementFD FicheDialogueAnswer(int idFicheDialogue, string reponse, bool answerOnly);

        [OperationContract]
        string GetEnregistrementDeletionImpact(int idEnregistrement);

        /// <summary>Deletes the record; the result is the server's reply shown to the user.</summary>
        [OperationContract]
        string DeleteEnregistrement(int idEnregistrement, string password, bool confirmed);

        /// <summary>Applies the grouped change; returns the records it refused, with why.</summary>
        [OperationContract]
        IList<ModificationGroupeeRejet> ModificationGroupee(ModificationGroupee modificationGroupee);

        /// <summary>Attaches the cover elements to an EAN.</summary>
        [OperationContract]
        void AddBlob(int idEan, IList<EntiteReference> blobs);

        /// <summary>False, and nothing done, when some element is still linked and force is false.</summary>
        [OperationContract]
        bool UpdateCategorieBlob(IList<EntiteReference> blobs, CategorieBlob categorieBlob, bool force);

        /// <summary>False, and nothing done, when some element is still linked and force is false.</summary>
        [OperationContract]
        bool DeleteBlob(IList<EntiteReference> blobs, bool force);
    }
}
