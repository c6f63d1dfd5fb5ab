/*
 * Manages a panel that lists recordings ("Enregistrement") tied to a planning line, shown as the
 * single tab of a TabbedViewModel around an editable list with ventilator. Add, delete, permanent
 * delete and delta edits run through the background process: they persist the change, update the
 * query's include and exclude id sets, push the new count back to the line and then rebuild and
 * rerun the query. Changes to the line's Du and Au properties also rebuild the query. A search
 * requested while the panel is inactive is deferred until the next Activate. The selected row
 * index is captured before an edit and restored once the following search completes.
 */
#region Using declarations

using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Enregistrement;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.WCF;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

#endregion

namespace SynoVex.Welnolia.Refonte.ViewModels.LivresHebdo
{
    /// <summary>
    /// Subclasses supply the query criteria, the persistence of additions and deletions, the count,
    /// and the export, modify and validate actions.
    /// </summary>
    public abstract class EnregistrementListViewModelBase : AccessPanelViewModel
    {
        #region Private declarations

        private readonly PlanningLineViewModelBase m_Line;
        private readonly BackgroundProcessViewModel m_BackgroundProcess;
        private readonly TabbedViewModel m_Tabs;
        private bool m_IsActive;
        /// <summary>
        /// Pending-search flag. It starts true, so the first Activate searches. Refresh sets it
        /// while the panel is inactive, and it is cleared whenever a search finishes.
        /// </summary>
        private bool m_TriggerSearch;

        /// <summary>
        /// Shared with the list view model, so the include and exclude id sets changed by the edit
        /// commands are part of every later search.
        /// </summary>
        protected readonly EnregistrementQuery m_QueryModel;
        protected readonly EditableEnregistrementListWithVentilatorViewModel m_ListWithVentilateur;
        protected readonly PropertyObserver<PlanningLineViewModelBase> m_LineObserver;

        private ICommand m_ExportCommand;
        private ICommand m_ModifySearchCommand;
        private ICommand m_ValiderCommand;

        /// <summary>
        /// Row index to reselect after the next completed search; null means there is nothing to
        /// restore.
        /// </summary>
        private int? m_PrevSelectedIndex;

        #endregion

        #region Constructors

        protected EnregistrementListViewModelBase(PlanningLineViewModelBase line)
        {
            m_Line = line;
            m_BackgroundProcess = new BackgroundProcessViewModel();
            m_Tabs = new TabbedViewModel();

            // Query
            m_QueryModel = new EnregistrementQuery();
            m_ListWithVentilateur = new EditableEnregistrementListWithVentilatorViewModel(m_QueryModel);
            m_ListWithVentilateur.PropertyChanged += ListWithVentilateur_PropertyChanged;
            m_ListWithVentilateur.List.OpenLink += EditableEnregistrementListWithVentilatorViewModel.Default_CreateEntityFiche;
            m_ListWithVentilateur.OnSearchDeltaCommand += OnSearchDeltaCommand;
            m_ListWithVentilateur.OnAddCommand += OnAddCommand;
            m_ListWithVentilateur.OnDeleteCommand += OnDeleteCommand;
            m_ListWithVentilateur.OnDeletePermanentlyCommand += OnDeletePermanentlyCommand;
            // Assigned rather than added, so it replaces any callback already set on the list.
            m_ListWithVentilateur.SearchCompleted = List_SearchCompleted;

            m_ListWithVentilateur.List.Sort = new[] { SortParam.New(EnregistrementOrderBy.OeuvreTitre, false) };

            m_Tabs.Tabs.Add(m_ListWithVentilateur);

            // Notification handler from line view model
            m_LineObserver = new PropertyObserver<PlanningLineViewModelBase>(line);
            // Du and Au get identical handlers. While BlockLinePropertyChanges is true, changes to
            // either are ignored and the query is not rebuilt.
            m_LineObserver.RegisterHandler("Du", a =>
            {
                if (!BlockLinePropertyChanges)
                {
                    InitQueryAndRefresh();
                }
            });
            m_LineObserver.RegisterHandler("Au", a =>
            {
                if (!BlockLinePropertyChanges)
                {
                    InitQueryAndRefresh();
                }
            });

            m_TriggerSearch = true;
        }

        #endregion

        #region Properties

        protected bool BlockLinePropertyChanges { get; set; }

        public BackgroundProcessViewModel BackgroundProcess { get { return m_BackgroundProcess; } }

        public TabbedViewModel Tabs { get { return m_Tabs; } }

        public PlanningLineViewModelBase Header { get { return m_Line; } }

        /// <summary>
        /// Same condition as CanValidateSearch. Outside a running search, CanExport is true exactly
        /// when both of these are false, because all three depend on IsFixed.
        /// </summary>
        public virtual bool CanModifySearch
        {
            get { return !m_ListWithVentilateur.IsSearching && !m_Line.IsFixed; }
        }

        public virtual bool CanExport
        {
            get { return m_Line.IsFixed; }
        }

        public virtual bool CanValidateSearch
        {
            get { return !m_ListWithVentilateur.IsSearching && !m_Line.IsFixed; }
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// When IsSearching changes, command availability is re-signalled so bound buttons
        /// re-evaluate. CanExport is not raised here; DoPostValidateSearch raises it.
        /// </summary>
        private void ListWithVentilateur_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsSearching")
            {
                if (!m_ListWithVentilateur.IsSearching)
                {
                    m_TriggerSearch = false;
                }
                OnPropertiesChanged("CanValidateSearch", "CanModifySearch");
            }
        }

        public override void Activate()
        {
            base.Activate();
            m_IsActive = true;
            // If a search is already running, the flag stays set and is cleared by the IsSearching
            // handler when that search ends.
            if (m_TriggerSearch && !m_ListWithVentilateur.IsSearching)
            {
                m_ListWithVentilateur.Refresh(m_QueryModel);
            }
        }

        public override void Deactivate()
        {
            base.Deactivate();
            m_IsActive = false;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// When the panel is inactive, only the pending flag is set. When it is active but a search
        /// is running, no new search is started and nothing is recorded.
        /// </summary>
        private void Refresh()
        {
            if (m_IsActive)
            {
                if (!m_ListWithVentilateur.IsSearching)
                {
                    m_ListWithVentilateur.Refresh(m_QueryModel);
                }
            }
            else
            {
                m_TriggerSearch = true;
            }
        }

        #endregion

        #region Protected Methods

        protected abstract void InitQuery();

        /// <summary>
        /// The query is rebuilt first so that the refresh runs with the new criteria.
        /// </summary>
        protected void InitQueryAndRefresh()
        {
            InitQuery();
            Refresh();
        }

        protected virtual void OnSearchDeltaCommand()
        {
        }

        /// <summary>
        /// Additions are applied before deletions, so an id present in both lists ends up excluded.
        /// For example, id 7 in both is first removed from Exclude and added to Include, then added
        /// to Exclude and removed from Include. The count returned by the first delegate is passed
        /// to the second, which updates the line and reruns the query.
        /// </summary>
        protected void ApplyDeltaInBackground(List<int> idsToAddList, List<int> idsToDeleteList)
        {
            m_BackgroundProcess.Run(() =>
            {
                AddEnregistrements(idsToAddList);
                m_QueryModel.IdsEnregistrementToExclude.ExceptWith(idsToAddList);
                m_QueryModel.IdsEnregistrementToInclude.UnionWith(idsToAddList);

                DeleteEnregistrements(idsToDeleteList, false);
                m_QueryModel.IdsEnregistrementToExclude.UnionWith(idsToDeleteList);
                m_QueryModel.IdsEnregistrementToInclude.ExceptWith(idsToDeleteList);

                return GetEnregistrementCount();
            },
            (enregistrementCount) =>
            {
                // Only the count is updated; the line's IsFixed value is passed back unchanged.
                m_Line.SetEnregistrementCount(enregistrementCount, m_Line.IsFixed);
                InitQueryAndRefresh();
            });
        }

        protected abstract void AddEnregistrements(ICollection<int> idEnregistrementList);

        /// <summary>
        /// Null by default; overrides can supply the base query handed to the recording picker
        /// dialog in OnAddCommand.
        /// </summary>
        protected virtual EnregistrementQuery GetAddEnregistrementBaseQuery()
        {
            return null;
        }

        protected abstract int GetEnregistrementCount();

        protected abstract void DeleteEnregistrements(ICollection<int> idsEnregistrement, bool permanently);

        /// <summary>
        /// A direct cast, so it throws InvalidCastException if the line is not a T.
        /// </summary>
        protected T GetLine<T>() where T : PlanningLineViewModelBase
        {
            return (T)m_Line;
        }

        /// <summary>
        /// Unlocks list editing, re-signals CanModifySearch and CanExport, then rebuilds and reruns
        /// the query.
        /// </summary>
        protected void DoPostValidateSearch()
        {
            m_ListWithVentilateur.CanModifyList = true;
            OnPropertyChanged("CanModifySearch");
            OnPropertyChanged("CanExport");
            InitQueryAndRefresh();
        }

        #endregion

        #region Commands

        private void OnAddCommand()
        {
            EnregistrementQuery enregBaseQuery = GetAddEnregistrementBaseQuery();
            EnregistrementLinkSearchViewModel enregSearch = new EnregistrementLinkSearchViewModel(null, enregBaseQuery, false, true, true)
            {
                IsMandatory = true,
                IsExpanded = true
            };

            // ExecuteDialog returns a nullable bool; null is treated like a cancel, so nothing is
            // added.
            if (EditDialogViewModel.ExecuteDialog(
                "EnregistrementLinkSearch",
                enregSearch,
                "Choisir des enregistrements"
                ) ?? false)
            {
                m_PrevSelectedIndex = m_ListWithVentilateur.List.SelectedIndex;
                // Only entries checked in the dialog are added, identified by the id of their
                // entity reference.
                List<int> idEnregistrementList = enregSearch.List.EnumerateChecked().Select(eld => eld.EntiteReference.Id).ToList();
                m_BackgroundProcess.Run(
                () =>
                {
                    // Same sequence as the addition half of ApplyDeltaInBackground: persist, move
                    // the ids from Exclude to Include, then return the new count.
                    AddEnregistrements(idEnregistrementList);
                    m_QueryModel.IdsEnregistrementToExclude.ExceptWith(idEnregistrementList);
                    m_QueryModel.IdsEnregistrementToInclude.UnionWith(idEnregistrementList);
                    return GetEnregistrementCount();
                },
                (enregistrementCount) =>
                {
                    m_Line.SetEnregistrementCount(enregistrementCount, m_Line.IsFixed);
                    InitQueryAndRefresh();
                });
            }
        }

        private void OnDeleteCommand()
        {
            // Computed before the background run, so the ids and the adjusted selection reflect
            // the lines checked at click time.
            List<int> ids = GetIdsToDelete();
            m_BackgroundProcess.Run(
            () =>
            {
                DeleteEnregistrements(ids, false);
                m_QueryModel.IdsEnregistrementToExclude.UnionWith(ids);
                m_QueryModel.IdsEnregistrementToInclude.ExceptWith(ids);
                return GetEnregistrementCount();
            },
            (enregistrementCount) =>
            {
                m_Line.SetEnregistrementCount(enregistrementCount, m_Line.IsFixed);
                InitQueryAndRefresh();
            });
        }

        private void OnDeletePermanentlyCommand()
        {
            List<int> ids = GetIdsToDelete();
            m_BackgroundProcess.Run(
            () =>
            {
                // Identical to OnDeleteCommand except that true is passed for permanent deletion.
                DeleteEnregistrements(ids, true);
                m_QueryModel.IdsEnregistrementToExclude.UnionWith(ids);
                m_QueryModel.IdsEnregistrementToInclude.ExceptWith(ids);
                return GetEnregistrementCount();
            },
            (enregistrementCount) =>
            {
                m_Line.SetEnregistrementCount(enregistrementCount, m_Line.IsFixed);
                InitQueryAndRefresh();
            });
        }

        /// <summary>
        /// Captures the selection and shifts it down by the number of checked lines above it, so
        /// the same surviving row stays selected. For example, selected index 5 with checked lines
        /// at 1, 3 and 8 gives a delta of 2 and a stored index of 3. A checked selected row is not
        /// counted, so the index then points at the row that follows it.
        /// </summary>
        private List<int> GetIdsToDelete()
        {
            m_PrevSelectedIndex = m_ListWithVentilateur.List.SelectedIndex;

            List<int> ids = new List<int>();
            int indexDelta = 0;
            foreach (EnregistrementLineViewModel line in m_ListWithVentilateur.List.EnumerateCheckedLines())
            {
                ids.Add(line.Content.EntiteReference.Id);
                if (line.Index < m_PrevSelectedIndex)
                {
                    ++indexDelta;
                }
            }
            m_PrevSelectedIndex -= indexDelta;
            return ids;
        }

        /// <summary>
        /// Clamps the stored index to the new list. For example, index 4 with 3 rows selects index
        /// 2, and an empty list sets -1. The index is then cleared so later searches leave the
        /// selection alone.
        /// </summary>
        private void List_SearchCompleted()
        {
            if (m_PrevSelectedIndex.HasValue)
            {
                int count = m_ListWithVentilateur.List.List.Count;
                if (m_PrevSelectedIndex.Value >= count)
                {
                    m_ListWithVentilateur.List.SelectedIndex = count - 1;
                }
                else
                {
                    m_ListWithVentilateur.List.SelectedIndex = m_PrevSelectedIndex.Value;
                }
                m_PrevSelectedIndex = null;
            }
        }

        protected abstract void OnExportCommand();

        protected abstract void OnModifySearch();

        protected abstract void OnValidateSearch();

        /// <summary>
        /// Each command is created once on first access. Its can-execute delegate reads the
        /// matching Can* property on every query.
        /// </summary>
        public ICommand ExportCommand
        {
            get
            {
                if (m_ExportCommand == null)
                {
                    m_ExportCommand = new DelegateCommand(
                        () => OnExportCommand(),
                        () => CanExport);
                }
                return m_ExportCommand;
            }
        }

        public ICommand ModifySearchCommand
        {
            get
            {
                if (m_ModifySearchCommand == null)
                {
                    m_ModifySearchCommand = new DelegateCommand(
                        () => OnModifySearch(),
                        () => CanModifySearch);
                }
                return m_ModifySearchCommand;
            }
        }

        public ICommand ValidateSearchCommand
        {
            get
            {
                if (m_ValiderCommand == null)
                {
                    m_ValiderCommand = new DelegateCommand(
                        () => OnValidateSearch(),
                        () => CanValidateSearch);
                }
                return m_ValiderCommand;
            }
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Maximum number of ids sent in one GetEnregistrementISBDData call.
        /// </summary>
        private const int GetEnregistrementISBDDataChunkSize = 256;
        /// <summary>
        /// One service holder serves every chunk and is disposed at the end. Results are appended
        /// in chunk order into a list presized to the id count. getResume is passed unchanged to
        /// each call.
        /// </summary>
        public static List<EnregistrementISBDData> GetAllEnregistrementISBDData(ICollection<int> idEnregistrementCollection, bool getResume = true)
        {
            var result = new List<EnregistrementISBDData>(idEnregistrementCollection.Count);
            using (var serviceHolder = ServiceFactory.CreateService<ILivresHebdoService>())
            {
                foreach (int[] ieTab in CollectionUtils.AsChunks(idEnregistrementCollection, GetEnregistrementISBDDataChunkSize))
                {
                    result.AddRange(serviceHolder.Proxy.GetEnregistrementISBDData(ieTab, getResume));
                }
            }
            return result;
        }

        #endregion
    }

    /// <summary>
    /// Exposes the line typed as T through Line, which performs the cast on every access.
    /// </summary>
    public abstract class EnregistrementListViewModelBase<T> : EnregistrementListViewModelBase where T : PlanningLineViewModelBase
    {
        #region Properties

        protected T Line { get { return GetLine<T>(); } }

        #endregion

        #region Constructors

        protected EnregistrementListViewModelBase(PlanningLineViewModelBase line)
            : base(line)
        {
        }

        #endregion
    }
}
