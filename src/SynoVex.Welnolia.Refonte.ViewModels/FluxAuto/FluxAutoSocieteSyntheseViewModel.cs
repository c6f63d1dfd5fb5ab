/*
 * Exposes a FluxAutoSocieteData for binding and raises a change notification whenever Data is
 * replaced by a different value.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    public class FluxAutoSocieteSyntheseViewModel : ViewModelBase
    {
        #region Model [FluxAutoSocieteSynthese]
        private FluxAutoSocieteData m_Data;

        public FluxAutoSocieteSyntheseViewModel(FluxAutoSocieteData data)
        {
            m_Data = data;
        }

        public FluxAutoSocieteData Data
        {
            get
            {
                return m_Data;
            }

            set
            {
                // Assigning the value already held raises no notification, and the constructor
                // never raises one.
                if( value != m_Data )
                {
                    m_Data = value;
                    OnPropertyChanged("Data");
                }
            }
        }
        #endregion
    }
}
