
/*
 * Turns one imported-file data object into the header texts of its record screen. The constructor
 * stores the object and calls Reload, which sets the label from the file name and the bottom-left
 * text from the supplier name. Each property setter then raises PropertyChanged for its own
 * property.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto {
    /// <summary>
    /// Header text for a file record, filled once from the data given at construction.
    /// </summary>
    public class FluxAutoSocieteHeaderViewModel : SynoVex.Utility.ViewModels.ViewModelBase {

        #region Private Fields

        /// <summary>
        /// Only the reference is fixed, so a later Reload call shows whatever this same instance
        /// holds at that moment.
        /// </summary>
        private readonly DataContracts.Data.FluxAuto.FluxAutoSocieteData m_Data;

        private string m_HeaderBottomLeft;
        private string m_HeaderBottomRight;
        private string m_Libelle;

        #endregion

        #region INIT

        public FluxAutoSocieteHeaderViewModel(DataContracts.Data.FluxAuto.FluxAutoSocieteData data) {
            // The assignment must come before Reload, which reads m_Data; null data makes that
            // first Reload throw.
            m_Data = data;
            Reload();
        }

        /// <summary>
        /// The bottom-right text is always set empty.
        /// </summary>
        public void Reload() {
            Libelle = m_Data.Libelle();
            HeaderBottomLeft = m_Data.NomFournisseur;
            HeaderBottomRight = "";
        }

        #endregion

        #region Public and Exposed Properties
        
        public string Libelle {
            get { return m_Libelle; }
            set {
                if (value != m_Libelle) {
                    m_Libelle = value;
                    OnPropertyChanged(SynoVex.Utility.ReflectionHelper.GetPropertyName(() => this.Libelle));
                }
            }
        }
                

        /// <summary>
        /// Unlike Libelle, these setters raise PropertyChanged even when the value is unchanged.
        /// </summary>
        public string HeaderBottomLeft {
            get { return m_HeaderBottomLeft; }
            private set {
                m_HeaderBottomLeft = value;
                OnPropertyChanged(SynoVex.Utility.ReflectionHelper.GetPropertyName(() => this.HeaderBottomLeft));
            }
        }

        /// <summary>
        /// The setter is private, so outside code cannot change this value; only Reload sets it.
        /// </summary>
        public string HeaderBottomRight {
            get { return m_HeaderBottomRight; }
            private set {
                m_HeaderBottomRight = value;
                OnPropertyChanged(SynoVex.Utility.ReflectionHelper.GetPropertyName(() => this.HeaderBottomRight));
            }
        }        

        #endregion

    }
}
