/*
 * Edits an ordered list of EAN/ISBN numbers. Each number is wrapped in an EanItemViewModel that
 * checks itself against the parent's Allowed flags, and the parent keeps the items in an
 * observable collection. Add and edit open a dialog for one item, while delete and move change the
 * collection directly. After each of these, the neighbours affected are told to re-read
 * CanMoveUp/CanMoveDown. Collection changes mark the list as changed and refresh Text and Items,
 * and the parent's IDataErrorInfo joins the item errors with a case-insensitive duplicate check.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Text;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class EanListViewModel
        : ViewModelBase
        , IDataErrorInfo
        , IEditableObject
    {
        #region Context

        /// <summary>
        /// One number of the list. It holds its parent to read the Allowed flags, to forward the
        /// parent's shared commands and to ask the parent whether it can move, so a row can bind
        /// everything it needs on the item itself.
        /// </summary>
        public class EanItemViewModel
            : ViewModelBase
            , IEditableObject
            , IDataErrorInfo
        {
            private readonly EanListViewModel m_ParentViewModel;

            private ICommand m_CloseDialogCommand;

            public EanItemViewModel(EanListViewModel parentViewModel, String model)
            {
                m_ParentViewModel = parentViewModel;
                // The value may be null, because AddEanItem creates an item with a null value for
                // the user to fill in.
                m_Libelle = model;
            }

            #region Properties

            public String InputLabel
            {
                get
                {
                    // The enum text of the flags value is used, so a combined value such as EAN |
                    // ISBN13 shows as "EAN, ISBN13: ".
                    return String.Format("{0}: ", m_ParentViewModel.m_Allowed);
                }
            }

            private String m_Libelle;

            public String Libelle
            {
                get
                {
                    return m_Libelle;
                }
                set
                {
                    m_Libelle = value;
                    // Raises PropertyChanged on every assignment, even when the value is the same
                    // as before.
                    OnPropertyChanged(() => Libelle);
                }
            }

            #endregion

            /// <summary>
            /// OK of the "EanItem" dialog: closes it once the number is valid.
            /// </summary>
            public ICommand CloseDialogCommand
            {
                get
                {
                    // Created on first read and then reused. OK is enabled only while
                    // CanCloseDialog finds no validation error, and it calls EndDialog with true.
                    return m_CloseDialogCommand ??
                           (m_CloseDialogCommand = new DelegateCommand(() => this.EndDialog(true), CanCloseDialog));
                }
            }

            /// <summary>
            /// Edit, delete and the two moves forward to the parent's commands, which take an
            /// EanItemViewModel parameter, so all rows share one instance of each command.
            /// </summary>
            public ICommand EditCommand
            {
                get
                {
                    return m_ParentViewModel.EditEanItemCommand;
                }
            }

            public ICommand DeleteCommand
            {
                get
                {
                    return m_ParentViewModel.DeleteEanItemCommand;
                }
            }

            public ICommand MoveUpCommand
            {
                get
                {
                    return m_ParentViewModel.MoveUpEanItemCommand;
                }
            }

            public ICommand MoveDownCommand
            {
                get
                {
                    return m_ParentViewModel.MoveDownEanItemCommand;
                }
            }

            /// <summary>
            /// Worked out from the item's current position in the parent list. A change of position
            /// does not notify by itself, so the parent calls OnMoveabilityChanged on the items
            /// whose first or last status may have changed.
            /// </summary>
            public Boolean CanMoveUp
            {
                get
                {
                    return m_ParentViewModel.CanMoveUp(this);
                }
            }

            public Boolean CanMoveDown
            {
                get
                {
                    return m_ParentViewModel.CanMoveDown(this);
                }
            }

            /// <summary>
            /// Called by the parent after an add, a delete or a swap, so that bindings re-read both
            /// flags.
            /// </summary>
            public void OnMoveabilityChanged()
            {
                OnPropertyChanged(() => CanMoveUp);
                OnPropertyChanged(() => CanMoveDown);
            }

            #region IEditableObject

            private String m_SavedLibelle;

            /// <summary>
            /// Only Libelle is saved. CancelEdit restores whatever BeginEdit saved, which is null
            /// if BeginEdit never ran.
            /// </summary>
            public void BeginEdit()
            {
                m_SavedLibelle = this.Libelle;
            }

            public void CancelEdit()
            {
                this.Libelle = m_SavedLibelle;
            }

            /// <summary>
            /// There is nothing to commit, because edits go straight into Libelle, so accepting
            /// just keeps them.
            /// </summary>
            public void EndEdit()
            {
            }

            #endregion

            #region IDataErrorInfo

            /// <summary>
            /// The item error is the same as the Libelle error, and an empty string means the item
            /// is valid.
            /// </summary>
            public String Error
            {
                get
                {
                    return this["Libelle"];
                }
            }

            public String this[string columnName]
            {
                get
                {
                    // A blank value fails first. Otherwise the formats are tried in the order EAN,
                    // ISBN13, ISBN10, and the first one whose flag is set and whose check accepts
                    // the value makes it valid. Example: with ISBN13 | ISBN10, a value that fails
                    // both checks gives "Le numéro n'est pas conforme au format ISBN13, ISBN10".
                    // With no flag set, every non-blank value fails.
                    if (columnName == "Libelle")
                    {
                        String libelle = this.Libelle;

                        if (!libelle.IsNonWhiteSpace())
                            return "Le numéro ne peut être vide";
                        else if ((m_ParentViewModel.m_Allowed & Allowed.EAN) != 0 && IsbnEanUtils.IsValidEan(libelle, false))
                            return String.Empty;
                        else if ((m_ParentViewModel.m_Allowed & Allowed.ISBN13) != 0 && IsbnEanUtils.IsValidIsbn13(libelle, true, false))
                            return String.Empty;
                        else if ((m_ParentViewModel.m_Allowed & Allowed.ISBN10) != 0 && IsbnEanUtils.IsValidIsbn10(libelle, true, false))
                            return String.Empty;
                        else
                            return String.Format("Le numéro n'est pas conforme au format {0}", m_ParentViewModel.m_Allowed);
                    }
                    else
                    {
                        // Other property names never carry an error.
                        return String.Empty;
                    }
                }
            }

            #endregion

            /// <summary>
            /// OK stays enabled only while Error is null or empty.
            /// </summary>
            private Boolean CanCloseDialog()
            {
                return String.IsNullOrEmpty(this.Error);
            }
        }

        /// <summary>
        /// Bit flags, so formats can be combined. Each set bit lets the matching check in the item
        /// validator accept a value.
        /// </summary>
        [Flags]
        public enum Allowed
        {
            EAN = 0x01,
            ISBN13 = 0x02,
            ISBN10 = 0x04,
        }

        #endregion

        #region Member variables

        /// <summary>
        /// Set by collection changes and by accepted item edits, and reset by CancelEdit.
        /// </summary>
        private Boolean m_IsChanged;

        private String m_Header;

        /// <summary>
        /// Fixed at construction. Every item reads it both to validate and to build its input
        /// label.
        /// </summary>
        private readonly Allowed m_Allowed;

        private readonly ObservableCollection<EanItemViewModel> m_EanItemss;

        /// <summary>
        /// A shallow copy made by BeginEdit. It holds the same item objects, so CancelEdit restores
        /// which items are in the list and their order, but not the text of items edited in the
        /// meantime.
        /// </summary>
        private IList<EanItemViewModel> m_BackupEanItems;

        #endregion

        #region Events

        /// <summary>
        /// Every change raised by the collection marks the list as changed and re-raises Text and
        /// Items, so that the joined text and the list-level validation are read again.
        /// </summary>
        private void Eans_CollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            this.IsChanged = true;

            OnPropertyChanged(() => Text);
            OnPropertyChanged(() => Items);
        }

        #endregion

        #region Commands

        private ICommand m_EditEanItemCommand;

        public ICommand EditEanItemCommand
        {
            get
            {
                // Created once on first read. Edit and delete have no can-execute check, so they
                // stay enabled for any item.
                if (m_EditEanItemCommand == null)
                    m_EditEanItemCommand = new DelegateCommand<EanItemViewModel>(EditEanItem);
                return m_EditEanItemCommand;
            }
        }

        private ICommand m_DeleteEanItemCommand;

        public ICommand DeleteEanItemCommand
        {
            get
            {
                if (m_DeleteEanItemCommand == null)
                    m_DeleteEanItemCommand = new DelegateCommand<EanItemViewModel>(DeleteEanItem);
                return m_DeleteEanItemCommand;
            }
        }

        private ICommand m_AddEanItemCommand;

        public ICommand AddEanItemCommand
        {
            get
            {
                if (m_AddEanItemCommand == null)
                    m_AddEanItemCommand = new DelegateCommand(AddEanItem);
                return m_AddEanItemCommand;
            }
        }

        /// <summary>
        /// Opens the item dialog on a new item with no value and appends the item only when the
        /// dialog returns true; cancelling or closing leaves the list as it was. The old last item
        /// is refreshed because it now has a successor and can move down. Example: with 2 items,
        /// lastIndex is 2, the new item lands at index 2, and item 1 is refreshed.
        /// </summary>
        private void AddEanItem()
        {
            EanItemViewModel eanItem = new EanItemViewModel(this, null);
            if (eanItem.ExecuteDialog("EanItem", "DialogWindow", "Nouveau numéro", null, null) == true)
            {
                // On recupere l'index du dernier element
                Int32 lastIndex = m_EanItemss.Count;
                // On ajoute l'element
                m_EanItemss.Add(eanItem);
                // Si l'element a ajouter n'est pas le 1 er on met a jour l'element adjacent
                if (lastIndex > 0)
                    m_EanItemss[lastIndex - 1].OnMoveabilityChanged();
            }
        }

        /// <summary>
        /// Editing changes only the item's Libelle and raises no CollectionChanged, so after an
        /// accepted dialog the list marks itself changed and re-raises Text by hand.
        /// </summary>
        private void EditEanItem(EanItemViewModel item)
        {
            if (item.ExecuteDialog("EanItem", "DialogWindow", "Edition d'un numéro", null, null) == true)
            {
                this.IsChanged = true;

                OnPropertyChanged(() => Text);
            }
        }

        private void DeleteEanItem(EanItemViewModel item)
        {
            // The index is read before the removal so the code knows whether the removed item was
            // first or last. If it was first, the new first item can no longer move up. If it was
            // last (index equal to the new Count), the new last item can no longer move down.
            // Example: removing index 2 of 3 items leaves Count at 2, so item 1 is refreshed.
            // Removing from the middle leaves both neighbours' flags unchanged.
            Int32 index = m_EanItemss.IndexOf(item);
            m_EanItemss.Remove(item);
            if (m_EanItemss.Count > 0)
            {
                if (index == 0)
                    m_EanItemss[index].OnMoveabilityChanged();
                if (index == m_EanItemss.Count)
                    m_EanItemss[index - 1].OnMoveabilityChanged();
            }
        }

        #region MoveUpEanItemCommand

        private ICommand m_MoveUpEanItemCommand;

        public ICommand MoveUpEanItemCommand
        {
            get
            {
                if (m_MoveUpEanItemCommand == null)
                    m_MoveUpEanItemCommand = new DelegateCommand<EanItemViewModel>(MoveUp, CanMoveUp);
                return m_MoveUpEanItemCommand;
            }
        }

        /// <summary>
        /// True only for an item that is in the list and is not first. A null parameter gives
        /// false.
        /// </summary>
        private Boolean CanMoveUp(EanItemViewModel item)
        {
            if (item == null)
                return false;
            return m_EanItemss.IndexOf(item) > 0;
        }

        /// <summary>
        /// Both swapped items are refreshed, since either one may have become first or last, or may
        /// have stopped being first or last.
        /// </summary>
        private void SwapEanItems(Int32 index1, Int32 index2)
        {
            m_EanItemss.Swap(index1, index2);
            m_EanItemss[index1].OnMoveabilityChanged();
            m_EanItemss[index2].OnMoveabilityChanged();
        }

        private void MoveUp(EanItemViewModel item)
        {
            // On recupère les indexes
            Int32 index1 = m_EanItemss.IndexOf(item);
            // Takes the previous slot. The command's CanMoveUp check has already ruled out index 0
            // and items that are not in the list.
            Int32 index2 = index1 - 1;
            SwapEanItems(index1, index2);
        }

        #endregion

        #region MoveDownEanCommand

        private ICommand m_MoveDownEanItemCommand;

        private ICommand MoveDownEanItemCommand
        {
            get
            {
                if (m_MoveDownEanItemCommand == null)
                    m_MoveDownEanItemCommand = new DelegateCommand<EanItemViewModel>(MoveDown, CanMoveDown);
                return m_MoveDownEanItemCommand;
            }
        }

        private Boolean CanMoveDown(EanItemViewModel item)
        {
            if (item == null)
                return false;
            Int32 index = m_EanItemss.IndexOf(item);
            // True only for an item that is in the list and is not last. Example: with 3 items,
            // indexes 0 and 1 can move down but index 2 cannot.
            return index >= 0 && index < m_EanItemss.Count - 1;
        }

        private void MoveDown(EanItemViewModel item)
        {
            // On recupère les indexes
            Int32 index1 = m_EanItemss.IndexOf(item);
            // Takes the next slot. The command's CanMoveDown check keeps index + 1 inside the
            // list.
            Int32 index2 = index1 + 1;
            SwapEanItems(index1, index2);
        }

        #endregion

        #endregion

        public EanListViewModel(ICollection<String> model, Allowed allowed)
        {
            m_Allowed = allowed;
            m_EanItemss = new ObservableCollection<EanItemViewModel>();
            // A null model gives an empty list. Otherwise the items follow the model's enumeration
            // order.
            if (model != null)
            {
                foreach (String item in model)
                    m_EanItemss.Add(new EanItemViewModel(this, item));
            }
            // Subscribed only after the initial fill, so loading the model neither sets IsChanged
            // nor raises notifications.
            m_EanItemss.CollectionChanged += Eans_CollectionChanged;
        }

        #region Properties

        public IList<EanItemViewModel> Items
        {
            get
            {
                // Returns the live collection itself, so adding or removing through Items also
                // goes through Eans_CollectionChanged.
                return m_EanItemss;
            }
        }

        public String Text
        {
            get
            {
                // Rebuilt on each read by appending the item values in list order. A line break
                // goes before an item only once the text so far is longer than one character.
                StringBuilder sb = new StringBuilder();
                foreach (EanItemViewModel eanItem in this.Items)
                {
                    if (sb.Length > 1)
                        sb.AppendLine();
                    sb.Append(eanItem.Libelle);
                }
                return sb.ToString();
            }
        }

        public Boolean IsChanged
        {
            get
            {
                return m_IsChanged;
            }
            set
            {
                // Raises only on an actual change.
                if (value != m_IsChanged)
                {
                    m_IsChanged = value;
                    OnPropertyChanged(() => IsChanged);
                }
            }
        }

        public String Header
        {
            get
            {
                return m_Header;
            }
            set
            {
                if (value != m_Header)
                {
                    m_Header = value;
                    OnPropertyChanged(() => Header);
                }
            }
        }

        public IList<String> Model
        {
            get
            {
                // A new list on each read, holding the item values in list order. Changes made to
                // this list do not reach the items.
                List<String> list = new List<String>();
                foreach (EanItemViewModel item in this.Items)
                    list.Add(item.Libelle);
                return list;
            }
        }

        #endregion

        #region IDataErrorInfo

        public String Error
        {
            get
            {
                // The list-level error is the "Items" error followed by a line break, or an empty
                // string when there is no error.
                StringBuilder sb = new StringBuilder();
                String error = this["Items"];
                if (!String.IsNullOrEmpty(error))
                    sb.AppendLine(error);
                return sb.ToString();
            }
        }

        public String this[String columnName]
        {
            get
            {
                if (columnName == "Items")
                {
                    // Item errors are joined by line breaks, and valid items add nothing. The
                    // duplicate check runs only when every item is valid, so only one kind of
                    // message comes back.
                    StringBuilder sb = new StringBuilder();
                    foreach (EanItemViewModel item in this.Items)
                    {
                        if (sb.Length > 0)
                            sb.AppendLine();
                        sb.Append(item.Error);
                    }

                    if (sb.Length == 0)
                    {
                        // Vérification des doublons, s'il n'y a pas d'erreurs
                        HashSet<String> seenLibelles = new HashSet<String>(StringComparer.InvariantCultureIgnoreCase);
                        foreach (EanItemViewModel item in this.Items)
                        {
                            if (seenLibelles.Contains(item.Libelle))
                            {
                                if (sb.Length > 0)
                                    sb.Append(", ");
                                sb.Append(item.Libelle);
                            }
                            else
                            {
                                seenLibelles.Add(item.Libelle);
                            }
                        }

                        if (sb.Length > 0)
                            sb.Insert(0, "Elements dupliqués: ");
                    }

                    return sb.ToString();
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        #endregion

        #region IEditableObject

        public void BeginEdit()
        {
            // Copies the current item references. See m_BackupEanItems for what gets restored.
            m_BackupEanItems = new List<EanItemViewModel>(this.Items);
        }

        public void EndEdit()
        {
            // Nothing to do
        }

        public void CancelEdit()
        {
            // Clear and each Add raise CollectionChanged, which sets IsChanged to true. That is
            // why IsChanged is reset to false only after the backup order is back in place.
            this.Items.Clear();
            foreach (EanItemViewModel item in m_BackupEanItems)
                this.Items.Add(item);

            this.IsChanged = false;

            OnPropertyChanged(() => Text);
        }

        #endregion
    }
}
