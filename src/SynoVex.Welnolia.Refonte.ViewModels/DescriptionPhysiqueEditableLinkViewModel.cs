/*
 * Manages an optional physical-description child view model for a record. The Add, Edit and Delete
 * commands are enabled according to whether a child is present. Adding or editing goes through a
 * modal edit dialog, and the change only applies when the dialog returns true. Replacing the child
 * raises notifications for the child, the ISBD5 label and HasContent, and marks IsChanged. Load
 * supplies the element-content list that LibelleISBD5 passes to the generator. Edit sessions keep
 * a reference to the current child so CancelEdit can put it back, and validation reports a missing
 * child as an error.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels {
    using System.ComponentModel;
    using System.Windows.Input;

    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
    using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
    using SynoVex.Utility;
    using SynoVex.Utility.Extensions;
    using SynoVex.Utility.ViewModels;
    using SynoVex.Utility.ViewModels.Commands;

    public class DescriptionPhysiqueEditableLinkViewModel : ViewModelBase, IEditableObject, IDataErrorInfo {

        /// <summary>
        /// These four values are passed unchanged to every DescriptionPhysiqueViewModel this class
        /// creates.
        /// </summary>
        private readonly bool m_IsProduit;
        private readonly bool m_IsRevue;
        private readonly short m_IdCategorieFiche;
        private readonly ModelesData m_ModelesData;

        /// <summary>
        /// Becomes true on any child replacement or accepted edit; nothing here resets it to false.
        /// </summary>
        private bool m_IsChanged;

        private ICommand m_EditDescriptionPhysiqueCommand;
        private ICommand m_DeleteDescriptionPhysiqueCommand;
        private ICommand m_AddDescriptionPhysiqueCommand;

        private DescriptionPhysiqueViewModel m_DescriptionPhysiqueVM;
        private ElementContenuListViewModel m_ElementContenuListVM;


        /// <summary>
        /// Reference captured by BeginEdit; the child's own field values are rolled back through
        /// its own BeginEdit and CancelEdit.
        /// </summary>
        private DescriptionPhysiqueViewModel m_BackupDescriptionPhysiqueVM;


        public DescriptionPhysiqueEditableLinkViewModel(ModelesData modelesData, bool isProduit, bool isRevue, short idCategorieFiche) {
            m_IsProduit = isProduit;
            m_IsRevue = isRevue;
            m_IdCategorieFiche = idCategorieFiche;
            m_ModelesData = modelesData;
            // The field is already null, so this assignment hits the setter's equality check and
            // leaves IsChanged false.
            DescriptionPhysiqueVM = null;
        }

        public void Load(DescriptionPhysiqueData data, ElementContenuListViewModel elementContenuListVM) {
            m_ElementContenuListVM = elementContenuListVM;
            // Null data clears the child. Non-null data builds a new instance, which always
            // differs from the current one, so IsChanged becomes true even on a first load.
            DescriptionPhysiqueVM = data == null ? null : new DescriptionPhysiqueViewModel(data, m_ModelesData, elementContenuListVM, m_IsProduit, m_IsRevue, m_IdCategorieFiche);
        }

        public void EditDescriptionPhysique() {
            // The dialog edits the existing child in place, so the setter never runs; on a true
            // result the notifications and IsChanged are raised here by hand.
            var result = EditDialogViewModel.ExecuteDialog("DescriptionPhysique", DescriptionPhysiqueVM, "Edition de la description physique", null, null, true);
            if (result.HasValue && result.Value) {
                OnPropertyChanged("DescriptionPhysiqueVM");
                OnPropertyChanged("LibelleISBD5");
                IsChanged=true;
            }
        }


        public void AddDescriptionPhysique() {
            // The new child gets a null element-content list, unlike the one built by Load. It is
            // kept only if the dialog returns true, so a cancelled add leaves the current state
            // untouched.
            var descriptionPhysiqueVM = new DescriptionPhysiqueViewModel(null, m_ModelesData, null, m_IsProduit, m_IsRevue, m_IdCategorieFiche);

            var result = EditDialogViewModel.ExecuteDialog("DescriptionPhysique", descriptionPhysiqueVM, "Ajout de la description physique", null, null, true);
            if (result.HasValue && result.Value) {
                DescriptionPhysiqueVM = descriptionPhysiqueVM;
            }
        }


        private void DeleteDescriptionPhysique() {
            // Clearing through the setter raises HasContent and marks IsChanged; when there is
            // already no child, null equals null and nothing happens.
            DescriptionPhysiqueVM = null;
        }









        public DescriptionPhysiqueViewModel DescriptionPhysiqueVM {
            get {
                return m_DescriptionPhysiqueVM;
            }

            private set {
                // The comparison is by reference, so assigning the same instance raises nothing.
                if (value != m_DescriptionPhysiqueVM) {
                    m_DescriptionPhysiqueVM = value;
                    OnPropertyChanged("DescriptionPhysiqueVM");
                    OnPropertyChanged("LibelleISBD5");
                    OnPropertyChanged("HasContent");
                    IsChanged=true;
                }
            }
        }

        public bool HasContent {
            get {
                return DescriptionPhysiqueVM != null;
            }
        }

        public bool IsProduit {
            get {
                return m_IsProduit;
            }
        }

        public bool CanDelete {
            get {
                return HasContent;
            }
        }

        public string LibelleISBD5 {
            get {
                // A fresh generator is built on every read, so the label follows the child's
                // current values.
                var generator  = new ISBD5Generator(DescriptionPhysiqueVM, m_ElementContenuListVM);
                return generator.Generate();
            }
        }

        public ICommand EditDescriptionPhysiqueCommand {
            get {
                if (m_EditDescriptionPhysiqueCommand == null) {
                    // Commands are created on first access and then cached. Edit requires a child,
                    // Add requires none, and Delete follows CanDelete.
                    m_EditDescriptionPhysiqueCommand = new DelegateCommand(EditDescriptionPhysique, () => HasContent);
                }
                return m_EditDescriptionPhysiqueCommand;
            }
        }

        public ICommand AddDescriptionPhysiqueCommand {
            get {
                if (m_AddDescriptionPhysiqueCommand == null) {
                    m_AddDescriptionPhysiqueCommand = new DelegateCommand(AddDescriptionPhysique, () => !HasContent);
                }
                return m_AddDescriptionPhysiqueCommand;
            }
        }

        public ICommand DeleteDescriptionPhysiqueCommand {
            get {
                if (m_DeleteDescriptionPhysiqueCommand == null) {
                    m_DeleteDescriptionPhysiqueCommand = new DelegateCommand(DeleteDescriptionPhysique, () => CanDelete);
                }
                return m_DeleteDescriptionPhysiqueCommand;
            }
        }

        public bool IsChanged {
            get {
                return m_IsChanged;
            }
            set {
                if (value != m_IsChanged) {
                    m_IsChanged = value;
                    OnPropertyChanged("IsChanged");
                }
            }
        }




        #region IEditableObject

        public DescriptionPhysiqueData Data {
            get {
                // Exposes the child's underlying model, or null when there is no child.
                return DescriptionPhysiqueVM == null ? null : DescriptionPhysiqueVM.Model;
            }
        }

        public void BeginEdit() {
            // Only the reference is saved here; if a child exists, its own BeginEdit takes the
            // value snapshot.
            m_BackupDescriptionPhysiqueVM = DescriptionPhysiqueVM;
            if (HasContent) {
                DescriptionPhysiqueVM.BeginEdit();
            }
        }

        public void CancelEdit() {
            // Restoring through the setter brings back a deleted or replaced child. For example,
            // BeginEdit with child A, then Delete, then CancelEdit puts A back and calls
            // A.CancelEdit. IsChanged stays true afterwards.
            DescriptionPhysiqueVM = m_BackupDescriptionPhysiqueVM;
            if (DescriptionPhysiqueVM != null) {
                DescriptionPhysiqueVM.CancelEdit();
            }
        }

        public void EndEdit() {
            // Commits only the current child; the saved reference is left as it is.
            if (DescriptionPhysiqueVM != null) {
                DescriptionPhysiqueVM.EndEdit();
            }
        }

        #endregion


        #region IDataErrorInfo

        public string Error {
            get {
                // Only the DescriptionPhysiqueVM column takes part in the combined error.
                return this.ConcatenatedColumnErrors("DescriptionPhysiqueVM");
            }
        }

        public string this[string columnName] {
            get {
                // A missing child is the only error produced here; otherwise the child's own Error
                // text is returned, and it may be empty.
                if (columnName == "DescriptionPhysiqueVM") {
                    if (!HasContent) {
                        return "La description physique est obligatoire";
                    }

                    if (DescriptionPhysiqueVM != null) {
                        return DescriptionPhysiqueVM.Error;
                    }
                }
                return string.Empty;
            }
        }

        #endregion
    }
}
