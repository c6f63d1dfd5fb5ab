namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;

    /// <summary>
    /// ViewModel de la Fiche synthèse d'un flux auto papier
    /// </summary>
    public class FluxAutoPapierSyntheseViewModel : SynoVex.Utility.ViewModels.ViewModelBase
    {
        private FluxAutoPapierData m_Data;

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="data">Données à utiliser</param>
        public FluxAutoPapierSyntheseViewModel(FluxAutoPapierData data)
        {
            m_Data = data;
        }

        /// <summary>
        /// Données à utiliser 
        /// </summary>
        public FluxAutoPapierData Data
        {
            get
            {
                return m_Data;
            }
            set
            {
                // The reference comparison avoids raising PropertyChanged when the same instance
                // is set again.
                if (value != m_Data)
                {
                    m_Data = value;
                    OnPropertyChanged("Data");
                }
            }
        }
    }
}
