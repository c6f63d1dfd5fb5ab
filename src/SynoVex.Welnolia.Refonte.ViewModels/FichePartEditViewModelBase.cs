/*
 * Base for editable form view models: Save and Reload commands that catch exceptions and show
 * dialogs, plus IsEnabled, IsLoaded, IsValid and IsChanged state. Reload always clears first, then
 * calls ReloadImplementation, and marks the form enabled, loaded and unchanged only when that
 * returns true. Save disables the form, calls SaveImplementation, raises FicheChanged with its
 * result and clears IsChanged. The generic subclass wraps a Content object whose property changes
 * set IsChanged and whose Error becomes the form's error.
 */
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using System;
using System.ComponentModel;
using System.Windows.Input;

using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Utility.ViewModels.ServiceInterfaces;


namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public abstract class FichePartEditModelViewModelBase<T>: FichePartEditViewModelBase
        where T: class, INotifyPropertyChanged, IDataErrorInfo
	{
	    private T m_Content;

        public T Content
	    {
	        get { return m_Content; }
            // Detaches from the previous content before attaching to the new one, so a replaced
            // object no longer marks this form changed.
            set
            {
                if (m_Content != null)
                {
                    m_Content.PropertyChanged -= Content_PropertyChanged;
                }
                m_Content = value;
                if (m_Content != null)
                {
                    m_Content.PropertyChanged += Content_PropertyChanged;
                }
                OnPropertyChanged("Content");
            }
	    }

        public override string Error
        {
            get { return this["Content"]; }
        }

        /// <summary>
        /// Only "Content" is supported; any other column name throws NotImplementedException.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (columnName == "Content")
                {
                    return Content == null ? null : Content.Error;
                }
                throw new NotImplementedException();
            }
        }

        protected override void ClearImplementation()
        {
            // Setting null also unsubscribes from the old content's PropertyChanged.
            Content = null;
        }

	    private void Content_PropertyChanged(object sender, PropertyChangedEventArgs e)
	    {
            IsChanged = true;
	    }
    }

    /// <summary>
    /// Ancêtre de tous les viewmodels de fiches. Gère
    ///     - l'état loaded
    ///     - l'état enabled
    ///     - les commandes Save et Reload comprenant la gestion d'exceptions
    /// </summary>
	public abstract class FichePartEditViewModelBase : FichePartWithSaveCommandToolTipBase, INotifyFicheChanged
	{
        private bool m_IsEnabled;
	    private bool m_IsLoaded;

        /// <summary>
        /// Starts with an empty handler so SignalFicheChanged can invoke it without a null check.
        /// </summary>
        public event FicheChangedEventHandler FicheChanged = (a, b) => { };

	    public FichePartEditViewModelBase()
	    {
            SaveCommand = new DelegateCommand(Save, CanSave);
            ReloadCommand = new DelegateCommand(Reload);
            // Any own property change that IsRealPropertyChange accepts sets IsChanged.
            PropertyChanged += FicheEditViewModelBase_PropertyChanged;
        }

        private void FicheEditViewModelBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsRealPropertyChange(e.PropertyName))
            {
                IsChanged = true;
            }
        }

        public ICommand SaveCommand { get; private set; }
        public ICommand ReloadCommand { get; private set; }

        public bool IsEnabled
        {
            get { return m_IsEnabled; }
            private set
            {
                if (value != m_IsEnabled)
                {
                    m_IsEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

	    /// <summary>
	    /// Error and save tooltip updates are skipped while the form is not loaded.
	    /// </summary>
	    protected override void UpdateErrorAndSaveCommandToolTip()
	    {
	        if (IsLoaded)
	        {
	            base.UpdateErrorAndSaveCommandToolTip();
	        }
	    }

	    public bool IsLoaded
        {
            get { return m_IsLoaded; }
            private set
            {
                if (value != m_IsLoaded)
                {
                    m_IsLoaded = value;
                    OnPropertyChanged("IsLoaded");
                    // IsValid depends on IsLoaded, so its change is announced too.
                    OnPropertyChanged("IsValid");
                }
            }
        }

        public bool IsValid
        {
            // An unloaded form is never valid; a loaded one is valid when Error is null or empty.
            get { return IsLoaded && string.IsNullOrEmpty(Error); }
        }

        protected void SignalFicheChanged(EventArgs eventArgs)
        {
            FicheChanged(this, eventArgs);
        }

	    protected abstract EventArgs SaveImplementation();
	    protected abstract bool ReloadImplementation();
	    protected abstract void ClearImplementation();

	    protected void Save()
        {
            try
            {
                // Only the general exception path sets IsEnabled back to true; after success or
                // either specific exception the form stays disabled until Reload enables it.
                IsEnabled = false;
                var eventArgs = SaveImplementation();
                SignalFicheChanged(eventArgs);
                // Cleared only after SaveImplementation and FicheChanged both succeed, so a failed
                // save leaves IsChanged set.
                IsChanged = false;
            }
            catch (OptimisticLockViolationException ex)
            {
                UIVisualizerService.ShowExceptionError(ex, true);
            }
            catch (InvalidStateException ex)
            {
                // On distingue cas des InvalidStateException parce que on veut donner plus d'information à l'utilisateur
                // que "quelque chose ne va pas".
                HandleInvalidStateExceptionOnSave(ex);
            }
            catch (Exception e)
            {
                ExceptionDialogViewModel.ShowDialog(e);
                IsEnabled = true;
            }
        }

        protected virtual void HandleInvalidStateExceptionOnSave(InvalidStateException invalidStateException)
        {
            UIVisualizerService.ShowError(MessageBoxReply.OK, invalidStateException.Message,
                                          "Cette fiche est dans un état inattendue");
        }

        protected virtual bool CanSave()
        {
            // Save is enabled only when something changed and the form is loaded with no error.
            return IsChanged && IsValid;
        }

        /// <summary>
        /// Recharger en affichant automatiquement un dialog d'erreur en cas d'exception.
        /// </summary>
        public void Reload()
        {
            Reload(true);
        }

        /// <param name="showDialogOnException">
        /// True pour afficher automatiquement un dialog d'erreur en cas d'exception.
        /// </param>
        public void Reload(bool showDialogOnException)
        {
            try
            {
                // Clearing first means a failing or false ReloadImplementation leaves the form
                // unloaded and disabled instead of showing earlier data.
                Clear();
                if (ReloadImplementation())
                {
                    IsEnabled = true;
                    IsLoaded = true;
                    IsChanged = false;
                }
            }
            catch (InvalidStateException ex)
            {
                // On distingue cas des InvalidStateException parce que on veut donner plus d'information à l'utilisateur
                // que "quelque chose ne va pas".
                if (showDialogOnException)
                {
                    HandleInvalidStateExceptionOnReload(ex);
                }
            }
            catch (Exception e)
            {
                if (showDialogOnException)
                {
                    ExceptionDialogViewModel.ShowDialog(e);
                }
                // The general path clears again to drop anything ReloadImplementation set before
                // failing; the InvalidStateException path does not.
                Clear();
            }
        }

        protected virtual void HandleInvalidStateExceptionOnReload(InvalidStateException invalidStateException)
        {
            UIVisualizerService.ShowError(MessageBoxReply.OK, invalidStateException.Message,
                                          "Cette fiche est dans un état inattendue");
        }

        private void Clear()
        {
            IsEnabled = false;
            IsLoaded = false;

            ClearImplementation();
            // Reset after ClearImplementation because clearing can raise property changes that
            // would otherwise leave the form marked changed.
            IsChanged = false;
        }
    }
}
