/*
 * Keeps, per key, weak references to IDirtyable objects so registration does not keep them alive.
 * SetDirty gathers the live targets for the given keys under the lock, then sets IsDirty to true
 * outside it, ignoring any setter's exception. Both public methods call Cleanup, which at most
 * once per five minutes drops dead references but leaves keys with empty lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace SynoVex.Utility.ViewModels
{
	[Obsolete("Not used yet, in development...")]
	public class LazyLoadItemHolder<TKey>
	{
		public LazyLoadItemHolder()
		{
		}

		public void AddDirtyable(TKey key, IDirtyable dirtyable)
		{
			lock (m_DirtyableDictionary)
			{
				var weakReference = new WeakReference(dirtyable);
				List<WeakReference> dirtyList;
				if (m_DirtyableDictionary.TryGetValue(key, out dirtyList))
				{
					dirtyList.Add(weakReference);
				}
				else
				{
					m_DirtyableDictionary.Add(key, new List<WeakReference> { weakReference });
				}
			}
			this.Cleanup();
		}

		public void SetDirty(IEnumerable<TKey> keys, Dispatcher dispatcher = null)
		{
			var resultList = new List<IDirtyable>();
			lock (m_DirtyableDictionary)
			{
				foreach (var key in keys)
				{
					List<WeakReference> dirtyableList;
					if (m_DirtyableDictionary.TryGetValue(key, out dirtyableList))
					{
						foreach (var weakReference in dirtyableList)
						{
							// Taking strong references here keeps the targets alive until they are
							// marked.
							var dirtyable = (IDirtyable)weakReference.Target;
							if (dirtyable != null)
							{
								resultList.Add(dirtyable);
							}
						}
					}
				}
			}
			// With no dispatcher, or on its thread, objects are marked now; otherwise marking is
			// queued asynchronously and may still be pending when SetDirty returns.
			if ((dispatcher == null) || dispatcher.CheckAccess())
			{
				SetDirtyInternal(resultList);
			}
			else
			{
				dispatcher.BeginInvoke(new Action(() => SetDirtyInternal(resultList)));
			}
			this.Cleanup();
		}

		private void SetDirtyInternal(List<IDirtyable> list)
		{
			foreach (var dirtyable in list)
			{
				try
				{
					dirtyable.IsDirty = true;
				}
				catch
				{
				}
			}
		}

		private static readonly TimeSpan m_CleanupInterval = TimeSpan.FromMinutes(5);

		private Dictionary<TKey, List<WeakReference>> m_DirtyableDictionary = new Dictionary<TKey, List<WeakReference>>();
		private DateTime m_NextCleanup = DateTime.MinValue;

		private void Cleanup()
		{
			var now = DateTime.Now;
			if (now > m_NextCleanup)
			{
				lock (m_DirtyableDictionary)
				{
					foreach (var keyValuePair in m_DirtyableDictionary)
					{
						keyValuePair.Value.RemoveAll(wr => (wr.IsAlive == false));
					}
				}
				m_NextCleanup = now.Add(m_CleanupInterval);
			}
		}
	}
}
