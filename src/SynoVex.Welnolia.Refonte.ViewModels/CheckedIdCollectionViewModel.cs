/*
 * Holds two bindable settings, EmptyContent and MaxContentLibelles, defaulting to "-" and 3; each
 * setter raises a change notification only when the value really changes.
 */
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public class CheckedIdCollectionViewModel: ViewModelBase
	{
		private string	m_EmptyContent;
		private int		m_MaxContentLibelles;

		public CheckedIdCollectionViewModel()
		{
			// Defaults are written to the fields directly, so construction raises no
			// notifications.
			m_MaxContentLibelles = 3;
			m_EmptyContent = "-";
		}

		public string EmptyContent
		{
			get { return m_EmptyContent; }
			set
			{
				if (value != m_EmptyContent)
				{
					m_EmptyContent = value;
					OnPropertyChanged("EmptyContent");
				}
			}
		}

		public int MaxContentLibelles
		{
			get { return m_MaxContentLibelles; }
			set
			{
				if (value != m_MaxContentLibelles)
				{
					m_MaxContentLibelles = value;
					OnPropertyChanged("MaxContentLibelles");
				}
			}
		}
	}
}
