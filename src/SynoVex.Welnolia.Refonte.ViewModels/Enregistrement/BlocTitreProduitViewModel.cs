/*
 * Edits one BlocTitreProduit of a record. The constructor loads it through the enregistrement
 * domain service, wraps its title details in a TitreDetailsViewModel held in edit mode, and
 * exposes Save and Reload commands. Dirty tracking runs through the view model's own
 * PropertyChanged: any notification other than IsChanged or NeedsEditMode sets IsChanged, and
 * edits inside the details are re-raised as a TitreDetails change so they reach that rule. Save
 * and Reload therefore clear IsChanged as their very last step. FicheChanged tells listeners that
 * a save went through or that the record went stale.
 */
using System;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Isu;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class BlocTitreProduitViewModel : ViewModelBase, INotifyFicheChanged
    {
        /// <summary>
        /// Keys passed to GetBlocTitreProduit on each reload; fixed for the life of the view model.
        /// </summary>
        private readonly int m_IdEnregistrement;
        private readonly long m_IdBlocTitre;

        /// <summary>
        /// Domain object loaded by Reload. Significatif reads and writes it directly, and Save
        /// sends it back. It is set to null when loading fails.
        /// </summary>
        private BlocTitreProduit m_BlocTitreProduit;
        private FicheModifiedInfo m_FicheModifiedInfo;
        private TitreDetailsViewModel m_TitreDetailsViewModel;
        private bool m_IsEnabled;
        private bool m_IsChanged;

        public FicheModifiedInfo FicheModifiedInfo
        {
            get { return m_FicheModifiedInfo; }
            private set
            {
                m_FicheModifiedInfo = value;
                OnPropertyChanged("FicheModifiedInfo");
            }
        }

        public System.Windows.Input.ICommand SaveCommand { get; private set; }
        public System.Windows.Input.ICommand ReloadCommand { get; private set; }

        public bool IsEnabled
        {
            get { return m_IsEnabled; }
            set
            {
                if (value != m_IsEnabled)
                {
                    m_IsEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }

        /// <summary>
        /// Mirrors IsChanged; the IsChanged setter raises both names, so bindings on either refresh
        /// together.
        /// </summary>
        public bool NeedsEditMode
        {
            get { return IsChanged; }
        }

        public bool IsChanged
        {
            get { return m_IsChanged; }
            set
            {
                if (value != m_IsChanged)
                {
                    m_IsChanged = value;
                    OnPropertyChanged("IsChanged");
                    OnPropertyChanged("NeedsEditMode");
                }
            }
        }

        /// <summary>
        /// Always true, so SaveCommand is enabled as soon as IsChanged is set.
        /// </summary>
        public bool IsValid
        {
            get { return true; }
        }

        public TitreDetailsViewModel TitreDetails
        {
            get { return m_TitreDetailsViewModel; }
            // Subscribes to the new details so their edits surface as a TitreDetails change, which
            // the dirty-tracking handler turns into IsChanged. Assigning null only raises the
            // notification.
            private set
            {
                m_TitreDetailsViewModel = value;
                if (m_TitreDetailsViewModel != null)
                {
                    m_TitreDetailsViewModel.PropertyChanged +=
                        m_TitreDetailsViewModel_PropertyChanged;
                }
                OnPropertyChanged("TitreDetails");
            }
        }

        /// <summary>
        /// Re-raising under this view model's own property name is what routes an edit in the
        /// details to BlocTitreProduitViewModel_PropertyChanged.
        /// </summary>
        void m_TitreDetailsViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged("TitreDetails");
        }

        public bool Significatif
        {
            get { return (m_BlocTitreProduit.Significatif); }
            set
            {
                if (value != m_BlocTitreProduit.Significatif)
                {
                    m_BlocTitreProduit.Significatif = value;
                    OnPropertyChanged("Significatif");
                }
            }
        }
        /// <summary>
        /// Initialised with an empty handler so it can be raised without a null check.
        /// </summary>
        public event FicheChangedEventHandler FicheChanged = (x, y) => { };

        public BlocTitreProduitViewModel(int idEnregistrement, long idBlocTitre)
        {
            m_IdEnregistrement = idEnregistrement;
            m_IdBlocTitre = idBlocTitre;

            // CanExecute is IsChanged && IsValid, so Save stays disabled until something is
            // edited.
            SaveCommand = new DelegateCommand(Save, () => IsChanged && IsValid);
            ReloadCommand = new DelegateCommand(Reload);

            // Subscribed before the first Reload. Reload's own notifications mark the view model
            // dirty, and its final IsChanged = false undoes that.
            PropertyChanged += BlocTitreProduitViewModel_PropertyChanged;

            Reload();
        }


        /// <summary>
        /// Excluding IsChanged and NeedsEditMode is what lets the flag be cleared. Setting
        /// IsChanged to false raises both names, and without this test the handler would set it
        /// straight back to true.
        /// </summary>
        void BlocTitreProduitViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "IsChanged" && e.PropertyName != "NeedsEditMode")
            {
                IsChanged = true;
            }
        }

        #region Actions
        private void Save()
        {
            try
            {
                // Commits the pending edit on the details before the domain object is prepared and
                // sent.
                TitreDetails.EndEdit();
                m_BlocTitreProduit.PrepareForUpdate();

                using (var service = ServiceFactory.CreateService<IEnregistrementDomainService>())
                {
                    service.Proxy.UpdateBlocTitreProduit(m_BlocTitreProduit);
                }

                // A null ExtraInfo signals a plain successful save, unlike the FicheStateChanged
                // notice raised for a stale record.
                FicheChanged(this, null);

                FicheModifiedInfo = new FicheModifiedInfo();
                // Cleared last because the notification above marks the section dirty.
                IsChanged = false;
            }
            catch (InvalidStateException exception)
            {
                // Stale record: warn, tell listeners the record's state changed, and drop the
                // dirty flag; the loaded data is left as it was.
                UIVisualizerService.ShowWarning(MessageBoxReply.OK,
                    "Cette fiche n'est plus à jour et doit être rechargée",
                    exception.Message);
                FicheChanged(this, new ExtraInfo { Change = ExtraInfo.ChangeType.FicheStateChanged });

                IsChanged = false;
            }
            catch (OptimisticLockViolationException e)
            {
                // On an optimistic lock violation IsChanged stays set, so the edits remain and
                // Save stays available.
                UIVisualizerService.ShowExceptionError(e, true);
            }
            catch (Exception e)
            {
                ExceptionDialogViewModel.ShowDialog(e);
            }
        }

        public void Reload()
        {
            try
            {
                // Closes the edit opened on the previous details before they are replaced.
                if (TitreDetails != null)
                {
                    TitreDetails.CancelEdit();
                }
                using (var service = ServiceFactory.CreateService<IEnregistrementDomainService>())
                {
                    m_BlocTitreProduit = service.Proxy.GetBlocTitreProduit(m_IdEnregistrement, m_IdBlocTitre);
                }
                // Fresh details for the newly loaded block, put in edit mode at once so that Save
                // can later commit them with EndEdit.
                TitreDetails = new TitreDetailsViewModel(m_BlocTitreProduit.TitreDetails);
                TitreDetails.BeginEdit();
                // Significatif has no field of its own, so its binding must be told that the
                // underlying object changed.
                OnPropertyChanged("Significatif");
                IsEnabled = true;
                FicheModifiedInfo = null;
                // Must come last, because the notifications above have just marked the view model
                // dirty.
                IsChanged = false;
            }
            catch (InvalidStateException exception)
            {
                UIVisualizerService.ShowWarning(MessageBoxReply.OK,
                    "Cette fiche n'est plus à jour et doit être rechargée",
                    exception.Message);
                FicheChanged(this, new ExtraInfo { Change = ExtraInfo.ChangeType.FicheStateChanged });

                IsChanged = false;
            }
            catch (Exception ex)
            {
                // Any other failure leaves the block unloaded: the details edit is ended, the
                // details are dropped and the editor is disabled.
                ExceptionDialogViewModel.ShowDialog(ex);
                m_BlocTitreProduit = null;
                if (TitreDetails != null)
                {
                    TitreDetails.EndEdit();
                }
                TitreDetails = null;
                IsEnabled = false;
                IsChanged = false;
            }
        }
        #endregion
    }
}
