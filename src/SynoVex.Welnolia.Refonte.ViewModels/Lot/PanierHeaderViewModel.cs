/*
 * Exposes the header texts for a panier: Libelle is computed from the PanierData for the current
 * system, and the two bottom texts are reset to empty. The constructor calls Reload, and callers
 * can call it again after the data changes.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Data.Lot;
using SynoVex.Utility.ViewModels;
namespace SynoVex.Welnolia.Refonte.ViewModels.Lot
{
    public class PanierHeaderViewModel : ViewModelBase
    {
        private readonly PanierData m_Data;

        private string m_HeaderBottomLeft;
        private string m_HeaderBottomRight;
        private string m_Libelle;

        public PanierHeaderViewModel(PanierData data)
        {
            m_Data = data;

            Reload();
        }

        public void Reload()
        {
            // The label depends on InstanceData.Instance.Systeme, so it is recomputed on every
            // Reload.
            Libelle = m_Data.Libelle(SynoVex.Welnolia.Refonte.ClientLayer.InstanceData.Instance.Systeme);

            HeaderBottomLeft = "";
            HeaderBottomRight = "";
        }

        public string Libelle
        {
            get
            {
                return m_Libelle;
            }
            set
            {
                // Raises the change only when the text differs, unlike the bottom setters below,
                // which always notify.
                if (value != m_Libelle)
                {
                    m_Libelle = value;
                    OnPropertyChanged(nameof(Libelle));
                }
            }
        }

        public string HeaderBottomLeft
        {
            get
            {
                return m_HeaderBottomLeft;
            }
            // Private setter: only Reload assigns it, and it raises the change even when the value
            // is unchanged.
            private set
            {
                m_HeaderBottomLeft = value;
                OnPropertyChanged(nameof(HeaderBottomLeft));
            }
        }

        public string HeaderBottomRight
        {
            get
            {
                return m_HeaderBottomRight;
            }
            private set
            {
                m_HeaderBottomRight = value;
                OnPropertyChanged(nameof(HeaderBottomRight));
            }
        }

    }
}
