/*
 * Loads one series' descriptive record by id from the domain service at construction and hands it
 * to the base class's UpdateViewModel, which holds the editable model. Save sends that model back
 * through the same service. When the call returns, the changed flag is cleared and FicheChanged is
 * raised with a Signaletique change so listeners can refresh. Reload fetches the record again and
 * discards unsaved edits. Failures in either call are shown in a dialog instead of being thrown.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
    using SynoVex.Utility.WCF;
    using SynoVex.Welnolia.Refonte.ClientLayer;
    using SynoVex.Welnolia.Refonte.ClientLayer.Services;
    using SynoVex.Welnolia.Refonte.DataContracts.Domain.Serie;
    using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
    using SynoVex.Welnolia.Refonte.ServiceContracts;
    using SynoVex.Utility.ViewModels.Commands;
    using WelnoliaUtility;
    using System;
    using System.Windows.Input;

    public class SerieSignaletiqueViewModel : SerieSignaletiqueBaseViewModel, INotifyFicheChanged
    {
        private int m_IdSerie;
        private ICommand m_SaveCommand;
        private ICommand m_ReloadCommand;

        /// <summary>
        /// The empty delegate means raising the event never meets a null handler list.
        /// </summary>
        public event FicheChangedEventHandler FicheChanged = delegate { };

        public SerieSignaletiqueViewModel(int idSerie)
            : base()
        {
            m_IdSerie = idSerie;
            Reload();
        }

        private void Reload()
        {
            try
            {
                // A service holder is created for each call and disposed right after, so no proxy
                // is kept between loads.
                using (var serviceHolder = ServiceFactory.CreateService<ISerieDomainService>())
                    this.UpdateViewModel(serviceHolder.Proxy.GetSerieSignaletique(m_IdSerie));
                // Cleared again after loading in case binding updates during the load marked the
                // record as changed.
                this.IsChanged = false;
            }
            catch (Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog(ex);
            }
        }

        private bool CanSave()
        {
            // Saving requires an edit and an empty combined error text.
            return this.IsChanged && string.IsNullOrEmpty(this.Error);
        }

        private void Save()
        {
            try
            {
                using (var serviceHolder = ServiceFactory.CreateService<ISerieDomainService>())
                    serviceHolder.Proxy.UpdateSerieSignaletique(this.Model);
                // The flag is cleared and listeners notified only when the update call returns
                // without throwing.
                this.IsChanged = false;
                this.SignalFicheChanged(new SerieChangedExtraInfo() { Change = SerieChangedExtraInfo.ChangeType.Signaletique });
            }
            catch (OptimisticLockViolationException ex)
            {
                // A lock violation is reported through ShowExceptionError. IsChanged stays set, so
                // the edits remain and Save stays available until a reload.
                UIVisualizerService.ShowExceptionError(ex, true);
            }
            catch (Exception ex)
            {
                ExceptionDialogViewModel.ShowDialog(ex);
            }
        }

        /// <summary>
        /// Commands are created once on first access and reused afterwards.
        /// </summary>
        public ICommand SaveCommand => m_SaveCommand ??= new DelegateCommand(this.Save, this.CanSave);

        /// <summary>
        /// With no CanExecute, reload is always enabled.
        /// </summary>
        public ICommand ReloadCommand => m_ReloadCommand ??= new DelegateCommand(this.Reload);

        protected void SignalFicheChanged(EventArgs eventArgs)
        {
            this.FicheChanged(this, eventArgs);
        }
    }
}
