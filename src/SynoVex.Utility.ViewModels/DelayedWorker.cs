/*
 * Debounces an action: the first Trigger starts a background thread, and each later Trigger while
 * it waits restarts the wait, so the action runs once after a full delay with no new trigger. The
 * action is queued on the given Dispatcher or else run on the worker thread. Abort makes a waiting
 * thread exit at its next wake-up without running the action.
 */
using System;
using System.Threading;
using System.Windows.Threading;

namespace SynoVex.Utility.ViewModels
{
	public class DelayedWorker
	{
		private static readonly TimeSpan DefaultDelay = TimeSpan.FromSeconds(0.5);

		public DelayedWorker(Action action, Dispatcher dispatcher = null, DispatcherPriority dispatcherPriority = DispatcherPriority.Normal)
			: this(action, DefaultDelay, dispatcher, dispatcherPriority)
		{
		}

		private readonly TimeSpan m_Delay;
		private readonly Dispatcher m_Dispatcher;
		private readonly DispatcherPriority m_DispatcherPriority;
		private readonly Action m_Action;

		private Thread m_WorkerThread;
		private readonly EventWaitHandle m_TriggerWaitHandle = new AutoResetEvent(false);

		private volatile bool m_Abort;
		private volatile bool m_Triggered;

		private object m_Lock = new object();

		public DelayedWorker(Action action, TimeSpan delay, Dispatcher dispatcher = null, DispatcherPriority dispatcherPriority = DispatcherPriority.Normal)
		{
			m_Action = action;
			m_Delay = delay;
			m_Dispatcher = dispatcher;
			m_DispatcherPriority = dispatcherPriority;
		}

		public void Trigger()
		{
			lock (m_Lock)
			{
				if (m_WorkerThread == null)
				{
					m_Abort = false;
					m_Triggered = false;
					m_WorkerThread = new Thread(ThreadRun) { Priority = ThreadPriority.BelowNormal, IsBackground = true, Name = "DelayedWorker thread" };
					m_WorkerThread.Start();
				}
				else
				{
					m_Triggered = true;
					m_TriggerWaitHandle.Set();
				}
			}
		}

		public void Abort(bool join = false)
		{
			Thread workerThread;
			lock (m_Lock)
			{
				if (m_WorkerThread == null)
				{
					return;
				}
				m_Abort = true;
				m_TriggerWaitHandle.Set();
				workerThread = m_WorkerThread;
			}
			if (join)
			{
				workerThread.Join();
			}
		}

		private void ThreadRun()
		{
			while (true)
			{
				// Returns on a Trigger signal or after m_Delay; with 0.5 s, triggers at 0 and 0.3
				// s run the action at 0.8 s.
				m_TriggerWaitHandle.WaitOne(m_Delay);
				if (m_Abort)
				{
					lock (m_Lock)
					{
						m_WorkerThread = null;
					}
					return;
				}
				if (!m_Triggered)
				{
					break;
				}
				m_Triggered = false;
			}
			if (m_Dispatcher != null)
			{
				m_Dispatcher.BeginInvoke(m_Action, m_DispatcherPriority);
			}
			else
			{
				m_Action.Invoke();
			}
			lock (m_Lock)
			{
				m_WorkerThread = null;
				// A Trigger that arrived while the action ran only set m_Triggered; Reset drops
				// its stale signal, and since the lock is reentrant, Trigger here starts a fresh
				// thread.
				if (m_Triggered && !m_Abort)
				{
					m_TriggerWaitHandle.Reset();
					Trigger();
				}
			}
		}
	}
}
