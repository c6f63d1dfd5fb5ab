/*
 * Holds the three header strings shown for one flux-auto record and raises property-change
 * notifications when they are set. Values are copied from the data object at construction and
 * again on each Reload call. Nothing updates them automatically when the data changes.
 */
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Search.FluxAuto;
using SynoVex.Welnolia.Refonte.Search;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    public class FluxAutoHeaderViewModel : ViewModelBase
    {
        /// <summary>
        /// Readonly, so Reload always reads the instance given to the constructor. A null argument
        /// makes the constructor's Reload call throw.
        /// </summary>
        private readonly FluxAutoData m_Data;
        private string m_HeaderBottomLeft;
        private string m_HeaderBottomRight;
        private string m_Libelle;

        public FluxAutoHeaderViewModel(FluxAutoData data)
        {
            m_Data = data;
            Reload();
        }

        public void Reload()
        {
            Libelle = m_Data.Libelle();
            HeaderBottomLeft = m_Data.NomFournisseur;
            // Always reset to an empty string, so the right-hand header is blank after every
            // reload.
            HeaderBottomRight = "";
        }

        public string Libelle
        {
            get { return m_Libelle; }
            set
            {
                // Only Libelle skips the notification when the value is unchanged. The two
                // bottom-header setters notify on every assignment, even with an equal value.
                if (value != m_Libelle)
                {
                    m_Libelle = value;
                    OnPropertyChanged("Libelle");
                }
            }
        }

        public string HeaderBottomLeft
        {
            get { return m_HeaderBottomLeft; }
            private set
            {
                m_HeaderBottomLeft = value;
                OnPropertyChanged("HeaderBottomLeft");
            }
        }

        public string HeaderBottomRight
        {
            get { return m_HeaderBottomRight; }
            private set
            {
                m_HeaderBottomRight = value;
                OnPropertyChanged("HeaderBottomRight");
            }
        }
    }
}
