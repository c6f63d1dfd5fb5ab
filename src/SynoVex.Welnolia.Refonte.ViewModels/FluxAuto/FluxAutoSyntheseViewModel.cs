/*
 * Wraps one FluxAutoData for a synthesis view and notifies listeners when a different data object
 * is assigned.
 */
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    public class FluxAutoSyntheseViewModel : ViewModelBase
    {
        private FluxAutoData m_Data;

        public FluxAutoSyntheseViewModel(FluxAutoData data)
        {
            // Set directly on the field, so construction raises no Data change notification.
            m_Data = data;
        }

        public FluxAutoData Data
        {
            get { return m_Data; }
            set
            {
                if (value != m_Data)
                {
                    m_Data = value;
                    OnPropertyChanged("Data");
                }
            }
        }
    }
}
