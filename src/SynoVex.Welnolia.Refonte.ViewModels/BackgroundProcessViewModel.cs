/*
 * Runs one background job at a time: a start while one is running hands back the current worker
 * and starts nothing, and the first successful end sets FirstRunCompleted, which this class never
 * resets.
 */
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public class BackgroundProcessViewModel: BackgroundProcessViewModelBase
	{
		private bool				m_FirstRunCompleted;
		private BackgroundWorker	m_BackgroundWorker;

		public bool					FirstRunCompleted
		{
			get { return m_FirstRunCompleted; }
			private set
			{
				if (value != m_FirstRunCompleted)
				{
					m_FirstRunCompleted = value;
					OnPropertyChanged("FirstRunCompleted");
				}
			}
		}

		public BackgroundWorker	BackgroundWorker
		{
			get { return m_BackgroundWorker; }
		}

		protected override bool StartRun(out BackgroundWorker backgroundWorker)
		{
			if (IsRunning)
			{
				backgroundWorker = m_BackgroundWorker;
				return false;
			}
			else
			{
				// The new worker copies the cancellation setting at start, so changing
				// WorkerSupportsCancellation later affects only later runs.
				backgroundWorker = m_BackgroundWorker = new BackgroundWorker() {WorkerSupportsCancellation=WorkerSupportsCancellation};
				IsRunning = true;
				return true;
			}
		}

		protected override void EndRun(bool success)
		{
			IsRunning = false;
			m_BackgroundWorker = null;
			if (success)
			{
				FirstRunCompleted = true;
			}
		}
	}
}
