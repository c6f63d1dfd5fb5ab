/*
 * Lets background runs overlap: every Run call gets a fresh worker, and a counter keeps IsRunning
 * true from the first start until the last end.
 */
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public class BackgroundMultiProcessViewModel: BackgroundProcessViewModelBase
	{
		private int	m_Instances;

		protected override bool StartRun(out BackgroundWorker backgroundWorker)
		{
			if (m_Instances++ == 0)
			{
				IsRunning = true;
			}

			backgroundWorker = new BackgroundWorker();
			return true;

		}

		protected override void EndRun(bool success)
		{
			if (--m_Instances == 0)
			{
				IsRunning = false;
			}
		}
	}
}
