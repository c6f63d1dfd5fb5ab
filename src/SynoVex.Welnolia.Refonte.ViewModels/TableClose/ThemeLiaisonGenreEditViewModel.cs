/*
 * Edits the genre links of one theme in a dialog, working directly on the record passed to the
 * constructor. The constructor wraps each existing link in an ItemViewModel. Adding a link goes
 * through a genre picker dialog. The ModelAdd and ModelDelete overrides write each list change
 * into Model.Liaisons and set IsChanged. Through IDataErrorInfo, the form reports an error while
 * nothing has changed or while two links share a genre code. BeginEdit takes a snapshot of the
 * record and CancelEdit restores it, so BeginEdit must run before CancelEdit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using System.Windows.Input;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.DataContracts.TableClose;
using SynoVex.Welnolia.Refonte.ClientLayer;

namespace SynoVex.Welnolia.Refonte.ViewModels.TableClose
{
    public class ThemeLiaisonGenreEditViewModel : RankedListViewModel<ThemeLiaisonGenreEditViewModel.ItemViewModel>, IDataErrorInfo, IEditableObject
    {
        
        private bool m_IsChanged;
        private ThemeLiaisonGenreData m_BackupData;

        public ThemeLiaisonGenreData Model { get; private set; }

        public ThemeLiaisonGenreEditViewModel(ThemeLiaisonGenreData model)
        {
            Model = model;
            // The list is cleared before filling so that it holds exactly the links of the record,
            // in the record's order.
            List.Clear();
            if (Model != null)
            {
                foreach (ThemeLiaisonGenreData.LiaisonData item in Model.Liaisons)
                {
                    List.Add(new ItemViewModel(item, this));
                }
            }
            // The flag is reset last so that building the initial list does not count as a
            // modification.
            IsChanged = false;
        }

        #region -> Header

        public string CodeTheme
        {
            get { return Model.CodeTheme; }
        }

        #endregion

        #region -> List
        

        public override bool CanAdd
        {
            get { return true; }
        }

        protected override void Add()
        {
            var viewmodel = new GenrePickerViewModel(true, true, null, null);
            bool? execute = viewmodel.ExecuteDialog("GenrePicker", "ExtendibleDialogWindow", "Selection d'un Genre", null, -1);

            // Only a true dialog result goes on. A false or null result leaves the list untouched.
            if (execute.HasValue && execute.Value)
            {
                 int? choosenGenre = viewmodel.CheckedItem;
                if (choosenGenre.HasValue)
                {
                    // CheckedItem is used as the key into the genre table held by InstanceData.
                    // Only the Code of the chosen genre is copied into the new link.
                    Genre basedGenrer = InstanceData.Instance.Indexation.Genre[viewmodel.CheckedItem.Value];
                    var addedTest = new ItemViewModel(
                        new ThemeLiaisonGenreData.LiaisonData() { CodeGenre = basedGenrer.Code },
                        this);
                    // The wrapped link is handed to the base Add. The record itself is changed in
                    // ModelAdd.
                    Add(addedTest);
                }
            }
        }

        protected override void ModelAdd(ItemViewModel item)
        {
            // Appends to the links of the record the caller passed in, then flags the form as
            // modified.
            Model.Liaisons.Add(item.Model);
            IsChanged = true;
        }

        protected override bool CanDelete(ItemViewModel item)
        {
            return true;
        }

        protected override void ModelDelete(int index)
        {
            // Removes by position. This relies on an item's index in List matching its position in
            // Model.Liaisons; the constructor builds both in the same order and ModelAdd appends.
            Model.Liaisons.RemoveAt(index);
            IsChanged = true;
        }



        public bool IsChanged
        {
            get { return m_IsChanged; }
            set
            {
                // Notification is raised only on a real change, so anything bound to IsChanged,
                // such as the validation, is refreshed once per change.
                if (value != m_IsChanged)
                {
                    m_IsChanged = value;
                    OnPropertyChanged("IsChanged");
                }
            }
        }

        public string Error
        {
            // Joins the indexer's messages for IsChanged and List, so Error is not empty while
            // either check fails.
            get { return IDataErrorInfoExtensions.ConcatenatedColumnErrors(this, new[] { "IsChanged", "List" }); }
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "IsChanged":
                        // An untouched form counts as an error, so the form stays invalid until
                        // something has changed.
                        if (!IsChanged)
                            return "Pas de modification";
                        break;
                    case "List":
                        // The check stops at the first repeated code. For codes G1, G2, G1, the
                        // third item gives "Code G1 déjà présent". Two null codes also count as a
                        // repeat, since the HashSet accepts null.
                        var alreadyList = new HashSet<string>();
                        foreach (ItemViewModel item in List)
                        {
                            if (alreadyList.Contains(item.CodeGenre))
                                return string.Format("Code {0} déjà présent", item.CodeGenre);
                            alreadyList.Add(item.CodeGenre);
                        }
                        break;
                }
                return null;
            }
        }
        #endregion

        #region -> IEditableObject

        public void BeginEdit()
        {
            // A fresh snapshot of the record is taken with CopyTo so that CancelEdit has something
            // to restore.
            m_BackupData = new ThemeLiaisonGenreData();
            Model.CopyTo(m_BackupData);
        }
        public void CancelEdit()
        {
            // Copies the snapshot back over the record. BeginEdit must have run first, or
            // m_BackupData is still null.
            m_BackupData.CopyTo(Model);
        }
        /// <summary>
        /// Nothing is left to commit here, because every change was already written into the record
        /// as it happened.
        /// </summary>
        public void EndEdit()
        {
        }
        #endregion

        #region -> Nested Class

        public class ItemViewModel : RankedListItemViewModel<ThemeLiaisonGenreEditViewModel>, IDataErrorInfo
        {

            public ThemeLiaisonGenreData.LiaisonData Model { get; private set; }

            public ICommand EnterCommand { get; private set; }

            public ItemViewModel(ThemeLiaisonGenreData.LiaisonData model, ThemeLiaisonGenreEditViewModel parentViewModel)
                : base(parentViewModel)
            {
                Model = model;
                EnterCommand = new DelegateCommand(Enter);
            }

            public String CodeGenre
            {
                get { return Model.CodeGenre; }
                set
                {
                    if (value != Model.CodeGenre)
                    {
                        // The new code is written straight into the link record, and the parent
                        // form is marked as modified so its IsChanged check passes.
                        Model.CodeGenre = value;
                        OnPropertyChanged("CodeGenre");
                        ParentViewModel.IsChanged = true;
                    }
                }
            }

            private void Enter()
            {
            }

            public string Error
            {
                get { return null; }
            }

            public string this[string columnName]
            {
                get { return null; }
            }
        }
        #endregion
    }
}
