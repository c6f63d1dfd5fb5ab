/*
 * Builds the header of an automatic paper flow file sheet from a FluxAutoPapierData snapshot, and
 * adds extension methods that derive display strings from that data. The header keeps the data it
 * was given and copies it into its bindable properties in Reload, which the constructor calls.
 * Reload puts the file name in the label, the supplier name at the bottom left and an empty string
 * at the bottom right. The edit view model uses Libelle and NoCalipse for its tooltip and title.
 */
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.FluxAuto
{
    public class FluxAutoPapierHeaderViewModel : ViewModelBase
    {
        private readonly FluxAutoPapierData m_Data;
        private string m_HeaderBottomLeft;
        private string m_HeaderBottomRight;
        private string m_Libelle;
        public FluxAutoPapierHeaderViewModel(FluxAutoPapierData data)
        {
            m_Data = data;
            // Reload reads the stored snapshot, not the service, so calling it again re-raises
            // notifications for the two bottom properties, while Libelle notifies only when its
            // value differs.
            Reload();
        }
        public void Reload()
        {
            Libelle = m_Data.Libelle();
            HeaderBottomLeft = m_Data.NomFournisseur;
            HeaderBottomRight = "";
        }

        public string Libelle
        {
            get { return m_Libelle; }
            set
            {
                // Compares by string value, so assigning an equal label raises no notification,
                // unlike the two properties below, which notify on every assignment.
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

    public static class FluxAutoPapierDataExt
    {
        public static string Libelle(this FluxAutoPapierData data)
        {
            // With a single placeholder, a null file name is formatted as an empty string.
            return string.Format("{0}", data.NomFichier);
        }

        public static string NoCalipse(this FluxAutoPapierData data)
        {
            // Delegates to FichierONIX.NoCalipse with the file id, the same conversion the
            // mouvement ventilator uses for its file nodes.
            return FichierONIX.NoCalipse(data.IdFichier);
        }
    }
}
