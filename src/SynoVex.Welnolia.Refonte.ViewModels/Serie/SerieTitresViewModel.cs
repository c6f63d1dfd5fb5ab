/*
 * Loads and saves the titles of one series through the domain service. It exposes Save and Reload
 * commands and raises FicheChanged after a successful save. Failures in either call are shown in
 * an exception dialog rather than thrown.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    using SynoVex.Utility.WCF;
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using SynoVex.Utility.ViewModels.Commands;
    using System;
    using System.Windows.Input;

    public class SerieTitresViewModel : SerieTitresBaseViewModel, INotifyFicheChanged
    {
        private int m_IdSerie;
        private ICommand m_SaveCommand;
        private ICommand m_ReloadCommand;

        /// <summary>
        /// The empty delegate lets SignalFicheChanged raise the event without a null check.
        /// </summary>
        public event FicheChangedEventHandler FicheChanged = delegate { };

        public SerieTitresViewModel(int idSerie)
            : base()
        {
            m_IdSerie = idSerie;
            // The titles are loaded at construction. If the call fails, a dialog is shown and the
            // view model keeps whatever state the base constructor left.
            Reload();
        }

        private void Reload()
        {
            try
            {
                using (var serviceHolder = ServiceFactory.CreateService<ISerieDomainService>())
                    this.UpdateViewModel(serviceHolder.Proxy.GetSerieTitres(m_IdSerie));
            }
            catch (Exception ex)
            {
                ViewModels.ExceptionDialogViewModel.ShowDialog(ex);
            }
        }

        private void Save()
        {
            try
            {
                using (var serviceHolder = ServiceFactory.CreateService<ISerieDomainService>())
                    serviceHolder.Proxy.UpdateSerieTitres(m_IdSerie, this.GetModel());
                // The event is raised only when the update call did not throw, and it reports a
                // Titre change.
                this.SignalFicheChanged(new SerieChangedExtraInfo() { Change = SerieChangedExtraInfo.ChangeType.Titre });
            }
            catch (Exception ex)
            {
                ViewModels.ExceptionDialogViewModel.ShowDialog(ex);
            }
        }

        /// <summary>
        /// The command is created lazily once. It is enabled only when something changed and the
        /// combined Error is empty.
        /// </summary>
        public ICommand SaveCommand => m_SaveCommand ??= new DelegateCommand(this.Save, () => this.IsChanged && string.IsNullOrEmpty(this.Error));

        public ICommand ReloadCommand => m_ReloadCommand ??= new DelegateCommand(this.Reload);

        protected void SignalFicheChanged(EventArgs eventArgs)
        {
            this.FicheChanged(this, eventArgs);
        }
    }
}
