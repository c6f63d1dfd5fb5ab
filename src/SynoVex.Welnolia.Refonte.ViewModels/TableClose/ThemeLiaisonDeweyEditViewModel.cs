/*
 * Edits the Dewey codes linked to one theme, working in place on the ThemeLiaisonDeweyData it
 * receives. The constructor mirrors Model.Liaisons into the ranked List in the same order. The
 * ModelAdd and ModelDelete overrides keep the model list aligned with List and set IsChanged.
 * Adding goes through a Dewey picker, whose selection is turned into one composed code string
 * before it becomes a link. Items can also change their code in place, which marks the parent as
 * changed. IDataErrorInfo flags an unchanged editor and repeated codes, and BeginEdit and
 * CancelEdit snapshot and restore the model with CopyTo.
 */
using SynoVex.Utility.ViewModels;
namespace SynoVex.Welnolia.Refonte.ViewModels.TableClose
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;

    using SynoVex.Utility.Extensions;
    using SynoVex.Utility.ViewModels.Commands;

    using SynoVex.Welnolia.Refonte.ClientLayer;
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.DataContracts.TableClose;
    using SynoVex.Welnolia.Refonte.Shared.TableData;
    using System.Windows.Input;

    public class ThemeLiaisonDeweyEditViewModel : RankedListViewModel<ThemeLiaisonDeweyEditViewModel.ItemViewModel>, IDataErrorInfo, IEditableObject
    {
        #region Model

        public ThemeLiaisonDeweyData Model { get; private set; }

        #endregion

        #region Constructor

        public ThemeLiaisonDeweyEditViewModel(ThemeLiaisonDeweyData model)
        {
            Model = model;

            List.Clear();
            // A null model leaves List empty, but CodeTheme, ModelAdd and ModelDelete read Model,
            // so they need it set.
            if(Model != null)
            {
                foreach (ThemeLiaisonDeweyData.LiaisonData item in Model.Liaisons)
                {
                    List.Add(new ItemViewModel(item, this));
                }
            }

            // Reset last so a freshly opened editor reports "Pas de modification" until something
            // changes.
            IsChanged = false;
        }

        #endregion

        #region Add

        public string CodeTheme
        {
            get { return Model.CodeTheme; }
        }

        public override bool CanAdd
        {
            get { return true; }
        }

        protected override void Add()
        {
            // showdialog
            var deweyVM = new DeweyPickerViewModel(null, true, true, null, false, false, null);

            var retour = deweyVM.ExecuteDialog("DeweyPicker", "ExtendibleDialogWindow", "Selection d'une Dewey", null, -1);

            // Only a true dialog result goes on; false or null leaves the list as it is.
            if (retour.HasValue && retour.Value)
            {
                // CheckedItem carries the Dewey id, the geographic notation id and the
                // OeuvreOuCritique flag used below.
                if (deweyVM.CheckedItem != null)
                {
                    var dewey = InstanceData.Instance.Indexation.Dewey[deweyVM.CheckedItem.IdDewey];
                    // The notation id is turned into its code through the shared indexation data
                    // so it can be joined with the Dewey code.
                    string ng = InstanceData.Instance.Indexation.GetNotationGeographiqueCode(deweyVM.CheckedItem.IdNotationGeographique);

                    // The resulting string, not an id, identifies the link, so the duplicate check
                    // later compares these composed codes.
                    var code = IndexationTableData.DeweyComposeCode(dewey.Code, ng);

                    // Atttention - certain code peuvent être dans Dewey et OC
                    // Il faut prendre la forme OC
                    code = IndexationTableData.MapOc(code, deweyVM.CheckedItem.OeuvreOuCritique, true);

                    // le codeDewey doit apparaitre dans la table thi_gestionliaisontheme
                    // mais en format "Dewey/Notation Géographique"
                    // reprendre un code complet
                    // inutile d'essayer de retrouver des status , il est connu par le client
                    var ItemVM = new ItemViewModel(new ThemeLiaisonDeweyData.LiaisonData
                    {
                        CodeDewey = code
                    }, this);

                    // Only CodeDewey is filled in; the new link carries no ids.
                    Add(ItemVM);

                }
            }
        }

        protected override void ModelAdd(ItemViewModel item)
        {
            // Appends to the caller's own data object, so the link exists in Model before any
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
            // Removal by position requires Model.Liaisons and List to hold the same items in the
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
                // Notifies only on a real change; item edits also set this flag through
                // ParentViewModel.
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
            // ConcatenatedColumnErrors receives both column names, so an unchanged editor is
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
                        // The first repeat is reported: codes X, Y, X give "Code X déjà présent"
                        // at the third item. Because codes pass through DeweyComposeCode and
                        // MapOc, two identical picks produce equal strings and collide.
                        var codeList = new HashSet<string>();
                        foreach (var item in List)
                        {
                            if (codeList.Contains(item.CodeDewey))
                            {
                                return String.Format("Code {0} déjà présent", item.CodeDewey);
                            }
                            else
                            {
                                codeList.Add(item.CodeDewey);
                            }
                        }
                        break;
                }
                return null;
            }
        }

        #endregion

        /// <summary>
        /// Wraps one LiaisonData; its own error members return null, and duplicates are left to the
        /// parent's check.
        /// </summary>
        public class ItemViewModel : RankedListItemViewModel<ThemeLiaisonDeweyEditViewModel>, IDataErrorInfo
        {
            public ThemeLiaisonDeweyData.LiaisonData Model { get; private set; }

            public ItemViewModel(ThemeLiaisonDeweyData.LiaisonData model, ThemeLiaisonDeweyEditViewModel parentViewModel) : base(parentViewModel)
            {
                Model = model;
                // EnterCommand is bound to Enter, which ignores the call, so the item still
                // exposes a command to invoke.
                this.EnterCommand = new DelegateCommand(Enter);
            }

            public string CodeDewey
            {
                get { return Model.CodeDewey; }
                set
                {
                    if (value != Model.CodeDewey)
                    {
                        Model.CodeDewey = value;
                        OnPropertyChanged("CodeDewey");
                        // Editing a code in place goes through neither ModelAdd nor ModelDelete,
                        // so the parent's flag is set here instead.
                        ParentViewModel.IsChanged = true;
                    }
                }
            }

            private void Enter()
            {
                // Do nothing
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

            public ICommand EnterCommand { get; private set; }
        }



        #region Clone

        private ThemeLiaisonDeweyData m_BackupData;

        public void BeginEdit()
        {
            // A new backup object is made on each BeginEdit; CancelEdit reads it, so BeginEdit
            // must run first.
            m_BackupData = new ThemeLiaisonDeweyData();
            Model.CopyTo(m_BackupData);
        }

        public void CancelEdit()
        {
            // Restores onto the same Model instance that the caller holds.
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
