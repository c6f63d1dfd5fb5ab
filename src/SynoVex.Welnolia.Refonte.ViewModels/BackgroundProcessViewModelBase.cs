/*
 * Runs a delegate on a BackgroundWorker and routes its outcome back to the view model. Each Run
 * overload asks the subclass through StartRun whether to start and which worker to use, wires the
 * DoWork, progress and completion handlers, then starts the worker. When the run finishes, EndRun
 * gets false on error or cancellation and true otherwise, the optional result callback runs, and
 * WPF commands are told to re-check whether they can execute. IsRunning is the state subclasses
 * drive, and IsIdle mirrors it.
 */
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public abstract class BackgroundProcessViewModelBase: ViewModelBase
	{
		private bool	m_IsRunning;

		public Action<int, object>	Progress { get; set; }
		public bool					WorkerSupportsCancellation { get; set; }

		/// <summary>
		/// Returning false makes Run hand back the supplied worker without attaching handlers or
		/// starting it.
		/// </summary>
		protected abstract bool StartRun(out BackgroundWorker backgroundWorker);
		protected abstract void EndRun(bool success);

		protected virtual bool ProcessErrors(RunWorkerCompletedEventArgs e)
		{
			// Error is checked before any read of e.Result, since BackgroundWorker throws when
			// Result is read after a failed run.
			if ((e.Error != null) || e.Cancelled)
			{
				// EndRun comes before the message box, so the running state is already updated
				// while the box is open.
				EndRun(false);
				if (e.Error != null)
				{
					UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, 
						e.Error.Message, "Erreur d'exécution");
				}
				else
				{
					UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, "Exécution annulée", null);
				}
				return true;
			}

			return false;
		}

		private void AddProgressChanged(BackgroundWorker backgroundWorker)
		{
			// Progress is checked when the run starts, so assigning it afterwards does not turn on
			// reporting for a run already under way.
			if (Progress != null)
			{
				backgroundWorker.WorkerReportsProgress = true;
				backgroundWorker.ProgressChanged +=
					(sender, e) => Progress(e.ProgressPercentage, e.UserState);
			}
		}

		private void AddRunWorkerCompleted<TResult>(BackgroundWorker backgroundWorker, Action<TResult> processResult)
		{
			AddProgressChanged(backgroundWorker);

			backgroundWorker.RunWorkerCompleted +=
				delegate (object sender, RunWorkerCompletedEventArgs e)
				{
					if (!ProcessErrors(e))
					{
						// EndRun comes before processResult, so the callback already sees the
						// ended state and can start another run.
						EndRun(true);

						if (processResult != null)
						{
							processResult((TResult)e.Result);
						}
					}

					// Runs after both success and failure so bound commands re-evaluate their
					// CanExecute against the new running state.
					CommandManager.InvalidateRequerySuggested();
				};
		}

		private void AddRunWorkerCompleted(BackgroundWorker backgroundWorker, Action processResult)
		{
			AddProgressChanged(backgroundWorker);

			backgroundWorker.RunWorkerCompleted +=
				delegate (object sender, RunWorkerCompletedEventArgs e)
				{
					if (!ProcessErrors(e))
					{
						EndRun(true);

						if (processResult != null)
						{
							processResult();
						}
					}

					CommandManager.InvalidateRequerySuggested();
				};
		}

		public BackgroundWorker Run<TArg, TResult>(
			Func<TArg, TResult> doWork, Action<TResult> processResult, TArg argument)
		{
			BackgroundWorker	backgroundWorker;

			if (!StartRun(out backgroundWorker))
			{
				return backgroundWorker;
			}
			
			backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
			{
				// Uses the captured argument rather than e.Argument; both hold the value passed to
				// RunWorkerAsync.
				e.Result = doWork(argument);
			};

			AddRunWorkerCompleted(backgroundWorker, processResult);

			// Handlers are attached before this call so no event of the run is missed.
			backgroundWorker.RunWorkerAsync(argument);

			return backgroundWorker;
		}

		public BackgroundWorker Run<TArg, TResult>(
			Func<TArg, TResult> doWork, TArg argument)
		{
			return Run(doWork, null, argument);
		}

		public BackgroundWorker Run<TResult>(
			Func<TResult> doWork, Action<TResult> processResult)
		{
			BackgroundWorker	backgroundWorker;

			if (!StartRun(out backgroundWorker))
			{
				return backgroundWorker;
			}

			backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
			{
				e.Result = doWork();
			};

			AddRunWorkerCompleted(backgroundWorker, processResult);

			backgroundWorker.RunWorkerAsync();

			return backgroundWorker;
		}

		public BackgroundWorker Run<TResult>(Func<TResult> doWork)
		{
			return Run(doWork, null);
		}

		public BackgroundWorker Run<TArg>(
			Action<TArg> doWork, Action processResult, TArg argument)
		{
			BackgroundWorker	backgroundWorker;

			if (!StartRun(out backgroundWorker))
			{
				return backgroundWorker;
			}
			
			backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
			{
				doWork(argument);
			};

			AddRunWorkerCompleted(backgroundWorker, processResult);

			backgroundWorker.RunWorkerAsync(argument);

			return backgroundWorker;
		}

		public BackgroundWorker Run<TArg>(Action<TArg> doWork, TArg argument)
		{
			return Run(doWork, null, argument);
		}

		public BackgroundWorker Run(Action doWork, Action processResult)
		{
			BackgroundWorker	backgroundWorker;

			if (!StartRun(out backgroundWorker))
			{
				return backgroundWorker;
			}

			backgroundWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
			{
				doWork();
			};

			AddRunWorkerCompleted(backgroundWorker, processResult);

			backgroundWorker.RunWorkerAsync();

			return backgroundWorker;
		}

		public BackgroundWorker Run(Action doWork)
		{
			return Run(doWork, null);
		}

		public bool IsIdle
		{
			get { return !IsRunning; }
		}

		public bool	IsRunning
		{
			get { return m_IsRunning; }
			protected set
			{
				// Only a real change raises notifications, and IsIdle is raised with IsRunning
				// because it is derived from it.
				if (value != m_IsRunning)
				{
					m_IsRunning = value;
					OnPropertyChanged("IsRunning");
					OnPropertyChanged("IsIdle");
				}
			}
		}
	}
}
