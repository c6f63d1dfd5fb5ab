/*
 * Keeps the list of open Fiche Dialogue detail view models for one enregistrement and lets the
 * user create a new fiche. Reload fills the list from the models it is given, keeping only the
 * configured type when one is set. The new-fiche command opens NewFicheDialogueViewModel and adds
 * the created fiche to the list. This command is disabled while any listed fiche is an open
 * question.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

using SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;
using SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    /// <summary>
    /// ViewModel pour afficher dans une vue les Fiches Dialogues en cours de traitement
    /// </summary>
    public class OpenFichesDialogueViewModel : ViewModelBase
    {
        /// <summary>
        /// When null, Reload keeps fiches of every type. It is also passed to the new-fiche dialog,
        /// where a null value makes the type editable.
        /// </summary>
        private readonly short? m_IdTypeControleAction;
        private readonly int m_IdEnregistrement;
        /// <summary>
        /// Only passed on to the new-fiche dialog.
        /// </summary>
        private short? m_RangTitre;

        /// <summary>
        /// Commande de création d'une nouvelle FD
        /// </summary>
        public ICommand NewFicheDialogueCommand { get; private set; }

        // Collection des FD ouvertes
        private readonly ObservableCollection<EnregistrementFDDetailsViewModel> m_List = new ObservableCollection<EnregistrementFDDetailsViewModel>();

        public OpenFichesDialogueViewModel(int idEnregistrement, short? idTypeControleAction = null, short? rangTitre = null)
        {
            m_IdEnregistrement = idEnregistrement;
            m_IdTypeControleAction = idTypeControleAction;
            m_RangTitre = rangTitre;

            NewFicheDialogueCommand = new DelegateCommand(ExecuteNewFicheDialogue, CanExecuteNewFicheDialogue);
        }

        public void Reload(IList<EnregistrementFD> list)
        {
            // The list is cleared and rebuilt in place, so bindings keep the same collection
            // instance.
            m_List.Clear();
            foreach (var model in list)
            {
                //Les questions ouvertes
                if (m_IdTypeControleAction == null || model.IdType == m_IdTypeControleAction.Value )
                {
                    m_List.Add(new EnregistrementFDDetailsViewModel(model));
                }
            }
            // HasOpenQuestions is computed on read, so every change to the list must raise this
            // notification by hand.
            OnPropertyChanged("HasOpenQuestions");
        }

        /// <summary>
        /// Obtient la collection des FD ouvertes
        /// </summary>
        public ObservableCollection<EnregistrementFDDetailsViewModel> List
        {
            get { return m_List; }
        }

        /// <summary>
        /// Obtient une valeur indiquant si au moins une des FD de la liste est de type Question
        /// </summary>
        public bool HasOpenQuestions
        {
            get
            {
                // The list is scanned on each read and the first open question found returns true;
                // an empty list returns false.
                foreach (var vm in m_List)
                {
                    if (vm.IsOpenQuestion)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        private void ExecuteNewFicheDialogue()
        {
            var vm = new NewFicheDialogueViewModel(m_IdEnregistrement, m_IdTypeControleAction, m_RangTitre);
            // The fiche is added only when the dialog returns true, which
            // NewFicheDialogueViewModel produces only after it has set NewEnregistrementFD.
            if (vm.ExecuteDialog("NewFicheDialogue", "DialogWindow", "Nouvelle Fiche Dialogue").GetValueOrDefault())
            {
                m_List.Add(new EnregistrementFDDetailsViewModel(vm.NewEnregistrementFD));
                OnPropertyChanged("HasOpenQuestions");
            }
        }

        private bool CanExecuteNewFicheDialogue()
        {
            // Once an open question is listed, no further fiche can be created until a Reload
            // removes it.
            return !HasOpenQuestions;
        }
    }
}
