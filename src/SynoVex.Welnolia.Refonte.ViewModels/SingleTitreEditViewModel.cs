/*
 * Wraps a SingleTitreModel for editing. The base class relays model changes and errors,
 * IsArticleFocused is a focus flag that starts true, and BeginEdit and CancelEdit take a snapshot
 * of the model and restore it through Backup and Restore.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels {
    using System.ComponentModel;

    using SynoVex.Welnolia.Refonte.Models;
    using SynoVex.Utility.ViewModels;


    public class SingleTitreEditViewModel : ObservingViewModel<SingleTitreModel>, IEditableObject {

        bool m_IsArticleFocused;
        private object m_Backup;


        public SingleTitreEditViewModel(SingleTitreModel singleTitreModel)
            : base(singleTitreModel) {
            m_IsArticleFocused = true;
        }


        public bool IsArticleFocused {
            get {
                return m_IsArticleFocused;
            }
            set {
                if (value != m_IsArticleFocused) {
                    m_IsArticleFocused = value;
                    OnPropertyChanged("IsArticleFocused");
                }
            }
        }


        public void BeginEdit() {
            m_Backup = Model.Backup();
        }

        public void CancelEdit() {
            Model.Restore(m_Backup);
        }

        /// <summary>
        /// Committing keeps the model's current values; the snapshot is simply left in place.
        /// </summary>
        public void EndEdit() {
        }
    }
}
