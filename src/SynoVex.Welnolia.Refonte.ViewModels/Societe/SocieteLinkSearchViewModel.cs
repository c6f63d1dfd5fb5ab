/*
 * Lets the user pick one company reference to link to an edited record. It holds the chosen
 * EntiteReference, fetches the company data and label through ISocieteService only when they are
 * read, and runs a search on a background worker that fills an embedded SocieteListViewModel. The
 * query view model comes from the subclass and is built over m_Model. Checking a row in the list
 * sets EntiteReference, which clears the cached data and label so they are fetched again on the
 * next read. IEditableObject keeps a copy of the reference for cancel and reinit, and
 * IDataErrorInfo reports an error when the link is mandatory but empty.
 */
using SynoVex.Welnolia.Refonte.Shared;
using System;
using System.ComponentModel;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    public abstract class SocieteLinkSearchViewModel : ViewModelBase, IEditableObject, IDataErrorInfo
    {
        /// <summary>
        /// Current link target; null means no company is linked. Changes go through the
        /// EntiteReference setter so the caches and dependent bindings follow.
        /// </summary>
        private EntiteReference m_EntiteReference;

        /// <summary>
        /// Search criteria shared by the query view model, GestionQuery (its Gestion part) and the
        /// background search, which loads with this same instance.
        /// </summary>
        protected readonly SocieteQuery m_Model;

        public readonly SocieteListViewModel m_SocieteList;

        private GestionQueryViewModel m_GestionQuery;
        private bool m_IsSearching;
        private ICommand m_SearchCommand;
        private ICommand m_ReinitCommand;
        private ICommand m_CloseDialogCommand;
        private ICommand m_DeleteLinkCommand;
        private bool m_IsMandatory;

        private SocieteQueryViewModel m_QueryViewModel;

        /// <summary>
        /// Cached result of GetSocieteData for the current reference; reset to null whenever the
        /// reference changes.
        /// </summary>
        private CommonData m_SocieteData;
        private string m_Header;
        /// <summary>
        /// Cached label: null means not fetched yet, while an empty string means fetched with
        /// nothing to show, which stops the Libelle getter from calling the service again.
        /// </summary>
        private string m_Libelle;
        private string m_MustBeSpecifiedMessage;
        /// <summary>
        /// Reference captured by BeginEdit and restored by CancelEdit and Reinit; it stays null
        /// until BeginEdit is called.
        /// </summary>
        private EntiteReference m_BackupEntiteReference;
        private string m_ErrorTip;

        /// <summary>
        /// Each subclass supplies the query view model bound to m_Model; it is called once, from
        /// the Query getter.
        /// </summary>
        protected abstract SocieteQueryViewModel CreateQueryViewModel(SocieteQuery model);

        public SocieteLinkSearchViewModel(EntiteReference entiteReference)
        {
            m_EntiteReference = entiteReference;

            m_Model = new SocieteQuery();
            m_GestionQuery = new GestionQueryViewModel(m_Model.Gestion, false);

            m_SocieteList = new SocieteListViewModel(true, false);
            // Checking a row in the list becomes the link through SocieteList_PropertyChanged.
            m_SocieteList.PropertyChanged += SocieteList_PropertyChanged;
            m_SocieteList.SuppressDefaultEnterKeyBehaviour = true;
            m_SocieteList.OpenLink += SocieteList_OpenLink;

            m_Header = "Recherche Société";
            m_MustBeSpecifiedMessage = "A spécifier obligatoirement";
        }

        public SocieteLinkSearchViewModel(EntiteReferenceLibelle entiteReferenceLibelle)
            : this(entiteReferenceLibelle == null ? null : entiteReferenceLibelle.EntiteReference)
        {
            // The label is set after the chained constructor, so the Libelle getter finds it
            // already filled and skips the service call.
            if (entiteReferenceLibelle != null)
            {
                Libelle = entiteReferenceLibelle.Libelle;
            }
        }

        private void SocieteList_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CheckedListData")
            {
                // A null CheckedListData clears the link.
                EntiteReference = m_SocieteList.CheckedListData == null ? null : m_SocieteList.CheckedListData.EntiteReference;
            }
        }

        private void SocieteList_OpenLink(EntiteReferenceLibelle erl)
        {
            // Opens the synthesis dialog for the company behind the clicked link without changing
            // the current selection.
            new SocieteSyntheseViewModel(SocieteViewModel.FindOrCreate(erl.EntiteReference))
                .ExecuteDialog("SocieteSynthese", "SyntheseDialogWindow", "Synthèse", 800, -1);
        }

        public CommonData SocieteData
        {
           get
            {
                // Fetched only on the first read after a reference change; with no reference it
                // stays null. A failed fetch returns null, so the next read calls the service
                // again.
                if (m_SocieteData == null && EntiteReference != null)
                { 
                    m_SocieteData = GetSocieteData(EntiteReference); 
                }
                return m_SocieteData;
            }
        }

        public String Header
        {
            get { return m_Header; }
            set
            {
                if (value != m_Header)
                {
                    m_Header = value;
                    OnPropertyChanged("Header");
                }
            }
        }

        /// <summary>
        /// Also sets Libelle as a side effect: to the returned label on success, or to an empty
        /// string when the reference is null or the fetch fails and the exception dialog is shown,
        /// in which case null is returned.
        /// </summary>
        protected virtual CommonData GetSocieteData(EntiteReference entiteReference)
        {
            CommonData result;

            if (entiteReference != null)
            {
                try
                {
                    // The proxy holder is disposed at the end of the block, before the result is
                    // used.
                    using (var serviceHolder = ServiceFactory.CreateService<ISocieteService>())
                    {
                        result = serviceHolder.Proxy.GetSocieteData(entiteReference);
                    }
                    Libelle = result.EntiteReferenceLibelle.Libelle;
                    return result;
                }
                catch (Exception ex)
                {
                    ExceptionDialogViewModel.ShowDialog(ex);
                }
            }
            
            Libelle = "";
            return null;
        }

        public SocieteQueryViewModel Query
        {
            get
            {
                if (m_QueryViewModel == null)
                {
                    // Created on first access through the subclass factory and reinitialised
                    // before it is first returned.
                    m_QueryViewModel = CreateQueryViewModel(m_Model);
                    m_QueryViewModel.Reinit();
                }
                return m_QueryViewModel;
            }
        }

        public EntiteReference EntiteReference
        {
            get
            {
                return m_EntiteReference;
            }
            set
            {
                if (value != m_EntiteReference)
                {
                    m_EntiteReference = value;
                    OnPropertyChanged("EntiteReference");
                    // Dropping both caches makes SocieteData and Libelle fetch again for the new
                    // reference on their next read.
                    m_SocieteData = null;
                    m_Libelle = null;
                    OnPropertiesChanged("CanDeleteLink", "IsSpecified", "SocieteData", "Libelle");
                }
            }
        }

        public Boolean IsSpecified
        {
            get
            {
                return EntiteReference != null;
            }
        }

        public GestionQueryViewModel GestionQuery
        {
            get
            {
                return m_GestionQuery;
            }
        }

        /// <summary>
        /// Guards both Search and Reinit, so neither can run while a background search is in
        /// progress.
        /// </summary>
        private Boolean CanSearch
        {
            get
            {
                return !IsSearching;
            }
        }

        public Boolean IsSearching
        {
            get
            {
                return m_IsSearching;
            }
            set
            {
                if (value != IsSearching)
                {
                    m_IsSearching = value;
                    OnPropertyChanged("IsSearching");
                }
            }
        }

        public Boolean IsMandatory
        {
            get
            {
                return m_IsMandatory;
            }
            set
            {
                if (value != m_IsMandatory)
                {
                    m_IsMandatory = value;
                    OnPropertyChanged("IsMandatory");
                    // Libelle and CanDeleteLink both depend on IsMandatory, so their bindings are
                    // notified as well.
                    OnPropertyChanged("Libelle");
                    OnPropertyChanged("CanDeleteLink");
                }
            }
        }

        /// <summary>
        /// A mandatory link cannot be cleared, and an empty link has nothing to clear.
        /// </summary>
        public Boolean CanDeleteLink
        {
            get
            {
                return !IsMandatory && EntiteReference != null;
            }
        }

        /// <summary>
        /// Write-only; the text is read back through Libelle, which shows it in place of an empty
        /// label when the link is mandatory.
        /// </summary>
        public string MustBeSpecifiedMessage
        {
            set
            {
                if (value != m_MustBeSpecifiedMessage)
                {
                    m_MustBeSpecifiedMessage = value;
                    OnPropertyChanged("Libelle");
                }
            }
        }

        public String Libelle
        {
            get
            {
                if (m_Libelle == null)
                {
                    // Fills m_Libelle through the setter: with the fetched label, or with an empty
                    // string when there is no reference or the fetch fails.
                    GetSocieteData(EntiteReference);
                }

                // Example: a mandatory link with no reference gives m_Libelle "", so the getter
                // returns m_MustBeSpecifiedMessage, "A spécifier obligatoirement" by default; a
                // non-mandatory empty link returns "".
                if (String.IsNullOrEmpty(m_Libelle) && IsMandatory)
                {
                    return m_MustBeSpecifiedMessage;
                }

                return m_Libelle;
            }
            set
            {
                if (value != m_Libelle)
                {
                    m_Libelle = value;
                    OnPropertyChanged("Libelle");
                }
            }
        }

        private void Search()
        {
            // Clears the link first, then raises IsSearching, which turns CanSearch false for
            // Search and Reinit until the completion handler resets it.
            EntiteReference = null;
            IsSearching = true;
            var bw = new BackgroundWorker();
            bw.DoWork += SearchBackgroundWorker_DoWork;
            bw.RunWorkerCompleted += SearchBackgroundWorker_RunWorkerCompleted;
            // DoWork runs on a pool thread; RunWorkerCompleted is raised through the
            // synchronization context captured here, so it runs on the UI thread when the search
            // is started from a command.
            bw.RunWorkerAsync();
        }

        protected void Reinit()
        {
            Query.Reinit();
            // Restores the reference saved by BeginEdit, or null if BeginEdit was never called;
            // reading Query first creates the query view model if needed.
            EntiteReference = m_BackupEntiteReference;
        }

        private void SearchBackgroundWorker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            IsSearching = false;
            // Makes WPF query CanExecute again so the commands guarded by CanSearch become
            // enabled.
            CommandManager.InvalidateRequerySuggested();

            if (e.Error != null || e.Cancelled)
            {
                if (e.Error != null)
                {
                    UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK, e.Error.Message, "Erreur de recherche");
                }
                else
                {
                    UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Recherche annulée", null);
                }

                // On error or cancel the list is refreshed with no query and no results, and
                // e.Result is not read, because reading it after an error would throw.
                m_SocieteList.Refresh(null, null);
                return;
            }

            // e.Result carries the value that DoWork stored from m_SocieteList.Load.
            m_SocieteList.Refresh(m_Model, (ResultList<SocieteListData>)e.Result);
        }

        private void SearchBackgroundWorker_DoWork(Object sender, DoWorkEventArgs e)
        {
            // Runs off the UI thread and reads m_Model while it runs; an exception thrown here
            // arrives as e.Error in the completion handler.
            e.Result = m_SocieteList.Load(m_Model);
        }

        private void DeleteLink()
        {
            EntiteReference = null;
        }

        public SocieteListViewModel List
        {
            get { return m_SocieteList; }
        }

        public ICommand SearchCommand
        {
            get
            {
                if (m_SearchCommand == null)
                {
                    m_SearchCommand = new DelegateCommand(Search, () => CanSearch);
                }
                return m_SearchCommand;
            }
        }

        public ICommand ReinitCommand
        {
            get
            {
                if (m_ReinitCommand == null)
                {
                    m_ReinitCommand = new DelegateCommand(Reinit, () => CanSearch);
                }
                return m_ReinitCommand;
            }
        }

        public ICommand DeleteLinkCommand
        {
            get
            {
                if (m_DeleteLinkCommand == null)
                {
                    // Enabled only while CanDeleteLink holds, that is, for an optional link that
                    // is set.
                    m_DeleteLinkCommand = new DelegateCommand(DeleteLink, () => CanDeleteLink);
                }
                return m_DeleteLinkCommand;
            }
        }

        public string ErrorTip
        {
            get
            {
                return m_ErrorTip;
            }
            set
            {
                if (value != m_ErrorTip)
                {
                    m_ErrorTip = value; ;
                    OnPropertyChanged("ErrorTip");
                }
            }
        }

        public void BeginEdit()
        {
            // Snapshot used by CancelEdit and Reinit.
            m_BackupEntiteReference = EntiteReference;
        }

        public void CancelEdit()
        {
            EntiteReference = m_BackupEntiteReference;
        }

        /// <summary>
        /// Keeps whatever reference is current, so it has nothing to do.
        /// </summary>
        public void EndEdit()
        {
        }

        public string Error
        {
            get
            {
                // Reading Error also updates ErrorTip, so each validation pass refreshes the tip
                // shown by the view.
                var error = IsMandatory && EntiteReference == null ? "Le lien est obligatoire" : null;
                ErrorTip = error;
                return error;
            }
        }

        public string this[string columnName]
        {
            get
            {
                // Only the two link-related columns carry the mandatory error; any other column
                // reports none.
                if (columnName == "Libelle" || columnName == "EntiteReference")
                {
                    return Error;
                }
                return string.Empty;
            }
        }

        private bool CanCloseDialog()
        {
            return string.IsNullOrEmpty(Error);
        }
    }
}
