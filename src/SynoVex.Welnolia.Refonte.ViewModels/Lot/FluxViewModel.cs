/*
 * Wraps either a flux id or a fixed colour for display. Color looks up the colour for the id when
 * one is set and otherwise falls back to the colour passed to the string constructor. Setting
 * IdFlux also raises a change for Color, since Color derives from it.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class FluxViewModel : ViewModelBase
    {
        private byte? m_IdFlux;
        private string m_Color;

        public FluxViewModel(byte? idFlux = null)
        {
            m_IdFlux = idFlux;
        }

        public FluxViewModel(string color)
        {
            m_Color = color;
        }

        public byte? IdFlux
        {
            get { return m_IdFlux; }
            set
            {
                if (m_IdFlux != value)
                {
                    m_IdFlux = value;
                    OnPropertyChanged("IdFlux");
                    OnPropertyChanged("Color");
                }
            }
        }

        public string Color
        {
            get
            {
                if (!m_IdFlux.HasValue)
                    return m_Color;
                return InstanceData.Instance.Lot.GetFluxColor(m_IdFlux.Value);
            }
        }
    }
}
