/*
 * Holds an observable list of titled tabs and the index of the selected one, raising SelectedTab
 * change notification only when the index actually changes.
 */
using System.Collections.ObjectModel;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class TabbedViewModel : ViewModelBase
    {
        private readonly ObservableCollection<TitledViewModel> m_Tabs;

        public TabbedViewModel()
        {
            m_Tabs = new ObservableCollection<TitledViewModel>();
        }

        private int m_SelectedTab;
        public int SelectedTab
        {
            get { return m_SelectedTab; }
            set
            {
                if (value != m_SelectedTab)
                {
                    m_SelectedTab = value;
                    OnPropertyChanged("SelectedTab");
                }
            }
        }

        public ObservableCollection<TitledViewModel> Tabs { get { return m_Tabs; } }

        public TitledViewModel GetSelectedTab()
        {
            // -1 means no selection and gives null; any other value must be a valid index into
            // Tabs.
            return m_SelectedTab == -1 ? null : Tabs[SelectedTab];
        }
    }
}
