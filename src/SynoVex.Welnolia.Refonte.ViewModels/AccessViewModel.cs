/*
 * Base for access screens that hold a tab container and a query-expanded flag with change
 * notification, and that declare the abstract entry point for loading a saved query.
 */
#region Using Directives

#endregion

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public abstract class AccessViewModel : AccessPanelViewModel
	{
		private readonly TabbedViewModel m_Tabs;
		private bool m_IsQueryExpanded;
		protected const int TabList = 0;
		protected const int TabFiche = 1;

		protected AccessViewModel()
		{
			IsQuerySaveable = true;
			m_Tabs = new TabbedViewModel();
			m_Tabs.SelectedTab = -1; // -1 is important to notice OnPropertyChanged
		}

		protected void SetTab(int tabNumber, TitledViewModel vm)
		{
			// Pads the tab list with nulls so the index exists; for example, setting tab 1 on an
			// empty list adds two entries, then fills index 1.
			while (m_Tabs.Tabs.Count <= tabNumber)
			{
				m_Tabs.Tabs.Add(null);
			}

			m_Tabs.Tabs[tabNumber] = vm;
		}

		public TabbedViewModel Tabs
		{
			get
			{
				return m_Tabs;
			}
		}

		public bool IsQueryExpanded
		{
			get
			{
				return m_IsQueryExpanded;
			}
			set
			{
				if (value != m_IsQueryExpanded)
				{
					m_IsQueryExpanded = value;
					OnPropertyChanged("IsQueryExpanded");
				}
			}
		}

		public abstract void LoadQuery(SavedQueryViewModel savedQueryViewModel);

		public bool IsQuerySaveable { get; protected set; }
	}
}
