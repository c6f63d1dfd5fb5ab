/*
 * Edits the public links of one theme in a dialog by changing the record given to the constructor.
 * The constructor wraps each existing link in an ItemViewModel. New links come from a public
 * picker dialog. The ModelAdd and ModelDelete overrides apply each list change to Model.Liaisons
 * and set IsChanged. Through IDataErrorInfo, the form reports an error while nothing has changed
 * or while a public code appears twice. BeginEdit keeps a snapshot of the record that CancelEdit
 * copies back, so the two must be called in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Indexation;
using SynoVex.Welnolia.Refonte.DataContracts.TableClose;
using SynoVex.Welnolia.Refonte.ClientLayer;

namespace SynoVex.Welnolia.Refonte.ViewModels.TableClose
{
    public class ThemeLiaisonPublicEditViewModel : RankedListViewModel<ThemeLiaisonPublicEditViewModel.ItemViewModel>, IDataErrorInfo, IEditableObject
    {
        
        private bool m_IsChanged;
        private ThemeLiaisonPublicData m_BackupData;

        public ThemeLiaisonPublicData Model { get; private set; }

        public ThemeLiaisonPublicEditViewModel(ThemeLiaisonPublicData model)
        {
            Model = model;
            // The list is cleared and then filled from the record, so item order matches the order
            // of Model.Liaisons.
            List.Clear();
            if (Model != null)
            {
                foreach (ThemeLiaisonPublicData.LiaisonData item in Model.Liaisons)
                {
                    List.Add(new ItemViewModel(item, this));
                }
            }
            // The flag is cleared last so that loading the initial items does not count as a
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
            var viewmodel = new PublicPickerViewModel(null);
            bool? execute = viewmodel.ExecuteDialog("PublicPicker", "ExtendibleDialogWindow", "Selection d'un Public", null, -1);

            // Only an explicit true result from the picker adds a link. A false or null result
            // leaves the list as it is.
            if (execute.HasValue && execute.Value)
            {
                int? choosenPublic = viewmodel.CheckedItem;
                if (choosenPublic.HasValue)
                {
                    // CheckedItem is used as the key into the public table held by InstanceData.
                    // The Code and Id of the chosen public are both copied into the new link.
                    Public basedPublicr = InstanceData.Instance.Indexation.Public[viewmodel.CheckedItem.Value];
                    var addedTest = new ItemViewModel(
                        new ThemeLiaisonPublicData.LiaisonData() { CodePublic = basedPublicr.Code, IdPublic = basedPublicr.Id },
                        this);
                    // The base Add receives the wrapped link. The record is updated in ModelAdd.
                    Add(addedTest);
                }
            }
        }

        protected override void ModelAdd(ItemViewModel item)
        {
            // Appends to the caller's record and marks the form as modified.
            Model.Liaisons.Add(item.Model);
            IsChanged = true;
        }

        protected override bool CanDelete(ItemViewModel item)
        {
            return true;
        }

        protected override void ModelDelete(int index)
        {
            // Removes by position, so the item's index in List must match its position in
            // Model.Liaisons. The constructor builds both in the same order and ModelAdd appends.
            Model.Liaisons.RemoveAt(index);
            IsChanged = true;
        }



        public bool IsChanged
        {
            get { return m_IsChanged; }
            set
            {
                // Notification is raised only on a real change, so validation bound to IsChanged
                // refreshes once per change.
                if (value != m_IsChanged)
                {
                    m_IsChanged = value;
                    OnPropertyChanged("IsChanged");
                }
            }
        }

        public string Error
        {
            // Joins the indexer's messages for IsChanged and List. Error stays non-empty while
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
                        // A form with no change reports an error, so it stays invalid until
                        // something is added or removed.
                        if (!IsChanged)
                            return "Pas de modification";
                        break;
                    case "List":
                        // The check returns at the first repeated code. For codes P1, P2, P1, the
                        // third item gives "Code P1 déjà présent". Two null codes also match,
                        // since the HashSet accepts null.
                        var alreadyList = new HashSet<string>();
                        foreach (ItemViewModel item in List)
                        {
                            if (alreadyList.Contains(item.CodePublic))
                                return string.Format("Code {0} déjà présent", item.CodePublic);
                            alreadyList.Add(item.CodePublic);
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
            // Copies the record into a fresh object with CopyTo so that CancelEdit can restore it.
            m_BackupData = new ThemeLiaisonPublicData();
            Model.CopyTo(m_BackupData);
        }
        public void CancelEdit()
        {
            // Copies the snapshot back over the record. BeginEdit must have run first, or
            // m_BackupData is null.
            m_BackupData.CopyTo(Model);
        }
        /// <summary>
        /// Nothing is committed here, because changes were written into the record as they
        /// happened.
        /// </summary>
        public void EndEdit()
        {
        }
        #endregion

        #region -> Nested Class

        public class ItemViewModel : RankedListItemViewModel<ThemeLiaisonPublicEditViewModel>, IDataErrorInfo
        {

            public ThemeLiaisonPublicData.LiaisonData Model { get; private set; }

            public ItemViewModel(ThemeLiaisonPublicData.LiaisonData model, ThemeLiaisonPublicEditViewModel parentViewModel)
                : base(parentViewModel)
            {
                Model = model;
            }

            public String CodePublic
            {
                get { return Model.CodePublic; }
                set
                {
                    if (value != Model.CodePublic)
                    {
                        // The code is written straight into the link record. Unlike a list add or
                        // delete, this leaves the parent's IsChanged as it is.
                        Model.CodePublic = value;
                        OnPropertyChanged("CodePublic");
                    }
                }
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
