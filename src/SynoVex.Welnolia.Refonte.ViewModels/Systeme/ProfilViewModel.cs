/*
 * One profile checkbox whose id is fixed at construction. Its label is looked up in the global
 * profile data on each read. IsChecked raises a change notification only when its value actually
 * changes.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Systeme
{
    public class ProfilViewModel : ViewModelBase
    {
        private readonly string m_IdProfil;
        private bool m_IsChecked;

        public ProfilViewModel(string idProfil)
        {
            m_IdProfil = idProfil;
        }

        public string IdProfil
        {
            get
            {
                return m_IdProfil;
            }
        }

        public string Libelle
        {
            get
            {
                // Looked up through the profile id on every read, not cached.
                return InstanceData.Instance.Systeme.Profil[IdProfil].Libelle;
            }
        }
 
        public bool IsChecked
        {
            get
            {
                return m_IsChecked;
            }
            set
            {
                // Skipping equal values avoids redundant notifications, which CATypeLineViewModel
                // forwards as label refreshes.
                if (value != m_IsChecked)
                {
                    m_IsChecked = value;
                    OnPropertyChanged("IsChecked");
                }
            }
        }
    }
}
