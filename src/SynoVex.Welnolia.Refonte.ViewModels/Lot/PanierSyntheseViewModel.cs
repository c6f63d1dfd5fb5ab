/*
 * Holds a panier's PanierData for a synthesis view and raises Data only when a different reference
 * is assigned.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Utility.ViewModels;
namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class PanierSyntheseViewModel : ViewModelBase
    {
        private PanierData m_Data;

        public PanierData Data
        {
            get
            {
                return m_Data;
            }
            set
            {
                if (value != m_Data)
                {
                    m_Data = value;
                    OnPropertyChanged(nameof(Data));
                }
            }
        }
    }
}
