/*
 * Adds to the closable base a tooltip that raises change notification only when the value differs,
 * and a close command built on first read.
 */
#region Using Directives

using System.Windows.Input;
using SynoVex.Utility.ViewModels.Commands;

#endregion

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public class AccessPanelViewModel : ClosableViewModel
	{
		#region Propriétés

		private object m_ToolTip;
		public object ToolTip
		{
			get
			{
				return m_ToolTip;
			}

			set
			{
				if (value != m_ToolTip)
				{
					m_ToolTip = value;
					OnPropertyChanged("ToolTip");
				}
			}
		}

		private ICommand m_CloseCommand;
		public ICommand CloseCommand
		{
			get
			{
				if (m_CloseCommand == null)
				{
					// Execution passes true to Close, while the enabled check passes false to
					// CanClose; both methods come from the base class.
					m_CloseCommand = new DelegateCommand(
						() => Close(true),
						() => CanClose(false));
				}

				return m_CloseCommand;
			}
		}
		#endregion
	}
}
