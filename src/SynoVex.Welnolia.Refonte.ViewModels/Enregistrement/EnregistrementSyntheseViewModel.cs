/*
 * Builds the summary screen of one record around an EnregistrementViewModel, reading all data
 * through Model.IsuData so values follow whatever the model last loaded. The constructor and
 * Reload both wrap the work data in a LocalOeuvreDataViewModel and copy the author access items
 * into a fresh observable collection. They also attach an IsDeleted observer that empties those
 * two properties once the record is deleted. The HasFicheDialogue* flags test the record's
 * dialogue-sheet type ids against fixed groups of types. The FD_* getters turn the dialogue sheets
 * of one management block into a text listing, calling the user service for each sheet's sender
 * name.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using SynoVex.Welnolia.Refonte.ViewModels.Blob;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class EnregistrementSyntheseViewModel : ViewModelBase, IReloadable
    {
        /// <summary>
        /// Label table of dialogue-sheet control-action types, read once at construction; it backs
        /// TypeControleActionList and gives the "Type" label of every entry in the FD_* listings.
        /// </summary>
        private readonly CodeLibelleData<short> m_TypesControleActionFicheDialogue;

        /// <summary>
        /// Set by the constructor unless the record is already deleted, and replaced by a new
        /// observer on each Reload.
        /// </summary>
        private PropertyObserver<EnregistrementViewModel> m_EnregistrementViewModelObserver;
        /// <summary>
        /// Backing field of AccesAuteurs: null until filled, and null again after the record is
        /// deleted.
        /// </summary>
        private ObservableCollection<EnregistrementData.LocalAuteurData> m_AccesAuteurs;
        private LocalOeuvreDataViewModel m_OeuvreData;

        #region Constructor(s)

        /// <summary>
        /// On a record already deleted the constructor stops early, after the type labels are set:
        /// OeuvreData, AccesAuteurs and the IsDeleted observer stay unset.
        /// </summary>
        public EnregistrementSyntheseViewModel(EnregistrementViewModel model)
        {
            Model = model;
            // Read before the deleted check, so TypeControleActionList still works on a record
            // that was deleted before construction.
            m_TypesControleActionFicheDialogue = InstanceData.Instance.ControleAction.TypeControleActionFicheDialogue;

            if (model.IsDeleted)
                return;

            // Only non-null work data is wrapped. Data itself is not checked here, unlike in
            // Reload, so the model must already hold IsuData.
            OeuvreData = Data.OeuvreData == null ? null : new LocalOeuvreDataViewModel(Data.OeuvreData);

            // Always a new, non-null collection, so the view gets an empty list rather than null
            // when Data.AccesAuteurs is null. Items are added one by one, so later adds or removes
            // on Data.AccesAuteurs do not show up in this collection.
            AccesAuteurs = new ObservableCollection<EnregistrementData.LocalAuteurData>();
            if (Data.AccesAuteurs != null)
            {
                foreach (var item in Data.AccesAuteurs)
                {
                    AccesAuteurs.Add(item);
                }
            }

            // Registered after the properties are filled, so a later deletion clears values that
            // exist; the handler receives the model itself.
            m_EnregistrementViewModelObserver = PropertyObserver.New(Model);
            m_EnregistrementViewModelObserver.RegisterHandler(x => x.IsDeleted, Model_IsDeletedChanged);
        }

        /// <summary>
        /// Returns the id/code/label list of the same table used to label the FD_* entries; it
        /// works even on a record deleted before construction.
        /// </summary>
        public IList<IdCodeLibelle<short>> TypeControleActionList
        {
            get { return m_TypesControleActionFicheDialogue.List; }
        }
        
        #endregion

        #region Public properties

        /// <summary>
        /// Not cached: each read goes to Model.IsuData, so after Model.Reload it shows the new data
        /// without any field here changing. It can be null, which Reload and the HasFicheDialogue*
        /// flags guard against.
        /// </summary>
        public IsuData Data
        {
            get { return Model.IsuData; }
        }

        public bool Accessible
        {
            // True only when no reason at all is set, since the whole value is compared to None;
            // any flag, Empêchée or another, makes this false.
            get { return Data.RaisonInaccessibilité == RaisonInaccessibilité.None; }
        }

        public bool AccessibilitéEmpêchée
        {
            // Tests just the Empêchée bit with a mask, so it stays true when other reasons are
            // combined with it. For example, Empêchée plus another flag gives Accessible false and
            // AccessibilitéEmpêchée true.
            get { return (Data.RaisonInaccessibilité & RaisonInaccessibilité.Empêchée) 
                == RaisonInaccessibilité.Empêchée; }
        }
        #endregion

        #region Public method
        public void Reload()
        {
            // The model is reloaded first because Data reads it; rebuilding the wrappers before
            // this call would wrap the old data.
            Model.Reload(true);

            // La récupération de _oeuvreData peut renvoyer null, ce qui fait "planter" le databinding de la propriété OeuvreData
            OeuvreData = Data == null || Data.OeuvreData == null ? null : new LocalOeuvreDataViewModel(Data.OeuvreData);
            // Unlike the constructor, this also gives an empty collection when Data itself is
            // null. The new instance always differs from the old one, so the setter always raises
            // its notification.
            AccesAuteurs = new ObservableCollection<EnregistrementData.LocalAuteurData>();
            if (Data != null && Data.AccesAuteurs != null)
            {
                foreach (var item in Data.AccesAuteurs)
                {
                    AccesAuteurs.Add(item);
                }
            }

            // The field gets a new observer on each call, so a record that was already deleted at
            // construction, and got no observer then, gets one after Reload.
            m_EnregistrementViewModelObserver = PropertyObserver.New(Model);
            m_EnregistrementViewModelObserver.RegisterHandler(x => x.IsDeleted, Model_IsDeletedChanged);

            // Data, Accessible and AccessibilitéEmpêchée are computed from the model and have no
            // setter, so their changes must be raised here for bindings to read them again.
            OnPropertyChanged("Data");
            OnPropertyChanged("Accessible");
            OnPropertyChanged("AccessibilitéEmpêchée");
        }

        /// <summary>
        /// Indique si l'enregistrement a des fiches dialogues "Oeuvre"
        /// </summary>
        public bool HasFicheDialogueOeuvre
        {
            get
            {
                // False when Data is null; otherwise true as soon as the record's dialogue-sheet
                // type ids hold any one of the listed work-related types.
                return Data != null && 
                (   Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.MeilleurFormatPourEdition) ||
                   Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.MeilleurFormatUneOeuvreMultipleVariante) ||
                   Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.FormatOriginal) || 
                   Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.ConfirmationDeLExistenceDuneTrad) || 
                   Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.OeuvreCulturePopulaireInOct) || 
                   Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.OeuvreMusique) || 
                   Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.OeuvrePublieeEnEditionCritique) || 
                   Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.OeuvreRelieDansAutreFormat) || 
                   Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.OeuvreRelieDansAutreFormatInOPPOnly) || 
                   Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.OeuvresDansDifferentsFormats));
            }
        }

        /// <summary>
        /// Indique si l'enregistrement a des fiches dialogues "Indexation"
        /// </summary>
        public bool HasFicheDialogueIndexation
        {
            get
            {
                // Same scheme for the indexation types: null Data gives false, and any listed type
                // id present gives true.
                return Data != null &&
                (
                    Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.AdaptatAuthentDOeuvreLitt) ||
                    Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.OrthoTWdTChinois) ||
                    Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.DiacriTchecos) ||
                    Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.FrSaufDemande) ||
                    Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.AdaptatAuthentDOeuvreLitt) ||
                    Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.OrthographieWdGe)
                );
            }
        }

        /// <summary>
        /// Indique si l'enregistrement a des fiches dialogues "Infos commerciales"
        /// </summary>
        public bool HasFicheDialogueCommercial
        {
            get
            {
                // Same scheme for the commercial-information types.
                return Data != null &&
                    (
                        Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.DocsEtPublisRefuse) ||
                        Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.OppIndexSimpleVup) ||
                        Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.EditeurUnPeu) ||
                        Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.EditeurAConfirmerInOpp)
                    );
            }
        }
        /// <summary>
        /// Indique si l'enregistrement a des fiches dialogues "Description physique"
        /// </summary>
        public bool HasFicheDialogueDescriptionPhysique
        {
            get
            {
                // Only one type counts for this group: DescriptionPhysique.
                return Data != null && (Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.DescriptionPhysique));
            }
        }
        /// <summary>
        /// Indique si l'enregistrement a des fiches dialogues "Résumé"
        /// </summary>
        public bool HasFicheDialogueResume
        {
            get
            {
                // The summary group is detected by the single NotesEditoriales type.
                return Data != null && (Data.IdsTypeFicheDialogue.Contains((short)TypeControleActionFicheDialogue.NotesEditoriales));
            }
        }

        /// <summary>
        /// Cuts str into 200-character pieces with SplitInParts and puts a newline before each
        /// piece, so the result starts with a line break. A 450-character text gives "\n" + 200
        /// chars + "\n" + 200 chars + "\n" + 50 chars. Callers pass only non-null text longer than
        /// 200, so SplitInParts never throws from here.
        /// </summary>
        private string SplitString(string str)
        {
            var treatedStr = "";
            foreach (var formatedStr in SplitInParts(str, 200))
            {
                treatedStr = treatedStr + "\n" + formatedStr;   
            }
            return treatedStr;
        }
        /// <summary>
        /// Lists every dialogue sheet of the Resumes management block as a four-line block: Type,
        /// Question, Réponse, Emetteur. The first block has no leading separator, and each later
        /// block is preceded by a blank line. With no matching sheet the result is the empty
        /// string.
        /// </summary>
        public string FD_ResumesNotes
        {
            get 
            {
                var listFDNotes = "";
                foreach (var item in Data.listFicheDialogue)
                {
                    var question = item.Question;
                    var reponse = item.Reponse;
                    
                    // Texts over 200 characters are wrapped before the block test; a 201-character
                    // question becomes a line break, 200 characters, a line break and 1 character.
                    // Null or shorter texts pass unchanged, and a null text prints as nothing in
                    // the concatenation below.
                    if (question != null && question.Length > 200)
                    {
                        question = SplitString(question);
                    }
                    
                    if (reponse != null && reponse.Length > 200)
                    {
                        reponse = SplitString(reponse);
                    }
                    
                    if (item.IdBlocGestion == (short)BlocGestion.Resumes)
                    {
                        var emetteur = ""; 
                        // The sender's full name comes from one user-service call per matching
                        // sheet, each with its own service instance disposed right after. Because
                        // this is a getter, n matching sheets cost n calls on every read of the
                        // property.
                        using (var serviceHolder = ServiceFactory.CreateService<IUtilisateurService>())
                        {
                            emetteur = serviceHolder.Proxy.GetUtilisateurInfo(item.IdEmetteur).FullName;
                        }
                        // The first block is written without the "\n\n" separator so the text does
                        // not open with blank lines. Every block begins with " Type :", so the
                        // listing is non-empty once one sheet has matched.
                        if (string.IsNullOrEmpty(listFDNotes))
                        {
                            // The type label is looked up by the sheet's type id in the table read
                            // at construction.
                            listFDNotes = " Type : "+ m_TypesControleActionFicheDialogue.GetLibelle(item.IdType) +
                                          "\n Question : " + question +
                                          "\n Réponse : " + reponse +
                                          "\n Emetteur : " + emetteur;
                        }
                        else
                        {
                            listFDNotes = listFDNotes + "\n\n Type : " + m_TypesControleActionFicheDialogue.GetLibelle(item.IdType) +
                                          "\n Question : " + question +
                                          "\n Réponse : " + reponse +
                                          "\n Emetteur : " + emetteur;
                        }

                    }
                }
                return listFDNotes;
            }
        } 
        
        /// <summary>
        /// Same construction as FD_ResumesNotes, keeping only sheets of the Indexation management
        /// block.
        /// </summary>
        public string FD_Indexation
        {
            get 
            {
                var listFDIndexation = "";
                foreach (var item in Data.listFicheDialogue)
                {   
                    var question = item.Question;
                    var reponse = item.Reponse;
                    
                    if (question != null && question.Length > 200)
                    {
                        question = SplitString(question);
                    }
                    
                    if (reponse != null && reponse.Length > 200)
                    {
                        reponse = SplitString(reponse);
                    }
                    
                    if (item.IdBlocGestion == (short)BlocGestion.Indexation)
                    {
                        var emetteur = ""; 
                        using (var serviceHolder = ServiceFactory.CreateService<IUtilisateurService>())
                        {
                            emetteur = serviceHolder.Proxy.GetUtilisateurInfo(item.IdEmetteur).FullName;
                        }
                        if (string.IsNullOrEmpty(listFDIndexation) || listFDIndexation == "")
                        {
                            listFDIndexation = " Type : "+ m_TypesControleActionFicheDialogue.GetLibelle(item.IdType) +
                                          "\n Question : " + question +
                                          "\n Réponse : " + reponse +
                                          "\n Emetteur : " + emetteur;
                        }
                        else
                        {
                            listFDIndexation = listFDIndexation + "\n\n Type : " + m_TypesControleActionFicheDialogue.GetLibelle(item.IdType) +
                                          "\n Question : " + question +
                                          "\n Réponse : " + reponse +
                                          "\n Emetteur : " + emetteur;
                        }

                    }
                }
                return listFDIndexation;
            }
        }

        /// <summary>
        /// Same construction, keeping only sheets of the Oeuvre management block.
        /// </summary>
        public string FD_Oeuvre
        {
            get 
            {
                var listFDOeuvre = "";
                foreach(var item in Data.listFicheDialogue)
                {
                    var question = item.Question;
                    var reponse = item.Reponse;
                    
                    if (question != null && question.Length > 200)
                    {
                        question = SplitString(item.Question);
                    }
                    
                    if (reponse != null && reponse.Length > 200)
                    {
                        reponse = SplitString(item.Reponse);
                    }
                    
                    if (item.IdBlocGestion == (short)BlocGestion.Oeuvre)
                    {
                        var emetteur = "";
                        using (var serviceHolder = ServiceFactory.CreateService<IUtilisateurService>())
                        {
                            emetteur = serviceHolder.Proxy.GetUtilisateurInfo(item.IdEmetteur).FullName;
                        }

                        if (string.IsNullOrEmpty(listFDOeuvre) || listFDOeuvre == "")
                        {
                            listFDOeuvre = " Type : "+ m_TypesControleActionFicheDialogue.GetLibelle(item.IdType) +
                                          "\n Question : " + question +
                                          "\n Réponse : " + reponse +
                                          "\n Emetteur : " + emetteur;
                        }
                        else
                        {
                            listFDOeuvre = listFDOeuvre + "\n\n Type : " + m_TypesControleActionFicheDialogue.GetLibelle(item.IdType) +
                                          "\n Question : " + question +
                                          "\n Réponse : " + reponse +
                                          "\n Emetteur : " + emetteur;
                        }
                    }
                }
                return listFDOeuvre;
            }
        }
        /// <summary>
        /// Same construction, keeping only sheets of the InformationCommerciale management block.
        /// </summary>
        public string FD_InformationCommerciale
        {
            get 
            {
                var listFDCommerciale = "";
                foreach (var item in Data.listFicheDialogue)
                {
                    var question = item.Question;
                    var reponse = item.Reponse;

                    if (question != null && question.Length > 200)
                    {
                        question = SplitString(question);
                    }
                    
                    if (reponse != null && reponse.Length > 200)
                    {
                        reponse = SplitString(reponse);
                    }

                    if (item.IdBlocGestion == (short)BlocGestion.InformationCommerciale)
                    {
                        var emetteur = "";
                        using (var serviceHolder = ServiceFactory.CreateService<IUtilisateurService>())
                        {
                            emetteur = serviceHolder.Proxy.GetUtilisateurInfo(item.IdEmetteur).FullName;
                        }
                        if (string.IsNullOrEmpty(listFDCommerciale) || listFDCommerciale == "")
                        {
                            listFDCommerciale = " Type : "+ m_TypesControleActionFicheDialogue.GetLibelle(item.IdType) +
                                                "\n Question : " + question +
                                                "\n Réponse : " + reponse +
                                                "\n Emetteur : " + emetteur;
                        }
                        else
                        {
                            listFDCommerciale = listFDCommerciale + "\n\n Type : " + m_TypesControleActionFicheDialogue.GetLibelle(item.IdType) +
                                                "\n Question : " + question +
                                                "\n Réponse : " + reponse +
                                                "\n Emetteur : " + emetteur;
                        }
                    }
                }
                return listFDCommerciale;
            }
        }
        
        /// <summary>
        /// Same construction, keeping only sheets of the DescriptionPhysique management block.
        /// </summary>
        public string FD_DescriptionPhysique
        {
            get 
            {
                var listFDPhysique = "";
                foreach (var item in Data.listFicheDialogue)
                {
                    var question = item.Question;
                    var reponse = item.Reponse;
                    if (question != null && question.Length > 200)
                    {
                        question = SplitString(question);
                    }
                    
                    if (reponse != null && reponse.Length > 200)
                    {
                        reponse = SplitString(reponse);
                    }
                    if (item.IdBlocGestion == (short)BlocGestion.DescriptionPhysique)
                    {
                        var emetteur = "";
                        using (var serviceHolder = ServiceFactory.CreateService<IUtilisateurService>())
                        {
                            emetteur = serviceHolder.Proxy.GetUtilisateurInfo(item.IdEmetteur).FullName;
                        }
                        if (string.IsNullOrEmpty(listFDPhysique) || listFDPhysique == "")
                        {
                            listFDPhysique = " Type : "+ m_TypesControleActionFicheDialogue.GetLibelle(item.IdType) +
                                                "\n Question : " + question +
                                                "\n Réponse : " + reponse +
                                                "\n Emetteur : " + emetteur;
                        }
                        else
                        {
                            listFDPhysique = listFDPhysique + "\n\n Type : " + m_TypesControleActionFicheDialogue.GetLibelle(item.IdType) +
                                                "\n Question : " + question +
                                                "\n Réponse : " + reponse +
                                                "\n Emetteur : " + emetteur;
                        }
                    }
                }
                
                return listFDPhysique;
            }
        }
        #endregion

        #region Private Method(s)
        /// <summary>
        /// Called by the property observer with the model when IsDeleted changes. Only a change to
        /// deleted does anything: AccesAuteurs and OeuvreData are set to null, each setter raising
        /// its own notification, and Data is notified so bindings read it again. A change back to
        /// not deleted rebuilds nothing; only Reload does that.
        /// </summary>
        public void Model_IsDeletedChanged(EnregistrementViewModel vm)
        {
            if (vm.IsDeleted)
            {
                AccesAuteurs = null;
                OeuvreData = null;
                OnPropertyChanged("Data");
            }
        }
        #endregion

        #region Public properties to disappear
        public ObservableCollection<EnregistrementData.LocalAuteurData> AccesAuteurs
        {
            get
            {
                return m_AccesAuteurs;
            }
            set
            {
                // ObservableCollection compares by reference, so assigning the same instance
                // raises nothing, while any new instance raises AccesAuteurs even if its content
                // is equal.
                if (value != m_AccesAuteurs)
                {
                    m_AccesAuteurs = value;
                    OnPropertyChanged("AccesAuteurs");
                }
            }
        }

        /// <summary>
        /// Null when the record has no work data or has been deleted; the setter notifies only when
        /// the new value differs from the current one by the != operator.
        /// </summary>
        public LocalOeuvreDataViewModel OeuvreData
        {
            get
            {
                return m_OeuvreData;
            }
            set
            {
                if (value != m_OeuvreData)
                {
                    m_OeuvreData = value;
                    OnPropertyChanged("OeuvreData");
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Set only in the constructor; Data, Reload and the deletion handling all go through this
        /// model.
        /// </summary>
        public EnregistrementViewModel Model
        {
            get;
            private set;
        }
        #endregion

        /// <summary>
        /// As an iterator method, its argument checks run on the first MoveNext, not at the call.
        /// It yields consecutive pieces of partLength characters, with a shorter last piece, and
        /// yields nothing for an empty string. For example, "abcde" with 2 gives "ab", "cd", "e".
        /// </summary>
        internal static IEnumerable<string> SplitInParts(string s, int partLength)
        {
            if (s == null)
                throw new ArgumentNullException("s");
            if (partLength <= 0)
                throw new ArgumentException("Part length has to be positive.", "partLength");

            for (var index = 0; index < s.Length; index += partLength)
            {
                // Math.Min keeps the last Substring inside the string: at index 4 of "abcde" with
                // a length of 2, only 1 character is left.
                yield return s.Substring(index, Math.Min(partLength, s.Length - index));
            }
        }
    }
}
