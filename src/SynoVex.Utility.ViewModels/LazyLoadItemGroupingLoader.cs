/*
 * Batches key loads on one background STA thread. Load queues a key with its callback and signals
 * the thread; the thread wakes, pauses m_DelayAfterFirst to gather more requests when groups allow
 * more than one key, then repeatedly passes up to m_GroupSize distinct queued keys to LoadValues
 * and completes every queued request whose key is in the result. Callbacks get the exception,
 * false as the flag, and the value, through the Dispatcher when one was given. Start throws if a
 * thread exists and Stop throws if none; the exiting thread clears m_LoaderThread so Start can run
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Threading;

namespace SynoVex.Utility.ViewModels
{
	public abstract class LazyLoadItemGroupingLoader<TKey, TLoad> : ILazyLoadItemLoader<TKey, TLoad>
	{
		private readonly TimeSpan m_DelayAfterFirst;
		private readonly int m_GroupSize;
		private readonly Dispatcher m_Dispatcher;
		private readonly DispatcherPriority m_DispatcherPriority;
		private Thread m_LoaderThread;
		private volatile bool m_Stop;

		protected abstract IDictionary<TKey, TLoad> LoadValues(IList<TKey> keyList);

		private readonly List<Tuple<TKey, Action<Exception, bool, TLoad>>> m_ToDoList = new List<Tuple<TKey, Action<Exception, bool, TLoad>>>();
		private readonly EventWaitHandle m_ToDoListNotEmpty = new AutoResetEvent(false);

		public LazyLoadItemGroupingLoader(int groupSize = 256, TimeSpan? delayAfterFirst = null, Dispatcher dispatcher = null, DispatcherPriority dispatcherPriority = DispatcherPriority.Normal)
		{
			m_GroupSize = groupSize;
			m_DelayAfterFirst = delayAfterFirst ?? TimeSpan.FromSeconds(0.5);
			m_Dispatcher = dispatcher;
			m_DispatcherPriority = dispatcherPriority;
		}

		public void Load(TKey key, Action<Exception, bool, TLoad> setResultAction)
		{
			lock (m_ToDoList)
			{
				m_ToDoList.Add(Tuple.Create(key, setResultAction));
				m_ToDoListNotEmpty.Set();
			}
		}

		public void Start()
		{
			if (m_LoaderThread != null)
			{
				throw new InvalidOperationException();
			}
			m_Stop = false;
			m_LoaderThread = new Thread(ThreadRun);
			m_LoaderThread.Priority = ThreadPriority.BelowNormal;
			m_LoaderThread.IsBackground = true;
			m_LoaderThread.Name = "LazyLoadItemGroupingLoader<" + typeof(TKey).Name + ", " + typeof(TLoad).Name + "> thread";
			m_LoaderThread.SetApartmentState(ApartmentState.STA);
			m_LoaderThread.Start();
		}

		public void Stop(bool join = false)
		{
			var thread = m_LoaderThread;
			if (thread == null)
			{
				throw new InvalidOperationException();
			}
			m_Stop = true;
			m_ToDoListNotEmpty.Set();
			if (join)
			{
				thread.Join();
			}
		}

		private void ThreadRun()
		{
			while (!m_Stop)
			{
				m_ToDoListNotEmpty.WaitOne();
				if (m_Stop)
				{
					break;
				}
				if (m_GroupSize > 1)
				{
					Thread.Sleep(m_DelayAfterFirst);
				}
				while (!m_Stop)
				{
					List<TKey> keyList;
					lock (m_ToDoList)
					{
						// Example with group size 2: queue A, B, A, C gives keys A and B; both A
						// requests and B complete, and C waits for the next round.
						keyList = m_ToDoList.Select(tuple => tuple.Item1).Distinct().Take(m_GroupSize).ToList();
					}
					if (keyList.Count == 0)
					{
						break;
					}
					Exception exception = null;
					IDictionary<TKey, TLoad> loaded;
					try
					{
						loaded = this.LoadValues(keyList);
						// An empty result or a thrown exception maps every requested key to
						// default, so those requests are removed instead of being picked again; on
						// a throw each gets the exception.
						if (loaded.Count == 0)
						{
							loaded = keyList.ToDictionary(key => key, key => default(TLoad));
						}
					}
					catch (Exception e)
					{
						exception = e;
						loaded = keyList.ToDictionary(key => key, key => default(TLoad));
					}
					List<Tuple<TKey, Action<Exception, bool, TLoad>>> workList;
					bool isToDoListEmpty;
					lock (m_ToDoList)
					{
						// Matching on the returned keys means a requested key missing from a
						// non-empty result stays queued for the next round.
						workList = m_ToDoList.Where(tuple => loaded.ContainsKey(tuple.Item1)).ToList();
						m_ToDoList.RemoveAll(tuple => loaded.ContainsKey(tuple.Item1));
						isToDoListEmpty = m_ToDoList.Count == 0;
					}
					foreach (var work in workList)
					{
						var key = work.Item1;
						var setResultAction = work.Item2;
						var load = loaded[key];
						if (m_Dispatcher != null)
						{
							m_Dispatcher.BeginInvoke(setResultAction, m_DispatcherPriority, exception, false, load);
						}
						else
						{
							setResultAction.Invoke(exception, false, load);
						}
					}
					if (isToDoListEmpty)
					{
						break;
					}
				}
			}
			m_LoaderThread = null;
		}
	}
}
