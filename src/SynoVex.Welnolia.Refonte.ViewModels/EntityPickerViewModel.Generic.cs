/*
 * Lets a dialog search entities into a virtual list, copy checked or all results into a separate
 * selected list capped at 100 lines, and write that list back into a selection collection supplied
 * by the caller. The selection is either a collection of EntiteReference or, through the second
 * constructor, int ids plus an entity type byte; a non-null m_SelectionIds is what selects the id
 * mode. Every copy or delete changes Selected first and then calls SynchronizeModel. Searches run
 * List.Load on a BackgroundWorker. BeginEdit snapshots the selection and CancelEdit restores it
 * and rebuilds Selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public abstract class EntityPickerViewModel<TQuery, TLineViewModel, TListData, TOrderBy> : EntityPickerViewModel, IEditableObject
        where TQuery : class, IQueryBase
        where TLineViewModel : CommonLineViewModel<TListData>
        where TListData : EntiteReferenceLibelle
        where TOrderBy : struct
    {
        private readonly CommonVirtualListViewModel<TQuery, TLineViewModel, TListData, TOrderBy> m_List;
        private readonly ICommonQueryViewModelBase<TQuery> m_Query;
        private readonly SelectedListViewModel m_Selected;
        /// <summary>
        /// Selection as EntiteReference: the caller's collection in reference mode, or a private
        /// HashSet when the caller passed null; in id mode it is a list built from the ids by the
        /// second constructor.
        /// </summary>
        private readonly ICollection<EntiteReference> m_Selection;
        /// <summary>
        /// Caller's id collection, null in reference mode; SynchronizeModel, BeginEdit and
        /// CancelEdit branch on it.
        /// </summary>
        private readonly ICollection<int> m_SelectionIds;
        private readonly byte? m_IdTypeEntite;
        private ICommand m_CopySelectedCommand;
        private ICommand m_CopyAllCommand;
        private ICommand m_CloseDialogCommand;
        private ICommand m_DeleteSelectedCommand;
        private ICommand m_DeleteAllCommand;
        /// <summary>
        /// Snapshot from BeginEdit: a List&lt;EntiteReference&gt; in reference mode, a
        /// List&lt;int&gt; in id mode; CancelEdit casts it back by the same mode test.
        /// </summary>
        private object m_BackupModel;
        /// <summary>
        /// Maximum line count of Selected; Add refuses lines once it is reached.
        /// </summary>
        private const int UpperLimit = 100;
        private bool m_IsMultiSelect;

        protected EntityPickerViewModel(
            Func<int, ICommand, TListData, CommonLineViewModel> create,
            ICommonQueryViewModelBase<TQuery> query,
            CommonVirtualListViewModel<TQuery, TLineViewModel, TListData, TOrderBy> list,
            ICollection<EntiteReference> selection)
        {
            m_Query = query;
            m_List = list;
            // Selected must exist before RestoreInitialSelection fills it on the next lines.
            m_Selected = new SelectedListViewModel(create, UpperLimit);
            m_Selection = selection ?? new HashSet<EntiteReference>();
            // The abstract GetListData is called here from the base constructor, so the override
            // runs before the derived constructor body and must not rely on fields set there.
            RestoreInitialSelection();
            // Multi-select starts on only when IsSingleChecked is false; null or true both give
            // false.
            m_IsMultiSelect = (m_List.IsSingleChecked.HasValue && !m_List.IsSingleChecked.Value);
        }

        // Cet ctor est utilisé pour les dialogs de sélection de valeurs
        protected EntityPickerViewModel(
            Func<int, ICommand, TListData, CommonLineViewModel> create,
            ICommonQueryViewModelBase<TQuery> query,
            CommonVirtualListViewModel<TQuery, TLineViewModel, TListData, TOrderBy> list,
            ICollection<int> selection,
            byte idTypeEntite)
            : this(create, query, list, selection == null ? null : selection.Select(id => new EntiteReference(idTypeEntite, id)).ToList())
        {
            // Assigned after the chained constructor has already built m_Selection from these ids.
            // A null selection reaches that constructor as null, gets a private HashSet and leaves
            // m_SelectionIds null, so the picker then works in reference mode.
            m_SelectionIds = selection;
            m_IdTypeEntite = idTypeEntite;
        }

        /// <summary>
        /// Converts a stored reference into the data for a Selected line.
        /// </summary>
        protected abstract TListData GetListData(EntiteReference entiteReference);

        private void RestoreInitialSelection()
        {
            // Clears first so a second call, as from CancelEdit, replaces the lines instead of
            // appending. Add skips references already present and refuses any entry past the
            // limit, so those are not shown.
            m_Selected.DeleteAll();
            foreach (var entiteReference in m_Selection)
            {
                m_Selected.Add(GetListData(entiteReference));
            }
        }

        /// <summary>
        /// Rewrites the caller's collection from the current Selected lines; in id mode only
        /// m_SelectionIds is rewritten and m_Selection keeps its earlier contents.
        /// </summary>
        private void SynchronizeModel()
        {
            if (m_SelectionIds == null)
            {
                m_Selection.Clear();
                foreach (var clvm in Selected.List)
                {
                    m_Selection.Add(clvm.EntiteReference);
                }
            }
            else
            {
                m_SelectionIds.Clear();
                foreach (var clvm in Selected.List)
                {
                    m_SelectionIds.Add(clvm.EntiteReference.Id);
                }
            }
        }

        public CommonVirtualListViewModel<TQuery, TLineViewModel, TListData, TOrderBy> List
        {
            get { return m_List; }
        }

        public bool IsMultiSelect
        {
            get { return m_IsMultiSelect; }
            set
            {
                if (value != m_IsMultiSelect)
                {
                    m_IsMultiSelect = value;
                    OnPropertyChanged("IsMultiSelect");
                }
            }
        }

        public SelectedListViewModel Selected
        {
            get { return m_Selected; }
        }

        public override IEnumerable<EntiteReferenceLibelle> GetSelected()
        {
            // When CheckedListData is non-null, that single item is returned alone and the
            // Selected lines are ignored.
            var checkedData = m_List.CheckedListData;
            if(checkedData != null)
                return new[] {checkedData};
            return Selected.List.Select(clvm => clvm.EntiteReferenceLibelle);
        }

        public ICommonQueryViewModelBase<TQuery> Query
        {
            get { return m_Query; }
        }

        private void CopySelected()
        {
            foreach (var listData in m_List.EnumerateChecked())
            {
                // Add returns false only at the limit (a duplicate is skipped but returns true),
                // so the loop stops there. Example: with 98 lines selected and 5 new rows checked,
                // two are added and the other three are left out.
                if (!m_Selected.Add(listData))
                    break;
            }
            // Every search row is unchecked afterwards, whether or not all checked rows fitted.
            m_List.SetIsChecked(false);

            SynchronizeModel();
        }

        private void CopyAll()
        {
            foreach (var listData in m_List.EnumerateAll())
            {
                if (!m_Selected.Add(listData))
                    break;
            }
            m_List.SetIsChecked(false);

            SynchronizeModel();
        }

        private void DeleteSelected()
        {
            Selected.DeleteSelected();

            SynchronizeModel();
        }

        private void DeleteAll()
        {
            Selected.DeleteAll();

            SynchronizeModel();
        }

        /// <param name="andQuery">
        /// Remettre à zéro les critères de recherche (false en mode recherche offline).
        /// </param>
        public void ResetSelection(bool andQuery = true)
        {
            // Removes all lines of Selected.
            DeleteAll();
            // The search rows are unchecked too; criteria are reset only when andQuery is true.
            m_List.SetIsChecked(false);
            if (andQuery)
                m_Query.Reinit();
        }

        protected override void Search()
        {
            // IsSearching stays true until the completion handler runs. The query model is passed
            // as the worker argument, so DoWork reads it from e.Argument rather than from m_Query.
            IsSearching = true;
            var searchBackgroundWorker = new BackgroundWorker();
            searchBackgroundWorker.DoWork += SearchBackgroundWorker_DoWork;
            searchBackgroundWorker.RunWorkerCompleted += SearchBackgroundWorker_RunWorkerCompleted;

            searchBackgroundWorker.RunWorkerAsync(m_Query.Model);
        }

        protected override void Reinit()
        {
            Query.Reinit();
        }

        private void SearchBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsSearching = false;
            // Asks WPF to re-evaluate the CanExecute of commands, since IsSearching and the list
            // changed outside any input event.
            CommandManager.InvalidateRequerySuggested();

            if (e.Error != null || e.Cancelled)
            {
                if (e.Error != null)
                {
                    UIVisualizerService.Show(MessageBoxKind.Error, MessageBoxReply.OK,
                                           e.Error.Message, "Erreur de recherche");
                }
                else
                {
                    UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Recherche annulée", null);
                }
                // After an error or cancellation the list is refreshed with no query and no
                // result.
                List.Refresh(default(TQuery), null);
                return;
            }

            // DoWork packs the result with the query it ran, so the list is refreshed with the
            // query that produced these rows even if the query model changed meanwhile.
            var result = (Tuple<ResultList<TListData>, TQuery>)e.Result;
            List.Refresh(result.Item2, result.Item1);
        }

        private void SearchBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var query = (TQuery)e.Argument;
            // Runs on the worker thread; an exception thrown here reaches the completion handler
            // as e.Error.
            var result = List.Load(query);
            e.Result = Tuple.Create(result, query);
        }

        public ICommand CopySelectedCommand
        {
            get
            {
                if (m_CopySelectedCommand == null)
                {
                    // Created on first access. Enabled only when the search list has checked rows
                    // and Selected is below its limit.
                    m_CopySelectedCommand = new DelegateCommand(CopySelected, () => m_List.HasChecked && !m_Selected.IsUpperLimitReached);
                }
                return m_CopySelectedCommand;
            }
        }

        public ICommand CopyAllCommand
        {
            get
            {
                if (m_CopyAllCommand == null)
                {
                    m_CopyAllCommand = new DelegateCommand(CopyAll, () => !m_Selected.IsUpperLimitReached);
                }
                return m_CopyAllCommand;
            }
        }

        public ICommand DeleteSelectedCommand
        {
            get
            {
                if (m_DeleteSelectedCommand == null)
                {
                    m_DeleteSelectedCommand = new DelegateCommand(DeleteSelected, () => Selected.HasChecked);
                }
                return m_DeleteSelectedCommand;
            }
        }

        public ICommand DeleteAllCommand
        {
            get
            {
                if (m_DeleteAllCommand == null)
                {
                    m_DeleteAllCommand = new DelegateCommand(DeleteAll, () => Selected.List.Count > 0);
                }
                return m_DeleteAllCommand;
            }
        }

        public ICommand CloseDialogCommand
        {
            get
            {
                if (m_CloseDialogCommand == null)
                {
                    // Ends the dialog with a true result; each copy or delete has already written
                    // the selection back.
                    m_CloseDialogCommand = new DelegateCommand(() => this.EndDialog(true));
                }
                return m_CloseDialogCommand;
            }
        }

        public void BeginEdit()
        {
            // The snapshot's type follows the mode so CancelEdit can cast it back; CancelEdit
            // needs a prior BeginEdit, as m_BackupModel is otherwise null and the loop would
            // throw.
            if (m_SelectionIds == null)
            {
                m_BackupModel = new List<EntiteReference>(m_Selection);
            }
            else
            {
                m_BackupModel = new List<int>(m_SelectionIds);
            }
        }

        public void CancelEdit()
        {
            if (m_SelectionIds == null)
            {
                m_Selection.Clear();
                foreach (var entiteReference in (List<EntiteReference>)m_BackupModel)
                {
                    m_Selection.Add(entiteReference);
                }
            }
            else
            {
                // Both collections are rebuilt so that m_Selection, which RestoreInitialSelection
                // reads, matches the restored ids.
                m_SelectionIds.Clear();
                m_Selection.Clear();
                foreach (var id in (List<int>)m_BackupModel)
                {
                    m_SelectionIds.Add(id);
                    m_Selection.Add(new EntiteReference(m_IdTypeEntite.Value, id));
                }
            }
            // Restores the lines from m_Selection; in id mode it is rebuilt from the restored ids
            // above.
            RestoreInitialSelection();
        }

        /// <summary>
        /// Nothing to commit: SynchronizeModel has already written every change to the caller's
        /// collection.
        /// </summary>
        public void EndEdit()
        {
        }

        /// <summary>
        /// Holds the picked lines in an ObservableCollection, refuses additions past a fixed count,
        /// and keeps TotalCount and the line indexes in step with the collection.
        /// </summary>
        public class SelectedListViewModel : CommonListViewModel<TListData>
        {
            private readonly System.Collections.ObjectModel.ObservableCollection<CommonLineViewModel> m_List;
            private readonly int m_UpperLimit;

            public SelectedListViewModel(
                Func<int, ICommand, TListData, CommonLineViewModel> create, int upperLimit)
                : base(create, false)
            {
                m_List = new System.Collections.ObjectModel.ObservableCollection<CommonLineViewModel>();
                m_UpperLimit = upperLimit;
                AddDetailsColumn();
                AddCheckColumn();
            }

            public System.Collections.ObjectModel.ObservableCollection<CommonLineViewModel> List
            {
                get { return m_List; }
            }

            public override void SetIsChecked(bool check)
            {
                foreach (var clvm in m_List)
                    clvm.IsChecked = check;
            }

            protected override void SetDetailsVisible(bool value)
            {
                foreach (var clvm in m_List)
                    clvm.DetailsVisible = value;
            }

            public override string TotalCountString
            {
                get
                {
                    var PROPERTY_NAME = "Liste de la sélection";
                    var totalCount = TotalCount;

                    // The label alone when empty, otherwise with the count, e.g. "Liste de la
                    // sélection (3)" for three lines.
                    return totalCount == 0 ?
                        PROPERTY_NAME :
                        String.Format("{0} ({1})", PROPERTY_NAME, totalCount);
                }
            }

            public bool IsUpperLimitReached
            {
                get { return m_List.Count >= m_UpperLimit; }
            }

            /// <summary>
            /// Linear scan comparing EntiteReference with ==; the list holds at most the upper
            /// limit of lines.
            /// </summary>
            public bool Contains(TListData data)
            {
                foreach (var clvm in m_List)
                {
                    if (clvm.EntiteReference == data.EntiteReference)
                        return true;
                }

                return false;
            }

            /// <summary>
            /// Returns false only when the limit is reached; an item already present is skipped and
            /// still returns true, so callers read false as "stop", not "duplicate".
            /// </summary>
            public bool Add(TListData data)
            {
                if (IsUpperLimitReached)
                    return false;

                if (!Contains(data))
                {
                    // The new line's index is the current count, keeping indexes 0..n-1
                    // contiguous; no command is passed to the line.
                    m_List.Add(CreateLineViewModel(m_List.Count, null, data));
                    TotalCount = List.Count;
                    OnPropertyChanged("IsUpperLimitReached");
                }
                return true;
            }

            public void DeleteSelected()
            {
                // Walks backwards so RemoveAt does not shift lines not yet visited.
                var i = m_List.Count;
                while (i-- > 0)
                {
                    if (m_List[i].IsChecked)
                        m_List.RemoveAt(i);
                }
                ClearCheckInformation();

                TotalCount = List.Count;
                for (var j = 0; j < TotalCount; ++j)
                    List[j].Index = j;

                OnPropertyChanged("IsUpperLimitReached");
            }

            public void DeleteAll()
            {
                m_List.Clear();
                ClearCheckInformation();

                TotalCount = List.Count;

                OnPropertyChanged("IsUpperLimitReached");
            }
        }
    }
}
