/*
 * Lazily loaded content view models. LazyLoadModel<TLoad, TContent> obtains TLoad from Load, turns
 * it into content with ConvertLoad and tracks dirty, loading, failed and aborted state; reading
 * Content while it needs data triggers Refresh, which runs Load on the calling thread or on a
 * BackgroundWorker chosen in the constructor. LazyLoadModel<TContent> uses the loaded value as
 * content, and the func models supply delegates for the abstract steps.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Utility.ViewModels
{
	public class LazyLoadUsingFuncModel<T> : LazyLoadModel<T> where T : class
	{
		private Func<T> m_Loader;

		public LazyLoadUsingFuncModel(Func<T> loader, bool isBackgroundLoader = false) : base(isBackgroundLoader)
		{
			if (loader == null)
			{
				throw new ArgumentNullException("loader");
			}
			m_Loader = loader;
		}

		protected override T Load()
		{
			return m_Loader();
		}
	}

	public class LazyLoadUsingFuncModel<TLoad, TContent> : LazyLoadModel<TLoad, TContent> where TContent : class
	{
		private Func<TLoad> m_Loader;
		private Func<TLoad, TContent> m_ConvertLoad;

		public LazyLoadUsingFuncModel(Func<TLoad> loader, Func<TLoad, TContent> convertLoad, bool isBackgroundLoader = false) : base(isBackgroundLoader)
		{
			if (loader == null)
			{
				throw new ArgumentNullException("loader");
			}
			m_Loader = loader;
			m_ConvertLoad = convertLoad;
		}

		protected override TLoad Load()
		{
			return m_Loader();
		}

		protected override TContent ConvertLoad(TLoad load)
		{
			return m_ConvertLoad(load);
		}
	}

	/// <summary>
	/// Type-free view of the state, so IDirtyable code such as LazyLoadItemHolder can mark any
	/// model dirty.
	/// </summary>
	public abstract class LazyLoadModel : ObservableObject, IDirtyable
	{
		protected LazyLoadModel()
		{
		}

		public abstract bool IsDirty { get; set; }

		public abstract bool IsLoading { get; }

		public abstract bool IsFailed { get; }

		public abstract Exception LoadingException { get; }

		public abstract bool IsAborting { get; }

		public abstract bool IsAborted { get; }
	}

	public abstract class LazyLoadModel<TContent> : LazyLoadModel<TContent, TContent> where TContent : class
	{
		protected LazyLoadModel(bool isBackgroundLoader = false) : base(isBackgroundLoader)
		{
		}

		/// <summary>
		/// The loaded value is already the content, so it is returned unchanged.
		/// </summary>
		protected override TContent ConvertLoad(TContent load)
		{
			return load;
		}
	}

	public abstract class LazyLoadModel<TLoad, TContent> : LazyLoadModel where TContent : class
	{
		private TContent m_Content;
		private bool m_IsDirty;
		private bool m_IsLoading;
		private Exception m_LoadingException;
		private bool m_IsAborting;
		private bool m_IsAborted;
		
		private BackgroundWorker m_BackgroundWorker;

		public ICommand RefreshCommand { get; private set; }

		protected abstract TLoad Load();

		protected abstract TContent ConvertLoad(TLoad load);

		protected LazyLoadModel(bool isBackgroundLoader = false)
		{
			m_Content = default(TContent);
			m_IsDirty = true;
			m_IsLoading = false;
			m_LoadingException = null;
			m_IsAborted = false;
			this.RefreshCommand = new DelegateCommand(Refresh);
			// Without a worker, Refresh loads synchronously and blocks its caller, such as a
			// Content read, until Load returns.
			if (isBackgroundLoader)
			{
				m_BackgroundWorker = new BackgroundWorker();
				m_BackgroundWorker.DoWork += BackgroundWorker_DoWork;
				m_BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
			}
		}

		public TContent Content
		{
			get
			{
				// Failure or abort stop automatic reloads; they are cleared by setting IsDirty to
				// true or running RefreshCommand.
				if (m_IsDirty && (!m_IsLoading) && (m_LoadingException == null) && (!m_IsAborted))
				{
					Refresh();
				}
				return m_Content;
			}
			private set
			{
				// References are compared, since TContent is a class.
				if (value != m_Content)
				{
					m_Content = value;
					OnPropertyChanged("Content");
					OnContentChanged();
				}
			}
		}

		public override bool IsDirty { get { return m_IsDirty; } set
			{
				if (value != m_IsDirty)
				{
					m_IsDirty = value;
					OnPropertyChanged("IsDirty");
					if (value)
					{
						SetLoadingException(null);
						SetIsAborted(false);
						// Otherwise the reload waits for the next Content read.
						if (HasPropertyChangedEventHandlers())
						{
							Refresh();
						}
					}
				}
			}
		}

		public override bool IsLoading { get { return m_IsLoading; } }
		private void SetIsLoading(bool value)
		{
			if (value != m_IsLoading)
			{
				m_IsLoading = value;
				OnPropertyChanged("IsLoading");
			}
		}

		public override bool IsFailed { get { return m_LoadingException != null; } }

		public override Exception LoadingException { get { return m_LoadingException; } }
		private void SetLoadingException(Exception value)
		{
			if (value != m_LoadingException)
			{
				m_LoadingException = value;
				OnPropertiesChanged(new[] { "LoadingException", "IsFailed" });
			}
		}

		public override bool IsAborting { get { return m_IsAborting; } }
		private void SetIsAborting(bool value)
		{
			if (value != m_IsAborting)
			{
				m_IsAborting = value;
				OnPropertyChanged("IsAborting");
			}
		}

		public override bool IsAborted { get { return m_IsAborted; } }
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

		public void Refresh()
		{
			if (m_BackgroundWorker == null)
			{
				SetLoadingException(null);
				SetIsAborted(false);
				SetIsLoading(true);
				try
				{
					// Cleared before loading, so a failed Load leaves IsDirty false with
					// LoadingException set until IsDirty is set true again.
					this.IsDirty = false;
					TLoad load = this.Load();
					this.Content = this.ConvertLoad(load);
				}
				catch (Exception e)
				{
					SetLoadingException(e);
				}
				finally
				{
					SetIsLoading(false);
				}
			}
			else
			{
				// Calls made while the worker is busy are dropped, not queued; a dirty mark set
				// mid-load is then cleared by the completion handler.
				if (!m_BackgroundWorker.IsBusy)
				{
					SetLoadingException(null);
					SetIsAborted(false);
					SetIsLoading(true);
					// BackgroundWorker raises RunWorkerCompleted through the
					// SynchronizationContext current here, so a call from the UI thread gets
					// completion on it.
					m_BackgroundWorker.RunWorkerAsync();
				}
			}
		}

		private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs on a thread-pool thread; an exception thrown by Load reaches RunWorkerCompleted
			// as e.Error.
			e.Result = Load();
		}

		private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			SetIsLoading(false);
			if (e.Error != null)
			{
				// Clearing IsDirty as well as setting the exception keeps Content reads from
				// retrying.
				IsDirty = false;
				SetLoadingException(e.Error);
			}
			else if (e.Cancelled)
			{
				this.SetIsAborted(true);
			}
			else
			{
				try
				{
					// IsLoading is already false, so clearing IsDirty before setting Content keeps
					// a handler that reads Content from starting another load.
					IsDirty = false;
					Content = this.ConvertLoad((TLoad)e.Result);
				}
				catch (Exception exception)
				{
					SetLoadingException(exception);
				}
			}
		}
	}
}
