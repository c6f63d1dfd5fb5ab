/*
 * Edits the list of publics linked to one genre, working in place on the GenreLiaisonPublicData it
 * is given. The constructor mirrors Model.Liaisons into the ranked List, one ItemViewModel per
 * link and in the same order. The ModelAdd and ModelDelete overrides then keep Model.Liaisons in
 * step with List and set IsChanged. IDataErrorInfo reports an editor with no change and any
 * repeated public code. BeginEdit and CancelEdit use CopyTo to snapshot the model into a backup
 * and copy it back.
 */
using SynoVex.Utility.ViewModels;
namespace SynoVex.Welnolia.Refonte.ViewModels.TableClose
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;

    using SynoVex.Utility.Extensions;

    using SynoVex.Welnolia.Refonte.ClientLayer;
    using SynoVex.Welnolia.Refonte.DataContracts.TableClose;

    public class GenreLiaisonPublicEditViewModel : RankedListViewModel<GenreLiaisonPublicEditViewModel.ItemViewModel>, IDataErrorInfo, IEditableObject
    {
        #region Model

        public GenreLiaisonPublicData Model { get; private set; }

        #endregion

        #region Constructor

        public GenreLiaisonPublicEditViewModel(GenreLiaisonPublicData model)
        {
            Model = model;

            List.Clear();
            // A null model leaves List empty, but CodeGenre, ModelAdd and ModelDelete read Model,
            // so they need it set.
            if (Model != null)
            {
                foreach (GenreLiaisonPublicData.LiaisonData item in Model.Liaisons)
                {
                    List.Add(new ItemViewModel(item, this));
                }
            }

            // Reset after loading so a freshly opened editor reports "Pas de modification" until a
            // link is added or removed.
            IsChanged = false;
        }

        #endregion

        #region Add

        public string CodeGenre
        {
            get { return Model.CodeGenre; }
        }

        public override bool CanAdd
        {
            get { return true; }
        }

        protected override void Add()
        {

            // showdialog
            var publicVM = new PublicPickerViewModel(null);

            var retour = publicVM.ExecuteDialog("PublicPicker", "ExtendibleDialogWindow", "Selection d'un Public", null, -1);

            // Only a true dialog result goes on; false, or null when the dialog closes without a
            // result, leaves the list untouched.
            if (retour.HasValue && retour.Value)
            {
                // CheckedItem is the chosen public id; when none is checked, nothing is added even
                // after OK.
                int? idPublicChoisi = publicVM.CheckedItem;

                if (idPublicChoisi.HasValue)
                {
                    // The id is resolved through the shared indexation table, which supplies both
                    // IdPublic and CodePublic for the new link.
                    var index = InstanceData.Instance.Indexation.Public[idPublicChoisi.Value];
                    ItemViewModel item = new ItemViewModel(new GenreLiaisonPublicData.LiaisonData
                    {
                        IdPublic = index.Id,
                        CodePublic = index.Code,
                    }, this);

                    Add(item);
                }
            }
        }

        protected override void ModelAdd(ItemViewModel item)
        {
            // Appends to the caller's own data object, so the link is already in Model before any
            // save.
            Model.Liaisons.Add(item.Model);
            IsChanged = true;
        }

        #endregion

        #region Delete

        protected override bool CanDelete(ItemViewModel item)
        {
            return true;
        }

        protected override void ModelDelete(int index)
        {
            // Removal goes by position, so Model.Liaisons must hold the same items as List in the
            // same order, as the constructor and ModelAdd build them.
            Model.Liaisons.RemoveAt(index);
            IsChanged = true;
        }

        #endregion

        #region IsChanged

        private bool m_IsChanged;
        public bool IsChanged
        {
            get { return m_IsChanged; }
            set
            {
                // Notifies only on a real change, so setting the same value again raises nothing.
                if (value != m_IsChanged)
                {
                    m_IsChanged = value;
                    OnPropertyChanged("IsChanged");
                }
            }
        }

        #endregion

        #region IDataErrorInfo

        public string Error
        {
            // Passes both column names to ConcatenatedColumnErrors, so an editor with no change is
            // itself in error.
            get { return this.ConcatenatedColumnErrors("IsChanged", "List"); }
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "IsChanged":
                        if (!IsChanged)
                        {
                            return "Pas de modification";
                        }
                        break;
                    case "List":
                        // Only the first repeat is reported: codes A, B, A return "Code A déjà
                        // présent" at the third item. HashSet accepts null, so two links without a
                        // code also collide.
                        var codeList = new HashSet<string>();
                        foreach (var item in List)
                        {
                            if (codeList.Contains(item.CodePublic))
                            {
                                return String.Format("Code {0} déjà présent", item.CodePublic);
                            }
                            else
                            {
                                codeList.Add(item.CodePublic);
                            }
                        }
                        break;
                }
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Wraps one LiaisonData and reports no errors of its own; duplicates are checked by the
        /// parent's List column.
        /// </summary>
        public class ItemViewModel : RankedListItemViewModel<GenreLiaisonPublicEditViewModel>, IDataErrorInfo
        {
            public GenreLiaisonPublicData.LiaisonData Model { get; private set; }

            public ItemViewModel(GenreLiaisonPublicData.LiaisonData model, GenreLiaisonPublicEditViewModel parentViewModel)
                : base(parentViewModel)
            {
                Model = model;
            }

            public string CodePublic
            {
                get { return Model.CodePublic; }
                set
                {
                    // Writes straight through to the wrapped LiaisonData and notifies only when
                    // the value differs.
                    if (value != Model.CodePublic)
                    {
                        Model.CodePublic = value;
                        OnPropertyChanged("CodePublic");
                    }
                }
            }
            
            #region IDataErrorInfo

            public string Error
            {
                get { return null; }
            }

            public string this[string columnName]
            {
                get { return null; }
            }

            #endregion
        }


        #region Clone

        private GenreLiaisonPublicData m_BackupData;

        public void BeginEdit()
        {
            // A new backup object is made on each BeginEdit; CancelEdit reads it, so BeginEdit
            // must run first.
            m_BackupData = new GenreLiaisonPublicData();
            Model.CopyTo(m_BackupData);
        }

        public void CancelEdit()
        {
            // Copies back onto the same Model instance, so every holder of that reference sees the
            // restored values.
            m_BackupData.CopyTo(Model);
        }

        /// <summary>
        /// There is no commit step: changes were written to Model as they were made.
        /// </summary>
        public void EndEdit()
        {

        }

        #endregion

    }
}
