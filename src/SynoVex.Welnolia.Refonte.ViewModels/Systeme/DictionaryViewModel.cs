/*
 * Loads the spell-checker dictionary's word list from the system service through a background
 * process and shows each word as a line view model in an observable list. Each line gets the same
 * edit and delete commands, typed on the line view model. Add, edit and delete each open a
 * short-lived service proxy and send the change. They then reload the whole list from the service
 * instead of patching the collection by hand. Each line supports begin/cancel editing through a
 * backup of its word, so a cancelled dialog can restore the old value.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels.Systeme
{
    public class DictionaryViewModel : AccessPanelViewModel
    {
        #region Private fields

        /// <summary>
        /// Created once in the constructor and never reassigned; each reload clears it and fills it
        /// again.
        /// </summary>
        private readonly ObservableCollection<DictionaryLineViewModel> m_List;
        private readonly BackgroundProcessViewModel m_BackgroundProcess;

        #endregion

        #region Public properties

        public ObservableCollection<DictionaryLineViewModel> List { get { return m_List; } }

        public BackgroundProcessViewModel BackgroundProcess { get { return m_BackgroundProcess; } }

        /// <summary>
        /// Passed into every line so a row can start editing on itself; the delete command is
        /// passed the same way.
        /// </summary>
        private ICommand EditCommand { get; set; }

        private ICommand DeleteCommand { get; set; }

        public ICommand AddCommand { get; set; }

        #endregion

        #region Public methods

        public DictionaryViewModel()
        {
            EditCommand = new DelegateCommand<DictionaryLineViewModel>(EditLine);
            DeleteCommand = new DelegateCommand<DictionaryLineViewModel>(DeleteLine);
            AddCommand = new DelegateCommand(AddLine);
            Title = "Dictionnaire Calipse du correcteur orthographique";
            // The list and background process must exist before Reload runs below, and the
            // commands must exist before InitializeList builds lines, because each line keeps the
            // command instances it was given.
            m_List = new ObservableCollection<DictionaryLineViewModel>();
            m_BackgroundProcess = new BackgroundProcessViewModel();
            Reload();
        }

        #endregion

        #region Private methods

        private void Reload()
        {
            // Pairs Load, which returns the word list, with InitializeList, which takes that list
            // as its input.
            m_BackgroundProcess.Run(Load, InitializeList);
        }

        private IList<string> Load()
        {
            // The holder is disposed when the block ends, after the word list has been returned.
            using (var holder = ServiceFactory.CreateService<ISystemeService>())
            {
                return holder.Proxy.DictionaryWordList();
            }
        }

        private void InitializeList(IList<string> list)
        {
            // Clearing first makes a reload replace the old rows; a null list leaves the view
            // empty.
            m_List.Clear();
            if (list == null)
            {
                return;
            }
            foreach (var item in list)
            {
                m_List.Add(new DictionaryLineViewModel(EditCommand, DeleteCommand, item));
            }
        }

        private void EditLine(DictionaryLineViewModel line)
        {
            // The old word is kept before the dialog because the dialog edits line.Word in place,
            // and the old entry must be removed by its old text. Example: editing "chat" to
            // "chien" removes "chat", then adds "chien".
            var word = line.Word;
            // Only an explicit true result sends changes; false or null skips the service and the
            // reload.
            if (EditDialogViewModel.ExecuteDialog("MotDictionnaire", line, "Edition du mot du dictionnaire") == true)
            {
                using (var holder = ServiceFactory.CreateService<ISystemeService>())
                {
                    holder.Proxy.RemoveWordToDictionary(word);
                    holder.Proxy.AddWordToDictionary(line.Word);
                }
                Reload();
            }
        }

        private void AddLine()
        {
            // Starts with an empty word, so Error reports a problem until the user enters one.
            var line = new DictionaryLineViewModel(EditCommand, DeleteCommand, "");
            if (EditDialogViewModel.ExecuteDialog("MotDictionnaire", line, "Ajouter un mot au dictionnaire") == true)
            {
                using (var holder = ServiceFactory.CreateService<ISystemeService>())
                {
                    holder.Proxy.AddWordToDictionary(line.Word);
                }
                Reload();
            }
        }

        private void DeleteLine(DictionaryLineViewModel line)
        {
            // Removes the word right away, with no dialog, and then reloads.
            using (var holder = ServiceFactory.CreateService<ISystemeService>())
            {
                holder.Proxy.RemoveWordToDictionary(line.Word);
            }
            Reload();
        }

        #endregion


        #region DictionaryLineViewModel

        public class DictionaryLineViewModel : ViewModelBase, IDataErrorInfo, IEditableObject
        {
            #region Private fields

            /// <summary>
            /// The constructor sets this field directly, so the initial word raises no
            /// property-change notification.
            /// </summary>
            public string m_Word;

            public string m_WordBackup;

            private readonly ICommand m_EditCommand;

            private readonly ICommand m_DeleteCommand;

            #endregion

            #region Public properties

            public ICommand EditCommand { get { return m_EditCommand; } }

            public ICommand DeleteCommand { get { return m_DeleteCommand; } }

            public string Word
            {
                get { return m_Word; }
                set
                {
                    if (m_Word != value)
                    {
                        m_Word = value;
                        OnPropertyChanged("Word");
                    }
                }
            }

            #endregion

            #region Public methods

            public DictionaryLineViewModel(ICommand editCommand, ICommand deleteCommand, string word)
            {
                m_Word = word;
                m_EditCommand = editCommand;
                m_DeleteCommand = deleteCommand;
            }

            #endregion

            #region IDataErrorInfo

            /// <summary>
            /// Validation is only for the whole object: a null or empty word gives a message, and
            /// the indexer below returns null for every column.
            /// </summary>
            public string Error
            {
                get
                {
                    if (string.IsNullOrEmpty(m_Word))
                    {
                        return "Mot vide";
                    }
                    return null;
                }
            }

            public string this[string columnName]
            {
                get { return null; }
            }

            #endregion

            #region IEditableObject

            public void BeginEdit()
            {
                // Saves the word so CancelEdit can restore it; the setter then raises a change
                // notification only if the value differs.
                m_WordBackup = Word;
            }

            public void CancelEdit()
            {
                Word = m_WordBackup;
            }

            /// <summary>
            /// Committing keeps the current Word as it is; the backup is left unchanged.
            /// </summary>
            public void EndEdit()
            {
            }

            #endregion
        }

        #endregion
    }
}
