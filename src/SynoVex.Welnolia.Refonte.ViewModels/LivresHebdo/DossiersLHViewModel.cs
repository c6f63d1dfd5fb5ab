/*
 * Hosts the «Dossiers LH» access panel as two tabs, Critères first and the dossiers tab second,
 * and tracks the index of the selected tab in SelectedTab.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    using System;
    using System.Collections.ObjectModel;

    public class DossiersLHViewModel : AccessPanelViewModel
    {
        private readonly ObservableCollection<TitledViewModel> m_Tabs;
        private int m_SelectedTab;

        public DossiersLHViewModel()
        { 
            Title = "Rubrique «Dossiers LH»";
            ToolTip = "Rubriques et requêtes pour les Dossiers LH";

            m_Tabs = new ObservableCollection<TitledViewModel>();
            var criteres = new CriteresViewModel();
            m_Tabs.Add(criteres);
            // The second tab is given the same CriteresViewModel instance as the first.
            m_Tabs.Add(new DossiersConstituesViewModel(criteres));
        }

        /// <summary>
        /// Matches only when the argument is a Type equal to this panel's runtime type; null or any
        /// other object gives false.
        /// </summary>
        public override bool IsMatch(object argument)
        {
            var type = argument as Type;
            return type != null && type == this.GetType();
        }

        #region Propriétés publiques

        public ObservableCollection<TitledViewModel> Tabs { get{ return m_Tabs; } }

        public int SelectedTab
        {
            get
            {
                return m_SelectedTab;
            }
            set
            {
                // Change notification is raised only for a different index.
                if (value != m_SelectedTab)
                {
                    m_SelectedTab = value;
                    this.OnPropertyChanged("SelectedTab");
                }
            }
        }

        #endregion
    }
}
