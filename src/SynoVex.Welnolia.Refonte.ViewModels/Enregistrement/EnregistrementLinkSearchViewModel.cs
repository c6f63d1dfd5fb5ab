/*
 * Lets the user search for records and pick one as a link target, then exposes the chosen record's
 * id, title and EAN list. The query defaults to a single-parameter query, and its first parameter
 * set is shared with the management filter and simple-search view models, so their edits shape
 * what Search sends. A search runs the list load on a BackgroundWorker and then refreshes the list
 * with the result, or with nothing on error. Ticking rows in the list updates IdEnregistrement.
 * That setter clears the cached summary and raises change notifications for every property derived
 * from it. IEditableObject saves and restores the id around an edit, and IDataErrorInfo reports a
 * missing link when one is mandatory.
 */
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    public class EnregistrementLinkSearchViewModel : TitledViewModel, System.ComponentModel.IEditableObject, System.ComponentModel.IDataErrorInfo
    {
        EnregistrementSummaryData m_EnregistrementSummaryData;
        int? m_IdEnregistrement;
        bool m_IsMandatory;
        GestionQueryViewModel m_GestionQuery;
        EnregistrementSimpleSearchViewModel m_SimpleSearch;
        ICommand m_SearchCommand;
        ICommand m_ReinitCommand;
        readonly EnregistrementQuery m_Model;
        public readonly EnregistrementListViewModel m_EnregistrementList;
        bool m_IsSearching;
        bool m_IsExpanded;
        int? m_BackupIdEnregistrement;

        public EnregistrementLinkSearchViewModel(int? idEnregistrement = null, EnregistrementQuery queryModel = null, bool isSingleSelect = true, bool includeIndexationsInQuery = false, bool includeDateParutionInQuery = false)
        {
            // An existing link can only be edited in single-select mode; passing an id with
            // multi-select throws immediately.
            if (idEnregistrement.HasValue && !isSingleSelect)
            {
                throw new ArgumentException("isSingleSelect must be true when editing an existing link");
            }

            m_IdEnregistrement = idEnregistrement;

            m_Model = queryModel ?? EnregistrementQuery.CreateSingle();

            // The first parameter set is passed by reference to both child view models. Filter and
            // search-field changes made there therefore end up in m_Model, which the background
            // load reads.
            var qParams = m_Model.Parameters[0];

            m_GestionQuery = new GestionQueryViewModel(qParams.Gestion, true);

            m_SimpleSearch = new EnregistrementSimpleSearchViewModel(qParams, includeIndexationsInQuery, includeDateParutionInQuery);

            m_EnregistrementList = new EnregistrementListViewModel(isSingleSelect);
            m_EnregistrementList.PropertyChanged += EnregistrementList_PropertyChanged;
            m_EnregistrementList.SuppressDefaultEnterKeyBehaviour = true;
        }

        public bool IsExpanded
        {
            get
            {
                return m_IsExpanded;
            }
            set
            {
                if (value != m_IsExpanded)
                {
                    m_IsExpanded = value;
                    OnPropertyChanged("IsExpanded");
                }
            }
        }

        /// <summary>
        /// Only a HasChecked change is handled. With multi-select, the first checked entry becomes
        /// IdEnregistrement.
        /// </summary>
        void EnregistrementList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "HasChecked")
            {
                if (m_EnregistrementList.HasChecked)
                {
                    IdEnregistrement = m_EnregistrementList.EnumerateChecked().First().EntiteReference.Id;
                    // Titre is raised explicitly because the checked count can change while the
                    // first checked id stays the same. In that case the IdEnregistrement setter
                    // raises nothing.
                    OnPropertyChanged("Titre");
                }
                else
                    IdEnregistrement = null;
            }
        }

        /// <summary>
        /// Fetches the summary from the record service on first read and caches it until
        /// IdEnregistrement changes. With no id it returns null, or any summary left from a failed
        /// clear. On a service failure an error dialog is shown and the cache stays null, so the
        /// next read tries again.
        /// </summary>
        public EnregistrementSummaryData EnregistrementSummaryData
        {
            get 
            {
                if (IdEnregistrement != null)
                {
                    if (m_EnregistrementSummaryData == null)
                    {
                        try
                        {
                            using (var service = ServiceFactory.CreateService<Welnolia.Refonte.ServiceContracts.IEnregistrementService>())
                            {
                                m_EnregistrementSummaryData = service.Proxy.GetEnregistrementSummaryData(IdEnregistrement.Value);
                            }
                        }
                        catch (Exception ex)
                        {
                            ExceptionDialogViewModel.ShowDialog(ex);
                        }
                    }
                }
                return m_EnregistrementSummaryData;
            }
        }

        public string Titre
        {
            get
            {
                string retVal;
                // With no selected id, the title is either a mandatory-field prompt or empty,
                // depending on IsMandatory.
                if (IdEnregistrement.HasValue == false)
                {
                    if (IsMandatory)
                        retVal = "A spécifier obligatoirement";
                    else
                        retVal = string.Empty;
                }
                else
                {
                    // When exactly one row is checked, the title comes from the fetched summary.
                    // If the fetch failed, the title is empty.
                    if (m_EnregistrementList.IsSingleChecked.Value)
                    {
                        EnregistrementSummaryData summary = EnregistrementSummaryData;
                        retVal = summary != null ? summary.Titraille : string.Empty;
                    }
                    else
                    {
                        // With several rows checked, the title shows the count instead, for
                        // example 3 gives "3 enregistrements" and 1 gives the singular form.
                        long count = m_EnregistrementList.CheckedIds.GetCount(true);
                        if (count == 1)
                            retVal = "1 enregistrement";
                        else
                            retVal = count.ToString() + " enregistrements";
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// EANCode list
        /// </summary>
        public string EanContenuText
        {
            // Lists the summary's EANs one per line, with a line break only between entries. A
            // missing summary or a null EAN collection yields an empty string.
            get
            {
                EnregistrementSummaryData enrSum = this.EnregistrementSummaryData;
                if (enrSum == null)
                    return string.Empty;

                System.Text.StringBuilder strB = new System.Text.StringBuilder();

                if (enrSum.EANs != null)
                {
                    foreach (EANS eANCode in enrSum.EANs)
                    {
                        if (strB.Length > 0)
                            strB.AppendLine();
                        strB.Append(eANCode.EAN);
                    }
                }

                return strB.ToString();
            }
        }

        public bool IsMandatory
        {
            get { return m_IsMandatory; }
            set
            {
                if (value != m_IsMandatory)
                {
                    m_IsMandatory = value;
                    OnPropertyChanged("IsMandatory");
                    // Titre is re-raised because its empty-or-prompt text depends on IsMandatory.
                    OnPropertyChanged("Titre");
                }
            }
        }

        public int? IdEnregistrement
        {
            get { return m_IdEnregistrement; }
            set
            {
                if (value != m_IdEnregistrement)
                {
                    m_IdEnregistrement = value;
                    OnPropertyChanged("IdEnregistrement");
                    // The cache is cleared before the notifications are raised, so any binding
                    // that re-reads EnregistrementSummaryData fetches the summary for the new id.
                    m_EnregistrementSummaryData = null;
                    OnPropertyChanged("EnregistrementSummaryData");
                    OnPropertyChanged("EanContenuText");
                    OnPropertyChanged("Titre");
                }
            }
        }

        public GestionQueryViewModel GestionQuery
        {
            get { return m_GestionQuery; }
        }

        public EnregistrementSimpleSearchViewModel SimpleSearch
        {
            get { return m_SimpleSearch; }
        }

        /// <summary>
        /// Both commands share this guard, so search and reinit are both disabled while a search is
        /// running.
        /// </summary>
        bool CanSearch
        {
            get { return !IsSearching; }
        }

        public bool IsSearching
        {
            get { return m_IsSearching; }
            set
            {
                if (value != IsSearching)
                {
                    m_IsSearching = value;
                    OnPropertyChanged("IsSearching");
                }
            }
        }

        void Search()
        {
            // IsSearching is set before the worker starts, so the commands are disabled for the
            // whole background load.
            this.IsSearching = true;
            var worker = new BackgroundWorker();
            worker.DoWork += SearchBackgroundWorker_DoWork;
            worker.RunWorkerCompleted += SearchBackgroundWorker_RunWorkerCompleted;
            worker.RunWorkerAsync();
        }

        void Reinit()
        {
            m_SimpleSearch.Reinit();
        }

        void SearchBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.IsSearching = false;
            // Forces the commands to re-evaluate CanSearch, since the change to IsSearching does
            // not by itself prompt WPF to requery CanExecute.
            CommandManager.InvalidateRequerySuggested();
            if (e.Error != null || e.Cancelled)
            {
                if (e.Error != null)
                {
                    UIVisualizerService.Show(Utility.ViewModels.ServiceInterfaces.MessageBoxKind.Error, Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK, e.Error.Message, "Erreur de recherche");
                }
                else
                {
                    UIVisualizerService.Show(Utility.ViewModels.ServiceInterfaces.MessageBoxKind.Information, Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK, "Recherche annulée", null);
                }
                // On error or cancellation, the list is refreshed with no query and no results.
                m_EnregistrementList.Refresh(null, null);
            }
            else
            {
                // On success, the list receives both the query and the loaded result. The cast
                // relies on DoWork having stored a ResultList of rows.
                m_EnregistrementList.Refresh(m_Model, (ResultList<EnregistrementListData>)e.Result);
            }
        }

        void SearchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. An exception thrown by Load is not raised here but
            // reaches the completion handler through e.Error.
            e.Result = m_EnregistrementList.Load(m_Model);
        }

        public EnregistrementListViewModel List
        {
            get { return m_EnregistrementList; }
        }

        public ICommand SearchCommand
        {
            get
            {
                if (m_SearchCommand == null)
                {
                    m_SearchCommand = new Utility.ViewModels.Commands.DelegateCommand(Search, () => CanSearch);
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
                    m_ReinitCommand = new Utility.ViewModels.Commands.DelegateCommand(Reinit, () => CanSearch);
                }
                return m_ReinitCommand;
            }
        }

        #region Membres de IEditableObject

        public void BeginEdit()
        {
            // Saves the current id so that CancelEdit can restore it.
            m_BackupIdEnregistrement = IdEnregistrement;
        }

        public void CancelEdit()
        {
            // Restores through the property setter, so the summary cache is cleared and bound
            // title and EAN text refresh for the restored id.
            IdEnregistrement = m_BackupIdEnregistrement;
        }

        public void EndEdit()
        {
        }

        #endregion

        #region Membres de IDataErrorInfo

        /// <summary>
        /// The message is non-empty only when the link is mandatory and no id is selected.
        /// </summary>
        public string Error
        {
            get
            {
                string error = string.Empty;
                if (IsMandatory)
                {
                    if (!m_IdEnregistrement.HasValue)
                    {
                        error = "Le lien vers l'enregistrement est obligatoire";
                    }
                }
                return error;
            }
        }

        public string this[string columnName]
        {
            get
            {
                string result = string.Empty;
                // The same error is reported for both the Titre and IdEnregistrement columns, so
                // either binding shows the validation state.
                if (columnName == "Titre" || columnName == "IdEnregistrement")
                {
                    result = this.Error;
                }
                return result;
            }
        }

        #endregion
    }
}
