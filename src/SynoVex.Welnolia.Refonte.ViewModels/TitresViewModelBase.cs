/*
 * Manages an ordered list of title rows built from a TitreDetails model: the first row is the main
 * title and the others are parallel titles. Add, edit, delete and move commands change the
 * ObservableCollection. Its CollectionChanged handler marks the list changed and triggers column
 * auto-width. After a move or a delete, the rows at the edges are told to refresh their CanMoveUp
 * and CanMoveDown flags. Model rebuilds a new TitreDetails from the rows on each read. BeginEdit
 * snapshots the titles as SingleTitre copies and CancelEdit rebuilds the rows from them. The
 * nested TitreViewModel edits a single title with its own backup and its check that the label is
 * present.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.TitreDetails;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.Extensions;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    /// <summary>
    /// View model d'un titre multiple.
    /// Le titre principal est le premier élément de la liste <see cref="Titres" />
    /// </summary>
    public class TitresViewModelBase : ViewModelBase, IEditableObject
    {
        #region - Fields -

        /// <summary>
        /// Set by collection changes and edits, and cleared by CancelEdit.
        /// </summary>
        private bool m_IsChanged;
        private readonly string m_HeadingName;
        /// <summary>
        /// Created by the first BeginEdit and reused afterwards; CancelEdit needs it, so BeginEdit
        /// must run first.
        /// </summary>
        private IList<SingleTitre> m_BackupTitres;
        private ICommand m_EditTitreCommand;
        private ICommand m_DeleteTitreCommand;
        private ICommand m_AddTitreCommand;

        #endregion

        #region - Constructors -

        public TitresViewModelBase(TitreDetails model, string headingName)
        {
            // Created before any row is added, since the handlers call TriggerAutoWidth on it.
            AutoWidthViewModel = new AutoWidthViewModel();
            // A null or empty heading falls back to "Titre".
            if (string.IsNullOrEmpty(headingName))
                m_HeadingName = "Titre";
            else
                m_HeadingName = headingName;
            m_Titres = new ObservableCollection<TitreViewModel>();
            if (model != null)
            {
                // Only titles for which IsValid() returns true become rows, so the main title can
                // be dropped and a parallel title can become row 0.
                if (model.Titre.IsValid())
                    m_Titres.Add(new TitreViewModel(this, model.Titre));
                foreach (var singleTitre in model.TitresParalleles)
                {
                    if (singleTitre.IsValid())
                        m_Titres.Add(new TitreViewModel(this, singleTitre));
                }
            }
            // Subscribed only after the initial rows are added, so loading the model does not set
            // IsChanged.
            m_Titres.CollectionChanged += Titres_CollectionChanged;
        }

        private void Titres_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Fires for every add, remove, swap and clear, so any structural change marks the list
            // as changed and refreshes the combined Titre text.
            IsChanged = true;
            OnPropertyChanged("Titre");
            AutoWidthViewModel.TriggerAutoWidth();
        }

        #endregion

        #region - Gestion des titres -

        private void AddTitre()
        {
            // A blank row (null model) is built first and only joins the list if the dialog
            // returns true; a cancelled or closed dialog discards it.
            var item = new TitreViewModel(this, null);
            bool? dialogResult = item.ExecuteDialog("ProfilDescriptionPhysiqueTitre", "DialogWindow", "Nouveau titre");
            if (dialogResult.HasValue && dialogResult.Value)
            {
                int previousTitresCount = m_Titres.Count;
                m_Titres.Add(item);
                // The former last row can now move down, so it is told to refresh; with 2 rows
                // before the add, row 1 is refreshed.
                if (previousTitresCount > 0)
                    m_Titres[previousTitresCount - 1].OnMoveabilityChanged();
                // The add label changes from "Ajouter un titre" to "Ajouter un titre parallèle"
                // once the list is no longer empty.
                OnPropertyChanged("AddOperation");
                AutoWidthViewModel.TriggerAutoWidth();
            }
        }

        private void EditTitre(TitreViewModel item)
        {
            // The row is edited in place and the collection does not change, so IsChanged, Titre
            // and the column widths have to be updated by hand on success.
            bool? dialogResult = item.ExecuteDialog("ProfilDescriptionPhysiqueTitre", "DialogWindow", "Edition du titre");
            if (dialogResult.HasValue && dialogResult.Value)
            {
                IsChanged = true;
                OnPropertyChanged("Titre");
                AutoWidthViewModel.TriggerAutoWidth();
            }
        }

        private void DeleteTitre(TitreViewModel item)
        {
            // The index is taken before removal; a row not in the list gives -1, and then neither
            // refresh branch runs.
            var index = m_Titres.IndexOf(item);
            m_Titres.Remove(item);
            if (m_Titres.Count > 0)
            {
                // If row 0 was removed, the new first row can no longer move up.
                if (index == 0)
                    m_Titres[index].OnMoveabilityChanged();
                // If the last row was removed, index now equals Count; for example, deleting row 2
                // of 3 leaves Count 2, and row 1 loses its move-down option.
                if (index == m_Titres.Count)
                    m_Titres[index - 1].OnMoveabilityChanged();
            }
            OnPropertyChanged("AddOperation");
        }

        public string AddOperation
        {
            // The label depends only on whether the list is empty; DeleteTitre and AddTitre raise
            // it after changing the count.
            get { return m_Titres.Count == 0 ? "Ajouter un titre" : "Ajouter un titre parallèle"; }
        }

        public ICommand EditTitreCommand
        {
            get
            {
                // Commands are created lazily and cached, so every row that forwards to them
                // shares one instance.
                if (m_EditTitreCommand == null)
                    m_EditTitreCommand = new DelegateCommand<TitreViewModel>(EditTitre);
                return m_EditTitreCommand;
            }
        }

        public ICommand DeleteTitreCommand
        {
            get
            {
                if (m_DeleteTitreCommand == null)
                    m_DeleteTitreCommand = new DelegateCommand<TitreViewModel>(DeleteTitre);
                return m_DeleteTitreCommand;
            }
        }

        public ICommand AddTitreCommand
        {
            get
            {
                if (m_AddTitreCommand == null)
                    m_AddTitreCommand = new DelegateCommand(AddTitre);
                return m_AddTitreCommand;
            }
        }

        /// <summary>
        /// False for null and for a row not in the list, since IndexOf returns -1.
        /// </summary>
        private bool CanMoveUp(TitreViewModel item)
        {
            if (item == null)
                return false;
            return m_Titres.IndexOf(item) > 0;
        }

        private void SwapTitres(int index1, int index2)
        {
            // Both indices must be in range; the command guards ensure this for MoveUp and
            // MoveDown.
            m_Titres.Swap(index1, index2);
            // IL FAUT SIGNALER QUE LES 2 ONT CHANGÉ POUR Y INCLURE/EXCLURE le BOUTON MOVEUP/MOVEDOWN
            m_Titres[index1].OnMoveabilityChanged();
            m_Titres[index2].OnMoveabilityChanged();
        }

        private void MoveUp(TitreViewModel item)
        {
            // Relies on the CanMoveUp guard of the command, which keeps index1 at 1 or more so
            // index2 is valid.
            int index1 = m_Titres.IndexOf(item);
            int index2 = index1 - 1;
            SwapTitres(index1, index2);
        }

        private bool CanMoveDown(TitreViewModel item)
        {
            if (item == null)
                return false;
            var index = m_Titres.IndexOf(item);
            // True only for rows from index 0 up to Count - 2; the last row and rows not in the
            // list give false.
            return index >= 0 && index < m_Titres.Count - 1;
        }

        private void MoveDown(TitreViewModel item)
        {
            // Relies on the CanMoveDown guard to keep index1 + 1 inside the list.
            int index1 = m_Titres.IndexOf(item);
            int index2 = index1 + 1;
            SwapTitres(index1, index2);
        }

        #endregion

        #region - Conversion ViewModel<=>Model -

        public TitreDetails Model
        {
            get
            {
                // An empty list maps to a null model rather than to an empty TitreDetails.
                if (Titres.Count == 0)
                    return null;
                var model = new TitreDetails();
                bool hasPremierTitre = false;
                // Rows are read in list order: for rows A, B, C, A becomes Titre and B, C become
                // TitresParalleles.
                foreach (var titreVm in Titres)
                {
                    if (hasPremierTitre)
                        model.TitresParalleles.Add(titreVm.Model);
                    else
                    {
                        model.Titre = titreVm.Model;
                        hasPremierTitre = true;
                    }
                }
                return model;
            }
        }

        #endregion

        #region - Propriétés liées au modèle -

        public string Titre
        {
            get
            {
                var builder = new StringBuilder();
                // Each row's formatted title is added through AppendNextLineIf, in list order.
                foreach (var titre in Titres)
                    builder.AppendNextLineIf(titre.Titre);
                return builder.ToString();
            }
        }

        private readonly ObservableCollection<TitreViewModel> m_Titres;

        public ObservableCollection<TitreViewModel> Titres
        {
            get { return m_Titres; }
        }

        #endregion

        #region - Suivi de changement -

        public bool IsChanged
        {
            get { return m_IsChanged; }
            set
            {
                if (value != m_IsChanged)
                {
                    m_IsChanged = value;
                    OnPropertyChanged("IsChanged");
                }
            }
        }

        #endregion

        private ICommand m_MoveUpTitreCommand;

        public ICommand MoveUpTitreCommand
        {
            get
            {
                if (m_MoveUpTitreCommand == null)
                    m_MoveUpTitreCommand = new DelegateCommand<TitreViewModel>(MoveUp, CanMoveUp);
                return m_MoveUpTitreCommand;
            }
        }

        private ICommand m_MoveDownTitreCommand;

        private ICommand MoveDownTitreCommand
        {
            get
            {
                if (m_MoveDownTitreCommand == null)
                    m_MoveDownTitreCommand = new DelegateCommand<TitreViewModel>(MoveDown, CanMoveDown);
                return m_MoveDownTitreCommand;
            }
        }

        #region - public Properties -

        /// <summary>
        /// gestion de l'autoredimensionnement des colonnes
        /// </summary>
        public AutoWidthViewModel AutoWidthViewModel { get; private set; }

        /// <summary>
        /// nom de la colonne d'édition du titre
        /// </summary>
        public string HeadingName
        {
            get { return m_HeadingName; }
        }
        #endregion

        #region - Public methods -

        public void BeginEdit()
        {
            // The list is reused between edits; each entry is a new SingleTitre from the row's
            // Model, so later row edits do not alter the snapshot.
            if (m_BackupTitres == null)
                m_BackupTitres = new List<SingleTitre>();
            else
                m_BackupTitres.Clear();
            foreach (var titreItem in Titres)
                m_BackupTitres.Add(titreItem.Model);
        }

        public void CancelEdit()
        {
            // Clear and each Add raise CollectionChanged, which sets IsChanged, so it is reset at
            // the end; the old row instances are replaced, not restored.
            Titres.Clear();
            foreach (var titre in m_BackupTitres)
                Titres.Add(new TitreViewModel(this, titre));
            IsChanged = false;
        }

        public void EndEdit()
        {
        }

        #endregion

        /// <summary>
        /// Edits a single title in its own fields and builds a SingleTitre copy only on request.
        /// Move, edit and delete are forwarded to the parent's shared commands. The label is the
        /// only required field.
        /// </summary>
        public class TitreViewModel : ViewModelBase, IEditableObject, IDataErrorInfo
        {
            #region - Fields -

            private readonly TitresViewModelBase m_ParentViewModel;
            private string m_TermeRejete;
            private string m_TermeCache;
            private string m_Libelle;
            private string m_SousTitre1;
            private string m_SousTitre2;
            private ICommand m_CloseDialogCommand;

            #endregion

            #region - Constructors -

            /// <summary>
            /// A null model leaves every field null; AddTitre uses this to create a blank row.
            /// </summary>
            public TitreViewModel(TitresViewModelBase parentViewModel, SingleTitre model)
            {
                m_ParentViewModel = parentViewModel;
                if (model != null)
                {
                    m_Libelle = model.Libelle;
                    m_TermeCache = model.TermeCache;
                    m_TermeRejete = model.TermeRejete;
                    m_SousTitre1 = model.SousTitre1;
                    m_SousTitre2 = model.SousTitre2;
                }
            }

            #endregion

            #region - Conversion ViewModel<=>Model -

            public SingleTitre Model
            {
                get
                {
                    return
                        new SingleTitre
                        {
                            Libelle = Libelle,
                            TermeRejete = TermeRejete,
                            TermeCache = TermeCache,
                            SousTitre1 = SousTitre1,
                            SousTitre2 = SousTitre2
                        };
                }
            }

            #endregion

            #region - Propriétés liées au modèle -

            /// <summary>
            /// Joins the rejected term, the label and the sub-titles. For example, "Le", "Chat" and
            /// "roman" give "Le Chat : roman", while "L'" and "Arbre" give "L'Arbre", because a
            /// space follows only a letter.
            /// </summary>
            public string Titre
            {
                get
                {
                    var result = new StringBuilder();
                    if (!string.IsNullOrEmpty(TermeRejete))
                    {
                        result.Append(TermeRejete);
                        if (char.IsLetter(result[result.Length - 1]))
                            result.Append(' ');
                    }
                    result.Append(Libelle);
                    if (!string.IsNullOrEmpty(SousTitre1))
                    {
                        // The separator is only added after existing text, so with no label and no
                        // rejected term the sub-title stands alone.
                        if (result.Length > 0)
                            result.Append(" : ");
                        result.Append(SousTitre1);
                    }
                    if (!string.IsNullOrEmpty(SousTitre2))
                    {
                        if (result.Length > 0)
                            result.Append(" : ");
                        result.Append(SousTitre2);
                    }
                    return result.ToString();
                }
            }

            public string TermeRejete
            {
                get { return m_TermeRejete; }
                set
                {
                    if (value != m_TermeRejete)
                    {
                        m_TermeRejete = value;
                        OnPropertyChanged("TermeRejete");
                        OnPropertyChanged("Titre");
                    }
                }
            }

            public string TermeCache
            {
                get { return m_TermeCache; }
                set
                {
                    if (value != m_TermeCache)
                    {
                        m_TermeCache = value;
                        // TermeCache is not part of the Titre text, so only its own change is
                        // raised.
                        OnPropertyChanged("TermeCache");
                    }
                }
            }

            public string Libelle
            {
                get { return m_Libelle; }
                set
                {
                    if (value != m_Libelle)
                    {
                        m_Libelle = value;
                        OnPropertyChanged("Libelle");
                        OnPropertyChanged("Titre");
                    }
                }
            }

            public string SousTitre1
            {
                get { return m_SousTitre1; }
                set
                {
                    if (value != m_SousTitre1)
                    {
                        m_SousTitre1 = value;
                        OnPropertyChanged("SousTitre1");
                        OnPropertyChanged("Titre");
                    }
                }
            }

            public string SousTitre2
            {
                get { return m_SousTitre2; }
                set
                {
                    if (value != m_SousTitre2)
                    {
                        m_SousTitre2 = value;
                        OnPropertyChanged("SousTitre2");
                        OnPropertyChanged("Titre");
                    }
                }
            }

            #endregion

            #region - Propriétés de définition de l'IHM -

            /// <summary>
            /// OK of the title dialog: closes it once the title is valid.
            /// </summary>
            public ICommand CloseDialogCommand
            {
                get { return m_CloseDialogCommand ?? (m_CloseDialogCommand = new DelegateCommand(() => this.EndDialog(true), IsValid)); }
            }

            public ICommand EditCommand
            {
                // Each row exposes the parent's single command instance; the row to act on arrives
                // as the TitreViewModel parameter.
                get { return m_ParentViewModel.EditTitreCommand; }
            }

            public ICommand DeleteCommand
            {
                get { return m_ParentViewModel.DeleteTitreCommand; }
            }

            public ICommand MoveUpCommand
            { get { return m_ParentViewModel.MoveUpTitreCommand; } }

            public ICommand MoveDownCommand
            { get { return m_ParentViewModel.MoveDownTitreCommand; } }
            
            /// <summary>
            /// Recomputed from the row's current position on each read; OnMoveabilityChanged raises
            /// it after a move or a delete.
            /// </summary>
            public bool CanMoveUp
            { get { return m_ParentViewModel.CanMoveUp(this); } }

            public bool CanMoveDown
            { get { return m_ParentViewModel.CanMoveDown(this); } }
            #endregion

            /// <summary>
            /// The parent calls this on the rows whose position at the edge of the list may have
            /// changed, so bound move buttons re-query their state.
            /// </summary>
            public void OnMoveabilityChanged()
            {
                OnPropertyChanged("CanMoveUp");
                OnPropertyChanged("CanMoveDown");
                OnPropertyChanged("Titre");
            }

            #region - Sauvegarde et restauration -

            private string m_BackupTermeRejete;
            private string m_BackupTermeCache;
            private string m_BackupLibelle;
            private string m_BackupSousTitre1;
            private string m_BackupSousTitre2;

            public void BeginEdit()
            {
                // The parent's dialog edits the row in place; this snapshot is what CancelEdit
                // restores.
                m_BackupTermeRejete = TermeRejete;
                m_BackupTermeCache = TermeCache;
                m_BackupLibelle = Libelle;
                m_BackupSousTitre1 = SousTitre1;
                m_BackupSousTitre2 = SousTitre2;
            }

            public void CancelEdit()
            {
                // Restoring through the setters raises notifications, including Titre, for each
                // value that actually differs.
                TermeRejete = m_BackupTermeRejete;
                TermeCache = m_BackupTermeCache;
                Libelle = m_BackupLibelle;
                SousTitre1 = m_BackupSousTitre1;
                SousTitre2 = m_BackupSousTitre2;
            }

            public void EndEdit()
            {
            }

            #endregion


            #region - Validation des propriétés -

            public string Error
            {
                // The label is the only column checked, so the whole row error is the label error.
                get { return this["Libelle"]; }
            }

            public string this[string columnName]
            {
                get
                {
                    // The label must pass IsNonWhiteSpace; other columns always yield an empty
                    // string.
                    if (columnName == "Libelle")
                        if (!Libelle.IsNonWhiteSpace())
                            return "Le libellé d'un titre est obligatoire";
                    return string.Empty;
                }
            }
            #endregion

            private bool IsValid()
            {
                // A null or empty Error counts as valid; this gates CloseDialogCommand, so the
                // dialog cannot be confirmed without a label.
                return string.IsNullOrEmpty(Error);
            }
        }
    }
}
