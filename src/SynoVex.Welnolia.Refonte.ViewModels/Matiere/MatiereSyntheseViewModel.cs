/*
 * Holds one MatiereViewModel and raises change notifications for it, both on assignment and after
 * a reload.
 */
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Matiere
{
	public class MatiereSyntheseViewModel : ViewModelBase, IReloadable
	{
		private MatiereViewModel m_Content;
		public MatiereViewModel Content
		{
			get { return m_Content; }
			set
			{
				if (value != m_Content)
				{
					m_Content = value;
					OnPropertyChanged("Content");
				}
			}
		}

		public void Reload()
		{
			m_Content.Reload();
			// Content is raised even though the reference is unchanged, so bindings re-read the
			// reloaded data.
			OnPropertyChanged("Content");
		}
	}
}
