/*
 * Wraps one bindable flag whose setter notifies only on a real change; the constructor sets the
 * start value without notifying.
 */
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public class Checker : ViewModelBase
	{
		private bool m_IsChecked;

		public Checker(bool init)
		{
			m_IsChecked = init;
		}

		public bool IsChecked
		{
			get { return m_IsChecked; }
			set
			{
				if (value != m_IsChecked)
				{
					m_IsChecked = value;
					OnPropertyChanged("IsChecked");
				}
			}
		}

	}

}
