/*
 * Backs the editing of one bloc titre. The constructor stores the BlocTitreTransitionalModel and
 * wires the caller's save command, reload command and titre-forme callback. It then builds the
 * fiche-dialogue view models and the oeuvre search commands. The oeuvre part is a set of flags
 * (search visible, result visible, can search, can delete link) that InitAsOeuvreExNihilo,
 * InitAsLienOeuvre, ShowRechercherOeuvre and HideRechercherOeuvre switch together.
 * LiaisonTitreFormeListModel and ContributionsAuteursListVM are assigned after construction; both
 * feed the aggregated Error text, and the titre-forme list also gates ValidateTitreFormeCommand.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.Models.Enregistrement;
using SynoVex.Welnolia.Refonte.Search.Auteur;
using SynoVex.Welnolia.Refonte.ViewModels.Auteur;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    /// <summary>
    /// View model for a single set of bloc titre fields (that is, a single titre, auteurList, OeuvreLienList, TitreFormeLiaslienList and mentionList
    /// generic when editing a Bloc Titre via LiaisonEnregistrement
    /// </summary>
    public class BlocTitreTransitionalEditViewModel : ViewModelBase, System.ComponentModel.IDataErrorInfo
    {
        #region

        #region Fiches dialogues
        public OpenFichesDialogueViewModel OpenFichesDialogueLienOeuvre { get; private set; }
        public OpenFichesDialogueViewModel OpenFichesDialogueTitreForme { get; private set; }
        public OpenFichesDialogueViewModel OpenFichesDialogueTitre { get; private set; }
        public OpenFichesDialogueViewModel OpenFichesDialogueAuteur { get; private set; }
        public OpenFichesDialogueViewModel OpenFichesDialogueMentions { get; private set; }
        public OpenFichesDialogueViewModel OpenFichesDialogueTitreEnsembleList { get; private set; }
        
        /// <summary>
        /// Creates one dialogue view model per control action type for the same record, then
        /// reloads each from the same list. LienOeuvre, Titre, Auteur and Mentions are tied to
        /// rangTitre; TitreForme and TitreEnsembleList are built without a title rank. Every
        /// instance exists before any Reload call runs.
        /// </summary>
        private void InitializeFichesDialogue(IList<EnregistrementFD> ficheDialogueList, short rangTitre, int idEnregistrement)
        {
            OpenFichesDialogueLienOeuvre = new OpenFichesDialogueViewModel(idEnregistrement, TypeControleAction.FdCProblemeLienOeuvre, rangTitre);
            OpenFichesDialogueTitreForme = new OpenFichesDialogueViewModel(idEnregistrement, TypeControleAction.FdCProblemeTitreForme);
            OpenFichesDialogueTitre = new OpenFichesDialogueViewModel(idEnregistrement, TypeControleAction.FdCProblemeTitre, rangTitre);
            OpenFichesDialogueAuteur = new OpenFichesDialogueViewModel(idEnregistrement, TypeControleAction.FdCProblemeAuteur, rangTitre);
            OpenFichesDialogueMentions = new OpenFichesDialogueViewModel(idEnregistrement, TypeControleAction.FdCProblemeMentions, rangTitre);
            OpenFichesDialogueTitreEnsembleList = new OpenFichesDialogueViewModel(idEnregistrement,TypeControleAction.FdCProblemeTitreEnsembleList);
            OpenFichesDialogueLienOeuvre.Reload(ficheDialogueList);
            OpenFichesDialogueTitreForme.Reload(ficheDialogueList);
            OpenFichesDialogueTitre.Reload(ficheDialogueList);
            OpenFichesDialogueAuteur.Reload(ficheDialogueList);
            OpenFichesDialogueMentions.Reload(ficheDialogueList);
            OpenFichesDialogueTitreEnsembleList.Reload(ficheDialogueList);
        }
        #endregion
        #region Oeuvre
        public ICommand RechercherOeuvreExistanteCommand { get; private set; }

        private bool m_CanRechercherOeuvreExistante;
        /// <summary>
        /// Like the other properties here, the setter raises PropertyChanged only when the value
        /// actually changes, so assigning the same value leaves bindings untouched. The private
        /// setter means only the methods of this class change it.
        /// </summary>
        public bool CanRechercherOeuvreExistante
        {
            get { return m_CanRechercherOeuvreExistante; }
            private set
            {
                if (value != m_CanRechercherOeuvreExistante)
                {
                    m_CanRechercherOeuvreExistante = value;
                    OnPropertyChanged("CanRechercherOeuvreExistante");
                }
            }
        }

        private bool m_IsRechercherOeuvreVisible;
        public bool IsRechercherOeuvreVisible
        {
            get { return m_IsRechercherOeuvreVisible; }
            set
            {
                if (value != m_IsRechercherOeuvreVisible)
                {
                    m_IsRechercherOeuvreVisible = value;
                    OnPropertyChanged("IsRechercherOeuvreVisible");
                }
            }
        }

        private string m_TitresOeuvre;
        public string TitresOeuvre
        {
            get { return m_TitresOeuvre; }
            set
            {
                if (value != m_TitresOeuvre)
                {
                    m_TitresOeuvre = value;
                    OnPropertyChanged("TitresOeuvre");
                }
            }
        }

        /// <summary>
        /// Set to true after the query is cleared so a bound view can move focus to the titles
        /// field. Because unchanged values are ignored, it must become false again before a later
        /// true raises a notification.
        /// </summary>
        private bool m_IsTitresOeuvreFocused;
        public bool IsTitresOeuvreFocused
        {
            get { return m_IsTitresOeuvreFocused; }
            set
            {
                if (value != m_IsTitresOeuvreFocused)
                {
                    m_IsTitresOeuvreFocused = value;
                    OnPropertyChanged("IsTitresOeuvreFocused");
                }
            }
        }

        private string m_AuteursOeuvre;
        public string AuteursOeuvre
        {
            get { return m_AuteursOeuvre; }
            set
            {
                if (value != m_AuteursOeuvre)
                {
                    m_AuteursOeuvre = value;
                    OnPropertyChanged("AuteursOeuvre");
                }
            }
        }

        private bool m_IsRechercherOeuvreResultVisible;
        public bool IsRechercherOeuvreResultVisible
        {
            get { return m_IsRechercherOeuvreResultVisible; }
            set
            {
                if (value != m_IsRechercherOeuvreResultVisible)
                {
                    m_IsRechercherOeuvreResultVisible = value;
                    OnPropertyChanged("IsRechercherOeuvreResultVisible");
                }
            }
        }

        public ICommand RechercherOeuvreCommand { get; set; }

        public ICommand ReinitOeuvreQueryCommand { get; private set; }

        public ICommand AbandonnerOeuvreQueryCommand { get; set; }

        public ICommand SupprimerLienOeuvreCommand { get; set; }

        private bool m_CanSupprimerLienOeuvre;
        public bool CanSupprimerLienOeuvre
        {
            get { return m_CanSupprimerLienOeuvre; }
            private set
            {
                if (value != m_CanSupprimerLienOeuvre)
                {
                    m_CanSupprimerLienOeuvre = value;
                    OnPropertyChanged("CanSupprimerLienOeuvre");
                }
            }
        }

        public ICommand ValiderLienOeuvreCommand { get; set; }

        private string m_ValiderLienOeuvreCaption;
        public string ValiderLienOeuvreCaption
        {
            get { return m_ValiderLienOeuvreCaption; }
            private set
            {
                if (value != m_ValiderLienOeuvreCaption)
                {
                    m_ValiderLienOeuvreCaption = value;
                    OnPropertyChanged("ValiderLienOeuvreCaption");
                }
            }
        }

        /// <summary>
        /// Only these two oeuvre commands are built here. The search button opens the query and the
        /// reset button clears it; the other oeuvre commands have public setters and start out null
        /// here.
        /// </summary>
        private void InitializeLiaisonOeuvre()
        {
            RechercherOeuvreExistanteCommand = new DelegateCommand(ShowRechercherOeuvre);
            ReinitOeuvreQueryCommand = new DelegateCommand(ResetAndShowOeuvreQuery);
        }

        /// <summary>
        /// Clears both criteria and requests focus but, unlike ShowRechercherOeuvre, leaves the
        /// visibility flags and CanRechercherOeuvreExistante as they are.
        /// </summary>
        private void ResetAndShowOeuvreQuery()
        {
            TitresOeuvre = "";
            AuteursOeuvre = "";
            IsTitresOeuvreFocused = true;
        }

        /// <summary>
        /// State for an oeuvre created without a link: there is no link to delete, no result list
        /// and searching is allowed. The caption tells the user that validating creates the oeuvre.
        /// </summary>
        public void InitAsOeuvreExNihilo()
        {
            CanSupprimerLienOeuvre = false;
            IsRechercherOeuvreResultVisible = false;
            CanRechercherOeuvreExistante = true;
            ValiderLienOeuvreCaption = "Valider création ex-nihilo";
        }

        /// <summary>
        /// Mirror of InitAsOeuvreExNihilo for an existing link: deleting is allowed and results are
        /// shown, while starting a new search is disabled.
        /// </summary>
        public void InitAsLienOeuvre()
        {
            CanSupprimerLienOeuvre = true;
            IsRechercherOeuvreResultVisible = true;
            CanRechercherOeuvreExistante = false;
            ValiderLienOeuvreCaption = "Valider lien œuvre";
        }

        public bool CanRechercherOeuvre()
        {
            // True when at least one criterion has non-whitespace text. For example, TitresOeuvre
            // " " with AuteursOeuvre "X" gives true, and both null or blank gives false.
            return !string.IsNullOrWhiteSpace(TitresOeuvre) || !string.IsNullOrWhiteSpace(AuteursOeuvre);
        }

        //Pour afficher la query au sein du control
        public void ShowRechercherOeuvre()
        {
            // Disables the search button while the query is open, clears previous criteria and
            // asks for focus. HideRechercherOeuvre undoes the visibility and button changes.
            CanRechercherOeuvreExistante = false;
            TitresOeuvre = "";
            AuteursOeuvre = "";
            IsRechercherOeuvreVisible = true;
            IsTitresOeuvreFocused = true;
        }

        /// <summary>
        /// Closes both the query and the result areas and re-enables the search button, but keeps
        /// whatever criteria were typed.
        /// </summary>
        public void HideRechercherOeuvre()
        {
            IsRechercherOeuvreVisible = false;
            IsRechercherOeuvreResultVisible = false;
            CanRechercherOeuvreExistante = true;
        }

        #endregion

        #region TitreForme
        private LiaisonTitreFormeListModel m_LiaisonTitreFormeListModel;
        public LiaisonTitreFormeListModel LiaisonTitreFormeListModel
        {
            get { return m_LiaisonTitreFormeListModel; }
            set
            {
                if (value != m_LiaisonTitreFormeListModel)
                {
                    m_LiaisonTitreFormeListModel = value;
                    OnPropertyChanged("LiaisonTitreFormeListModel");
                }
            }
        }

        public ICommand ValidateTitreFormeCommand { get; private set; }

        private void ValidateTitreForme()
        {
            // Runs the callback passed to the constructor. The command's can-execute guard keeps
            // this from being offered while the titre-forme list is missing or reports an error.
            m_OnTitreFormeValidated.Invoke();
        }

        /// <summary>
        /// False while no list model is assigned or while its Error text is non-empty; a null or
        /// empty Error counts as valid.
        /// </summary>
        private bool CanValidateTitreForme
        {
            get { return LiaisonTitreFormeListModel != null && string.IsNullOrEmpty(LiaisonTitreFormeListModel.Error); }
        }

        private Action m_OnTitreFormeValidated;
        #endregion

        #region Auteur

        /// <summary>
        /// Its Error is included in this view model's Error but does not gate
        /// ValidateTitreFormeCommand, which looks only at the titre-forme list.
        /// </summary>
        private ContributionAuteurListViewModel m_ContributionsAuteursListVM;
        public ContributionAuteurListViewModel ContributionsAuteursListVM
        {
            get { return m_ContributionsAuteursListVM; }
            set
            {
                if (value != m_ContributionsAuteursListVM)
                {
                    m_ContributionsAuteursListVM = value;
                    OnPropertyChanged("ContributionsAuteursListVM");
                }
            }
        }

        #endregion

        /// <summary>
        /// Reads and writes the backing field declared after the region, with the same change-only
        /// notification as the other properties.
        /// </summary>
        public bool CreateOeuvreDeriveePossible
        {
            get
            {
                return m_CreateOeuvreDeriveePossible;
            }

            set
            {
                if (value != m_CreateOeuvreDeriveePossible)
                {
                    m_CreateOeuvreDeriveePossible = value;
                    OnPropertyChanged("CreateOeuvreDeriveePossible");
                }
            }
        }
        ///<summary>
        /// Commande pour saisir un titre complet (TitreForme, Auteurs) d'un coup
        ///</summary>
        public ICommand SaveCommand { get; private set; }

        /// <summary>
        /// Both this command and SaveCommand come from the constructor, so what they do and when
        /// they can execute are decided by the caller.
        /// </summary>
        public ICommand ReloadCommand { get; private set; }

        #endregion



        private bool m_CreateOeuvreDeriveePossible;

        public BlocTitreTransitionalEditViewModel(BlocTitreTransitionalModel blocTitreTransitionalModel
        , Action onTitreFormeValidated
        , IList<EnregistrementFD> ficheDialogueList, short rangTitre
        , ICommand saveCommand, ICommand reloadCommand)
        {
            // The model is stored first, and its IdEnregistrement is read before the dialogues are
            // built, so the model passed in must not be null.
            BlocTitreModel = blocTitreTransitionalModel;

            // The guard is a lambda, so CanValidateTitreForme is evaluated each time it is queried
            // rather than fixed at construction, when no list model is assigned yet.
            ValidateTitreFormeCommand = new DelegateCommand(ValidateTitreForme, () => { return CanValidateTitreForme; });
            m_OnTitreFormeValidated = onTitreFormeValidated;

            SaveCommand = saveCommand;
            ReloadCommand = reloadCommand;

            var idEnregistrement = blocTitreTransitionalModel.IdEnregistrement;
            InitializeFichesDialogue(ficheDialogueList, rangTitre, idEnregistrement);
            InitializeLiaisonOeuvre();
        }
        public BlocTitreTransitionalModel BlocTitreModel { get; private set; }


        /// <summary>
        /// Joins the titre-forme list errors and the author contribution errors through
        /// AppendLineIf. A part is skipped while it is unassigned, so with neither set the result
        /// is an empty string.
        /// </summary>
        public string Error
        {
            get
            {
                var errorText = new System.Text.StringBuilder();

                if (LiaisonTitreFormeListModel != null)
                    SynoVex.Utility.StringBuilderUtils.AppendLineIf(errorText, LiaisonTitreFormeListModel.Error);

                if (ContributionsAuteursListVM != null)
                    SynoVex.Utility.StringBuilderUtils.AppendLineIf(errorText, ContributionsAuteursListVM.Error);

                return errorText.ToString();
            }
        }

        /// <summary>
        /// Returns null for every column, so no single property reports an error and validation
        /// text is exposed only through Error.
        /// </summary>
        public string this[string columnName]
        {
            get { return null; }
        }
    }

    /// <summary>
    /// Adds no behaviour of its own: it forwards the selection and the single-selection flag to
    /// AuteurPickerViewModel, with the flag defaulting to false.
    /// </summary>
    public class ContributionAuteur_AuteurPickerViewModel : SynoVex.Welnolia.Refonte.ViewModels.Auteur.AuteurPickerViewModel
    {
        public ContributionAuteur_AuteurPickerViewModel(ICollection<int> selection, bool? isSingleSelection = false)
            : base(selection, isSingleSelection)
        {
        }
    }
}
