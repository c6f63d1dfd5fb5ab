/*
 * Presents a fixed master list of id/label pairs as checkable lines bound to a caller-owned
 * observable collection of checked ids, and keeps a one-line summary of the checked labels. The
 * checked collection is the source of truth. Line check boxes write into it through SetChecked,
 * and a weak collection-changed listener feeds every change back into a hash set mirror, the line
 * notifications and the summary. With grouping on, ResetList puts the checked lines first. In
 * ordered mode their order and 1-based Rank follow the collection, and the move commands reorder
 * the collection itself; the handler then moves the matching line.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

#endregion

namespace SynoVex.Welnolia.Refonte.ViewModels
{
    public class CheckedIdLibelleListViewModel<TId> : CheckedIdLibelleListViewModel
    {
        #region Private fields

        /// <summary>
        /// Owned by the caller. Every check, uncheck and move is written here, and its
        /// CollectionChanged events drive all updates of this view model.
        /// </summary>
        private readonly ObservableCollection<TId> m_CheckedIdCollection;
        /// <summary>
        /// Master list in display order. Lines are built from these entries, and unordered
        /// summaries follow this order.
        /// </summary>
        private readonly IList<DataContracts.IdLibelle<TId>> m_IdLibelleList;
        private readonly bool m_GroupCheckedItems;
        /// <summary>
        /// Ordered mode requires grouping, which the constructor enforces. It is the only mode in
        /// which lines get ranks and can be moved.
        /// </summary>
        private readonly bool m_IsOrderedCollection;
        /// <summary>
        /// Lookup by Id built once from the master list; entries added to the list afterwards are
        /// not in it.
        /// </summary>
        private readonly Dictionary<TId, DataContracts.IdLibelle<TId>> m_IdLibelleDictionary;
        /// <summary>
        /// Held in a field because the collection-changed event manager references listeners only
        /// weakly. Without this reference the listener could be collected and change events would
        /// stop reaching this view model.
        /// </summary>
        private readonly MyWeakEventListener m_MyWeakEventListener;
        /// <summary>
        /// Mirror of the checked ids for fast lookups. It is updated only in the collection-changed
        /// handler, so IsChecked reflects the collection once the event has been delivered.
        /// </summary>
        private readonly HashSet<TId> m_CheckedIdHashSet;

        /// <summary>
        /// Shared by every line; each line passes itself as the command parameter.
        /// </summary>
        private readonly DelegateCommand<LineViewModel> m_MoveUpCommand;
        private readonly DelegateCommand<LineViewModel> m_MoveDownCommand;

        #endregion Private fields

        #region Constructors

        public CheckedIdLibelleListViewModel(ObservableCollection<TId> checkedIdCollection, IList<DataContracts.IdLibelle<TId>> idLibelleCollection, bool groupCheckedItems = false, bool isOrderedCollection = false)
        {
            if (checkedIdCollection == null)
                throw new ArgumentNullException("checkedIdCollection");
            if (idLibelleCollection == null)
                throw new ArgumentNullException("idLibelleCollection");
            // Moving lines relies on checked lines occupying the first positions of List, which
            // only grouping provides.
            if (isOrderedCollection && !groupCheckedItems)
                throw new ArgumentException("orderedCollections must have groupCheckedItems set");

            m_CheckedIdCollection = checkedIdCollection;
            m_IdLibelleList = idLibelleCollection;
            m_GroupCheckedItems = groupCheckedItems;
            m_IsOrderedCollection = isOrderedCollection;
            m_EmptyContent = "-";
            m_MaxContentLibelles = 3;

            // ToDictionary throws if two master entries share an Id, so ids in the master list
            // must be unique.
            m_IdLibelleDictionary = idLibelleCollection.ToDictionary(idLibelle => idLibelle.Id);

            m_MyWeakEventListener = new MyWeakEventListener(this);

            // Subscribes through the weak event manager so the caller's collection does not keep
            // this view model alive.
            CollectionChangedEventManager.AddListener(m_CheckedIdCollection, m_MyWeakEventListener);

            m_MoveUpCommand = new DelegateCommand<LineViewModel>(MoveUp, CanMoveUp, false);
            m_MoveDownCommand = new DelegateCommand<LineViewModel>(MoveDown, CanMoveDown, false);

            // Built before ResetList and UpdateContent, because both read it.
            m_CheckedIdHashSet = new HashSet<TId>(m_CheckedIdCollection);

            // Created before ResetList, which clears and refills it.
            List = new ObservableCollection<LineViewModel>();
            ResetList();
            UpdateContent();
        }

        #endregion Constructors

        #region Public properties

        public ObservableCollection<LineViewModel> List { get; private set; }

        private string m_EmptyContent;

        public string EmptyContent
        {
            get { return m_EmptyContent; }
            set
            {
                if (value != m_EmptyContent)
                {
                    m_EmptyContent = value;
                    OnPropertyChanged("EmptyContent");
                    // Refreshes the summary so that an empty selection shows the new placeholder.
                    UpdateContent();
                }
            }
        }

        private int m_MaxContentLibelles;

        public int MaxContentLibelles
        {
            get { return m_MaxContentLibelles; }
            set
            {
                if (value != m_MaxContentLibelles)
                {
                    m_MaxContentLibelles = value;
                    OnPropertyChanged("MaxContentLibelles");
                    UpdateContent();
                }
            }
        }

        private string m_Content;

        public string Content
        {
            get { return m_Content; }
            private set
            {
                if (value != m_Content)
                {
                    m_Content = value;
                    OnPropertyChanged("Content");
                }
            }
        }
        
        /// <summary>
        /// Returns an empty label for ids missing from the master list instead of failing, so
        /// unknown checked ids still render.
        /// </summary>
        private string IdToLibelle(TId id)
        {
            var idLibelle = m_IdLibelleDictionary.ItemOrDefault(id);
            if (idLibelle != null)
                return idLibelle.Libelle;
            return "";
        }

        private void UpdateContent()
        {
            // An empty selection shows EmptyContent, which is "-" unless changed.
            if (m_CheckedIdCollection.Count == 0)
            {
                Content = EmptyContent;
                return;
            }

            // Ordered mode lists labels in the collection's order, and unknown ids appear as empty
            // labels. Otherwise labels follow master list order, and checked ids absent from that
            // list are left out.
            if (m_IsOrderedCollection)
            {
                Content = m_CheckedIdCollection.IdsToString(id => IdToLibelle(id), MaxContentLibelles, ", ...");
            }
            else
            {
                Content = m_IdLibelleList
                    .Where(idLibelle => m_CheckedIdHashSet.Contains(idLibelle.Id))
                    .IdsToString(idLibelle => idLibelle.Libelle, MaxContentLibelles, ", ...");
            }
        }

        private bool m_IsDropDownOpen;

        public bool IsDropDownOpen
        {
            get { return m_IsDropDownOpen; }
            set
            {
                if (value != m_IsDropDownOpen)
                {
                    m_IsDropDownOpen = value;
                    OnPropertyChanged("IsDropDownOpen");
                    // Opening or closing the drop-down rebuilds the lines. Items checked or
                    // unchecked in the meantime move into or out of the top group, and grouping is
                    // restored for the move commands.
                    RegroupIfNeeded();
                }
            }
        }

        #endregion Public properties

        #region Private and internal operations and overrides

        /// <summary>
        /// Discards all lines and rebuilds them along with the summary; line objects bound
        /// elsewhere are replaced by new ones.
        /// </summary>
        public void RegroupIfNeeded()
        {
            ResetList();
            UpdateContent();
        }

        private bool IsChecked(TId id)
        {
            return m_CheckedIdHashSet.Contains(id);
        }

        /// <summary>
        /// Returns false and leaves the collection untouched when the state already matches.
        /// Checking appends the id at the end of the collection and unchecking removes it. The hash
        /// set and line notifications are updated by the resulting CollectionChanged event, not by
        /// this method.
        /// </summary>
        private bool SetChecked(TId id, bool value)
        {
            if (value == IsChecked(id))
                return false;

            if (value)
                m_CheckedIdCollection.Add(id);
            else
                m_CheckedIdCollection.Remove(id);

            return true;
        }

        /// <summary>
        /// True while the first Count lines of List are exactly the checked ids in collection
        /// order. ResetList sets it only in ordered mode, and any change that breaks that layout
        /// clears it until the next rebuild. Move commands and the Move handler act only while it
        /// holds.
        /// </summary>
        private bool m_IsGrouped;

        private void CheckedIdCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyCollectionChangedAction action = e.Action;
            switch (action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        int index = e.NewStartingIndex;
                        // Grouping survives only an append, where the new id lands at an index
                        // equal to the current checked count. Example: with 2 ids checked, an add
                        // at index 2 keeps grouping, while an insert at index 0 clears it.
                        if (index != m_CheckedIdHashSet.Count)
                            m_IsGrouped = false;
                        foreach (TId id in e.NewItems)
                        {
                            m_CheckedIdHashSet.Add(id);
                            // While grouped, the line at the insertion index should already be the
                            // newly checked one, as when the first unchecked line gets checked. In
                            // that case only its IsChecked notification is raised and the index
                            // advances. Any other line there means the layout no longer matches,
                            // so grouping is dropped.
                            if (m_IsGrouped)
                            {
                                LineViewModel lvm = List[index];
                                if (lvm.IdLibelle.Id.Equals(id))
                                {
                                    lvm.TriggerIsCheckedPropertyChanged();
                                    index++;
                                    continue;
                                }
                                m_IsGrouped = false;
                            }

                            // SingleOrDefault expects each id on at most one line. Ids absent from
                            // the master list have no line, so nothing is notified for them.
                            var lineToRefresh = List.SingleOrDefault(lvm => lvm.IdLibelle.Id.Equals(id));
                            if (lineToRefresh != null)
                                lineToRefresh.TriggerIsCheckedPropertyChanged();
                        }
                        // A check changes which lines may move and where the checked range ends.
                        RaiseCanMoveChanged();
                        break;
                    }
                case NotifyCollectionChangedAction.Move:
                    {
                        // Only single-item moves, as made by MoveUp and MoveDown, are handled.
                        if (e.OldItems.Count != 1)
                            throw new InvalidOperationException("not expected");
                        if (e.NewItems.Count != 1)
                            throw new InvalidOperationException("not expected");

                        // Without grouping, list positions do not mirror collection indices, so
                        // the line stays in place until the next rebuild.
                        if (!m_IsGrouped)
                            return;

                        // While grouped, a checked line's index in List equals its collection
                        // index, so the matching line is moved directly.
                        List.Move(e.OldStartingIndex, e.NewStartingIndex);
                        int low = Math.Min(e.OldStartingIndex, e.NewStartingIndex);
                        int high = Math.Max(e.OldStartingIndex, e.NewStartingIndex);
                        // Ranks in the affected span are sorted and reassigned in position order,
                        // so ranks keep ascending down the list. Example: A1 B2 C3 with index 0
                        // moved to 2 gives B C A, and reassigning [1,2,3] yields B1 C2 A3.
                        var ranks = List.Skip(low).Take(high - low + 1).Select(l => l.Rank).OrderBy(r => r).ToList();
                        for (int i = low; i <= high; i++)
                            List[i].Rank = ranks[i - low];
                        RaiseCanMoveChanged();

                        break;
                    }
                case NotifyCollectionChangedAction.Remove:
                    {
                        int index = e.OldStartingIndex;
                        if (e.OldItems.Count != 1)
                            throw new InvalidOperationException("not expected");
                        // Grouping survives only removal of the last checked id, at index Count -
                        // 1 measured before the hash set drops it. Removing from any other
                        // position clears it.
                        if (index != m_CheckedIdHashSet.Count - 1)
                            m_IsGrouped = false;
                        var id = (TId)e.OldItems[0];
                        m_CheckedIdHashSet.Remove(id);
                        var lvm = List.SingleOrDefault(lvm1 => lvm1.IdLibelle.Id.Equals(id));
                        if (lvm != null)
                            lvm.TriggerIsCheckedPropertyChanged();
                        RaiseCanMoveChanged();
                        break;
                    }

                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Reset:
                    {
                        // Both actions rebuild every line and reset the grouping flag.
                        ResetList();
                        break;
                    }

                default:
                    throw new NotSupportedException();
            }
            // Every change handled here, except an ungrouped Move, ends by refreshing the summary.
            UpdateContent();
        }

        public void ResetList()
        {
            List.Clear();

            // Grouped layout puts checked lines first, then unchecked ones in master list order.
            // Ordered mode walks the collection so lines and ranks follow it, ranking from 1 and
            // skipping ids missing from the dictionary without using up a rank. Unordered mode
            // keeps master list order for the checked lines too.
            if (m_GroupCheckedItems)
            {
                if (m_IsOrderedCollection)
                {
                    int rank = 0;
                    foreach (var id in m_CheckedIdCollection)
                    {
                        var idLibelle = m_IdLibelleDictionary.ItemOrDefault(id);
                        if (idLibelle != null)
                        {
                            var lineViewModel = new LineViewModel(this, idLibelle);
                            lineViewModel.Rank = ++rank;
                            List.Add(lineViewModel);
                        }
                    }
                }
                else
                {
                    foreach (var idLibelle in m_IdLibelleList.Where(idLibelle => m_CheckedIdHashSet.Contains(idLibelle.Id)))
                        List.Add(new LineViewModel(this, idLibelle));
                }
                foreach (var idLibelle in m_IdLibelleList.Where(idLibelle => !m_CheckedIdHashSet.Contains(idLibelle.Id)))
                {
                    List.Add(new LineViewModel(this, idLibelle));
                }
            }
            else
            {
                // Without grouping every line stays in master list order, and checking a line
                // never moves it.
                foreach (var idLibelle in m_IdLibelleList)
                    List.Add(new LineViewModel(this, idLibelle));
            }

            // Grouped layout is tracked only in ordered mode, so the move commands are disabled in
            // every other mode.
            m_IsGrouped = m_GroupCheckedItems && m_IsOrderedCollection;
            RaiseCanMoveChanged();
        }

        /// <summary>
        /// A line can move up only when grouping holds, the line is checked and it is not already
        /// at index 0. Because checked lines fill the top of List, its index is also its collection
        /// index.
        /// </summary>
        private bool CanMoveUp(LineViewModel lineViewModel)
        {
            if (!m_IsGrouped)
                return false;
            if (lineViewModel == null)
                return false;
            if (!lineViewModel.IsChecked)
                return false;
            int index = List.IndexOf(lineViewModel);
            if (index == -1 || index == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Repeats the CanMoveUp checks because the command can be executed without querying them
        /// first. Moving the collection item raises a Move event, whose handler moves the line and
        /// reassigns ranks.
        /// </summary>
        private void MoveUp(LineViewModel lineViewModel)
        {
            if (!m_IsGrouped)
                return;
            if (lineViewModel == null)
                return;
            if (!lineViewModel.IsChecked)
                return;
            int index = List.IndexOf(lineViewModel);
            if (index == -1 || index == 0)
                return;
            m_CheckedIdCollection.Move(index, index - 1);
            RaiseCanMoveChanged();
        }

        private bool CanMoveDown(LineViewModel lineViewModel)
        {
            if (!m_IsGrouped)
                return false;
            if (lineViewModel == null)
                return false;
            if (!lineViewModel.IsChecked)
                return false;
            int index = List.IndexOf(lineViewModel);
            // The last checked line sits at collection index Count - 1, and every line after it is
            // unchecked.
            if (index == -1 || index == m_CheckedIdCollection.Count - 1)
                return false;
            return true;
        }

        private void MoveDown(LineViewModel lineViewModel)
        {
            if (!m_IsGrouped)
                return;
            if (lineViewModel == null)
                return;
            if (!lineViewModel.IsChecked)
                return;
            int index = List.IndexOf(lineViewModel);
            if (index == -1 || index == m_CheckedIdCollection.Count - 1)
                return;
            m_CheckedIdCollection.Move(index, index + 1);
            RaiseCanMoveChanged();
        }

        /// <summary>
        /// Refreshes each line's CanMoveUp and CanMoveDown bindings, which query the shared
        /// commands.
        /// </summary>
        private void RaiseCanMoveChanged()
        {
            foreach (var lvm in List)
                lvm.RaiseCanMovePropertyChanged();
        }

        #endregion Private and internal operations and overrides

        #region LineViewModel

        /// <summary>
        /// One row of the drop-down, wrapping a master entry. Its check state is not stored here
        /// but read from and written to the owning view model.
        /// </summary>
        public class LineViewModel : ObservableObject
        {
            #region Private fields

            private int m_Rank;
            private readonly CheckedIdLibelleListViewModel<TId> m_CheckedIdLibelleListViewModel;

            #endregion Private fields

            #region Constructors

            public LineViewModel(CheckedIdLibelleListViewModel<TId> checkedIdLibelleListViewModel, IdLibelle<TId> idLibelle)
            {
                m_CheckedIdLibelleListViewModel = checkedIdLibelleListViewModel;
                IdLibelle = idLibelle;
            }

            #endregion Constructors

            #region Public properties

            /// <summary>
            /// 1-based position among checked lines in ordered mode; it stays 0 on lines built in
            /// any other way.
            /// </summary>
            public int Rank
            {
                get { return m_Rank; }
                internal set
                {
                    if (value != m_Rank)
                    {
                        m_Rank = value;
                        OnPropertyChanged("Rank");
                    }
                }
            }

            public bool IsChecked
            {
                get { return m_CheckedIdLibelleListViewModel.IsChecked(IdLibelle.Id); }
                // Setting goes through SetChecked, and the IsChecked notification comes back from
                // the collection-changed handler. No notification is raised when the value is
                // unchanged.
                set { m_CheckedIdLibelleListViewModel.SetChecked(IdLibelle.Id, value); }
            }

            internal void TriggerIsCheckedPropertyChanged()
            {
                OnPropertyChanged("IsChecked");
            }

            internal void RaiseCanMovePropertyChanged()
            {
                OnPropertiesChanged("CanMoveUp", "CanMoveDown");
            }

            public IdLibelle<TId> IdLibelle { get; private set; }

            public bool IsOrderedCollection
            {
                get { return m_CheckedIdLibelleListViewModel.m_IsOrderedCollection; }
            }

            public bool CanMoveUp
            {
                // Evaluated through the shared command's predicate, with this line as the
                // argument.
                get { return MoveUpCommand.CanExecute(this); }
            }

            public ICommand MoveUpCommand
            {
                get { return m_CheckedIdLibelleListViewModel.m_MoveUpCommand; }
            }


            public bool CanMoveDown
            {
                get { return MoveDownCommand.CanExecute(this); }
            }

            public ICommand MoveDownCommand
            {
                get { return m_CheckedIdLibelleListViewModel.m_MoveDownCommand; }
            }
            #endregion Public properties
        }

        #endregion LineViewModel

        #region EventManager

        private class MyWeakEventListener : IWeakEventListener
        {
            private readonly CheckedIdLibelleListViewModel<TId> m_CheckedIdLibelleListViewModel;


            internal MyWeakEventListener(CheckedIdLibelleListViewModel<TId> checkedIdLibelleListViewModel)
            {
                m_CheckedIdLibelleListViewModel = checkedIdLibelleListViewModel;
            }

            /// <summary>
            /// Forwards every event it receives to the owner's handler. The cast relies on only
            /// collection-changed events being registered, as the constructor does, and returning
            /// true reports the event as handled.
            /// </summary>
            public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
            {
                m_CheckedIdLibelleListViewModel.CheckedIdCollection_CollectionChanged(sender, (NotifyCollectionChangedEventArgs)e);
                return true;
            }
        }
        #endregion EventManager
    }
}
