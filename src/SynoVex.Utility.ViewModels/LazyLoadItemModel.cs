/*
 * Per-key view model whose content comes from a shared ILazyLoadItemLoader. Reading Content while
 * dirty and not loading, failed or aborted calls Refresh, which sets IsLoading and queues the key
 * with SetResult as callback; SetResult later clears IsLoading and records the exception, the
 * abort or the converted content. Setting IsDirty to true clears failure and abort and reloads at
 * once only when HasPropertyChangedEventHandlers returns true; otherwise the next Content read
 * reloads.
 */
using System;
using System.Windows.Input;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Utility.ViewModels
{
	public abstract class LazyLoadItemModel<TKey, TLoad, TContent> : ObservableObject
		where TContent : class
	{
		private readonly TKey m_Key;
		private readonly ILazyLoadItemLoader<TKey, TLoad> m_LazyLoadItemLoader;

		private TContent m_Content;
		private bool m_IsDirty;
		private bool m_IsLoading;
		private Exception m_LoadingException;
		private bool m_IsAborting;
		private bool m_IsAborted;

		public ICommand RefreshCommand { get; private set; }

		protected abstract TContent ConvertLoad(TLoad load);

		public LazyLoadItemModel(TKey key, ILazyLoadItemLoader<TKey, TLoad> lazyLoadItemLoader)
		{
			m_Key = key;
			m_LazyLoadItemLoader = lazyLoadItemLoader;
			m_Content = default(TContent);
			m_IsDirty = true;
			m_IsLoading = false;
			m_LoadingException = null;
			m_IsAborted = false;
			RefreshCommand = new DelegateCommand(Refresh);
		}

		public TContent Content
		{
			get
			{
				if (m_IsDirty && (!m_IsLoading) && (m_LoadingException == null) && (!m_IsAborted))
				{
					Refresh();
				}
				return m_Content;
			}
			private set
			{
				// TContent is a class, so this compares references; a new but equal object still
				// raises notifications.
				if (value != m_Content)
				{
					m_Content = value;
					OnPropertyChanged("Content");
					OnContentChanged();
				}
			}
		}

		public bool IsDirty { get { return m_IsDirty; } set
			{
				if (value != m_IsDirty)
				{
					m_IsDirty = value;
					OnPropertyChanged("IsDirty");
					if (value)
					{
						SetLoadingException(null);
						SetIsAborted(false);
						if (HasPropertyChangedEventHandlers())
						{
							Refresh();
						}
					}
				}
			}
		}

		public bool IsLoading { get { return m_IsLoading; } }
		private void SetIsLoading(bool value)
		{
			if (value != m_IsLoading)
			{
				m_IsLoading = value;
				OnPropertyChanged("IsLoading");
			}
		}

		public bool IsFailed { get { return m_LoadingException != null; } }

		public Exception LoadingException { get { return m_LoadingException; } }
		private void SetLoadingException(Exception value)
		{
			if (value != m_LoadingException)
			{
				m_LoadingException = value;
				OnPropertiesChanged(new[] { "LoadingException", "IsFailed" });
			}
		}

		public bool IsAborting { get { return m_IsAborting; } }
		private void SetIsAborting(bool value)
		{
			if (value != m_IsAborting)
			{
				m_IsAborting = value;
				OnPropertyChanged("IsAborting");
			}
		}

		public bool IsAborted { get { return m_IsAborted; } }
		private void SetIsAborted(bool value)
		{
			if (value != m_IsAborted)
			{
				m_IsAborted = value;
				OnPropertyChanged("IsAborted");
			}
		}

		protected virtual void OnContentChanged()
		{
		}

		private void Refresh()
		{
			SetLoadingException(null);
			SetIsAborted(false);
			// IsLoading is set before queuing, so a loader calling back at once still ends with it
			// false; each call queues another request.
			SetIsLoading(true);
			m_LazyLoadItemLoader.Load(m_Key, SetResult);
		}

		private void SetResult(Exception exception, bool cancelled, TLoad load)
		{
			SetIsLoading(false);
			if (exception != null)
			{
				SetLoadingException(exception);
			}
			else if (cancelled)
			{
				SetIsAborted(true);
			}
			else
			{
				try
				{
					// IsLoading is already false, so clearing IsDirty first keeps a handler that
					// reads Content from queuing another load; if ConvertLoad throws, IsDirty
					// stays false and the failure blocks automatic retries.
					IsDirty = false;
					Content = this.ConvertLoad(load);
				}
				catch (Exception e)
				{
					SetLoadingException(e);
				}
			}
		}
	}
}
