/*
 * Keeps a bindable list of line view models in step with an observable content collection, and
 * offers an add command plus move-up, move-down, edit and delete commands for each line. The
 * content collection is the source of truth. Commands only change m_ContentList. The
 * collection-changed handler, reached through a weak event listener, then inserts, moves, removes
 * or replaces the LineViewModel at the same index in List. After that it renumbers every line's
 * 1-based Rank. Subclasses supply NewContentViewModel and override the virtual index-based hooks
 * to allow or restrict each operation.
 */
using System;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Utility.ViewModels
{
    /// <summary>
    /// Generic base for editable ordered lists, where TContent is the stored item type and
    /// TContentViewModel is what each line shows.
    /// </summary>
    public abstract class ListViewModel<TContent, TContentViewModel> : ObservableObject
    {
        /// <summary>
        /// Index i here always matches index i in List, because List changes only in response to
        /// this collection's events. The index-based hooks therefore address content items
        /// directly.
        /// </summary>
        protected readonly ObservableCollection<TContent> m_ContentList;

        /// <summary>
        /// Held in a field because the weak event manager keeps only a weak reference to its
        /// listener. Without this field the listener could be collected and List would stop
        /// following the content.
        /// </summary>
        private readonly MyWeakEventListener m_MyWeakEventListener;
        private readonly ICommand m_MoveUpCommand;
        private readonly ICommand m_MoveDownCommand;
        private readonly ICommand m_EditCommand;
        private readonly ICommand m_DeleteCommand;

        /// <summary>
        /// Called once each time a line is created: on reset, on add and on replace. A line's
        /// content view model is never reused after a Replace.
        /// </summary>
        public abstract TContentViewModel NewContentViewModel(TContent content);
        /// <summary>
        /// One LineViewModel per content item, in the same order. Callers should change
        /// m_ContentList rather than this collection.
        /// </summary>
        public ObservableCollection<LineViewModel> List { get; private set; }
        public ICommand AddCommand { get; private set; }

        /// <summary>
        /// Throws ArgumentNullException for a null contentList.
        /// </summary>
        public ListViewModel(ObservableCollection<TContent> contentList)
        {
            AddCommand = new DelegateCommand(Add, () => CanAdd);
            m_MoveUpCommand = new DelegateCommand<LineViewModel>(MoveUp, CanMoveUp, false);
            m_MoveDownCommand = new DelegateCommand<LineViewModel>(MoveDown, CanMoveDown, false);
            m_EditCommand = new DelegateCommand<LineViewModel>(Edit, CanEdit, false);
            m_DeleteCommand = new DelegateCommand<LineViewModel>(Delete, CanDelete, false);

            if (contentList == null)
            {
                throw new ArgumentNullException("contentList");
            }

            m_ContentList = contentList;
            List = new ObservableCollection<LineViewModel>();
            // List is filled from the current content before the subscription is made. Changes
            // made earlier are picked up by this initial copy, not by the handler.
            ResetList();
            m_MyWeakEventListener = new MyWeakEventListener(this);
            CollectionChangedEventManager.AddListener(m_ContentList, m_MyWeakEventListener);
        }

        /// <summary>
        /// False by default. A subclass that enables adding must override both this and Add, since
        /// Add throws otherwise.
        /// </summary>
        public virtual bool CanAdd
        {
            get
            {
                return false;
            }
        }

        protected virtual void Add()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Index-based hook, asked only after the line is known to be in the list and not first.
        /// Return false to pin an item.
        /// </summary>
        public virtual bool CanMoveUp(int index)
        {
            return true;
        }

        /// <summary>
        /// Asked only for lines that are in the list and not last.
        /// </summary>
        public virtual bool CanMoveDown(int index)
        {
            return true;
        }

        /// <summary>
        /// Editing is off by default. Overriding this to return true also requires overriding Edit,
        /// which throws by default.
        /// </summary>
        public virtual bool CanEdit(int index)
        {
            return false;
        }

        public virtual void Edit(int index)
        {
            throw new NotSupportedException();
        }

        public virtual bool CanDelete(int index)
        {
            return true;
        }

        /// <summary>
        /// Removing from m_ContentList is enough: the collection-changed handler then drops the
        /// matching line and renumbers the rest.
        /// </summary>
        public virtual void Delete(int index)
        {
            m_ContentList.RemoveAt(index);
        }

        /// <summary>
        /// One row of List. It shares the owner's four commands and passes itself as the parameter,
        /// so each command can find the row's index with List.IndexOf.
        /// </summary>
        public class LineViewModel : ObservableObject
        {
            private int m_Rank;
            private ListViewModel<TContent, TContentViewModel> m_ListViewModel;

            /// <summary>
            /// Raises PropertyChanged only when the value actually changes, so renumbering
            /// unchanged rows stays quiet.
            /// </summary>
            public int Rank
            {
                get
                {
                    return m_Rank;
                }
                internal set
                {
                    if (value != m_Rank)
                    {
                        m_Rank = value;
                        OnPropertyChanged("Rank");
                    }
                }
            }

            /// <summary>
            /// Evaluated on each read. It shows a new value only after OnMoveabilityChanged raises
            /// the change notification.
            /// </summary>
            public bool CanMoveUp
            {
                get
                {
                    return MoveUpCommand.CanExecute(this);
                }
            }

            public ICommand MoveUpCommand
            {
                get
                {
                    return m_ListViewModel.m_MoveUpCommand;
                }
            }

            public bool CanMoveDown
            {
                get
                {
                    return MoveDownCommand.CanExecute(this);
                }
            }

            public ICommand MoveDownCommand
            {
                get
                {
                    return m_ListViewModel.m_MoveDownCommand;
                }
            }

            public bool CanEdit
            {
                get
                {
                    return EditCommand.CanExecute(this);
                }
            }

            public ICommand EditCommand
            {
                get
                {
                    return m_ListViewModel.m_EditCommand;
                }
            }

            public bool CanDelete
            {
                get
                {
                    return DeleteCommand.CanExecute(this);
                }
            }

            public ICommand DeleteCommand
            {
                get
                {
                    return m_ListViewModel.m_DeleteCommand;
                }
            }

            public TContentViewModel Content { get; private set; }

            internal LineViewModel(ListViewModel<TContent, TContentViewModel> listViewModel, TContentViewModel content)
            {
                m_ListViewModel = listViewModel;
                Content = content;
            }

            /// <summary>
            /// Raises notifications for CanMoveUp and CanMoveDown only. For example, after a row
            /// becomes first, CanMoveUp turns false.
            /// </summary>
            internal void OnMoveabilityChanged(int rank)
            {
                Rank = rank;
                OnPropertyChanged("CanMoveUp");
                OnPropertyChanged("CanMoveDown");
            }
        }

        LineViewModel NewLineViewModel(TContent content)
        {
            return new LineViewModel(this, NewContentViewModel(content));
        }

        void ContentList_CollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                // Items are inserted one after another from NewStartingIndex. For example, two
                // items added at index 2 become rows 2 and 3.
                case NotifyCollectionChangedAction.Add:
                    int newStartingIndex = e.NewStartingIndex;

                    foreach (TContent content in e.NewItems)
                    {
                        List.Insert(newStartingIndex++, NewLineViewModel(content));
                    }

                    break;

                // Only single-item moves are accepted. Any other count throws
                // InvalidOperationException, and the ranks are left untouched.
                case NotifyCollectionChangedAction.Move:
                    if (e.OldItems.Count != 1)
                    {
                        throw new InvalidOperationException("not expected");
                    }

                    if (e.NewItems.Count != 1)
                    {
                        throw new InvalidOperationException("not expected");
                    }

                    List.Move(e.OldStartingIndex, e.NewStartingIndex);
                    break;

                // Only single-item removals are accepted. Removing several items at once throws.
                case NotifyCollectionChangedAction.Remove:
                    if (e.OldItems.Count != 1)
                    {
                        throw new InvalidOperationException("not expected");
                    }

                    List.RemoveAt(e.OldStartingIndex);
                    break;

                case NotifyCollectionChangedAction.Replace:
                    if (e.OldItems.Count != 1)
                    {
                        throw new InvalidOperationException("not expected");
                    }

                    if (e.NewItems.Count != 1)
                    {
                        throw new InvalidOperationException("not expected");
                    }

                    // The row is replaced by a new LineViewModel, built with a new content view
                    // model for the new item.
                    List[e.OldStartingIndex] = NewLineViewModel((TContent)e.NewItems[0]);
                    break;

                case NotifyCollectionChangedAction.Reset:
                    ResetList();
                    return; // no need to update moveability ranks since this always happens when all list items are recreated

                default:
                    throw new NotSupportedException();
            }

            // Every row is renumbered, because any change can shift ranks and first and last
            // positions. For example, removing A from [A,B,C] makes B rank 1 with CanMoveUp false.
            int rank = 1;

            foreach (LineViewModel lineViewModel in List)
            {
                lineViewModel.OnMoveabilityChanged(rank++);
            }
        }

        /// <summary>
        /// Rebuilds every row from scratch and numbers them 1, 2, 3 and so on. Rank is set
        /// directly, so no OnMoveabilityChanged is raised here.
        /// </summary>
        void ResetList()
        {
            List.Clear();
            int rank = 1;

            foreach (TContent content in m_ContentList)
            {
                LineViewModel lineViewModel = NewLineViewModel(content);
                lineViewModel.Rank = rank++;
                List.Add(lineViewModel);
            }
        }

        /// <summary>
        /// Returns false for null, for a row not in List, and for the first row, before the
        /// subclass hook is asked.
        /// </summary>
        bool CanMoveUp(LineViewModel lineViewModel)
        {
            if (lineViewModel == null)
            {
                return false;
            }

            var index = List.IndexOf(lineViewModel);

            if ((index == -1) || (index == 0))
            {
                return false;
            }

            return CanMoveUp(index);
        }

        /// <summary>
        /// Repeats the CanMoveUp checks, because Execute can be invoked without a prior CanExecute.
        /// The resulting Move event then moves the row too.
        /// </summary>
        void MoveUp(LineViewModel lineViewModel)
        {
            if (lineViewModel == null)
            {
                return;
            }

            var index = List.IndexOf(lineViewModel);

            if ((index == -1) || (index == 0))
            {
                return;
            }

            if (!CanMoveUp(index))
            {
                return;
            }

            m_ContentList.Move(index, index - 1);
        }

        bool CanMoveDown(LineViewModel lineViewModel)
        {
            if (lineViewModel == null)
            {
                return false;
            }

            var index = List.IndexOf(lineViewModel);

            // The last index is taken from m_ContentList. It equals List's last index, since both
            // collections are kept the same length.
            if ((index == -1) || (index == m_ContentList.Count - 1))
            {
                return false;
            }

            return CanMoveDown(index);
        }

        /// <summary>
        /// Swaps the item with its successor in the content collection. List follows through the
        /// Move notification.
        /// </summary>
        void MoveDown(LineViewModel lineViewModel)
        {
            if (lineViewModel == null)
            {
                return;
            }

            var index = List.IndexOf(lineViewModel);

            if ((index == -1) || (index == m_ContentList.Count - 1))
            {
                return;
            }

            if (!CanMoveDown(index))
            {
                return;
            }

            m_ContentList.Move(index, index + 1);
        }

        /// <summary>
        /// Null and missing rows are rejected here, so Edit(int) only ever receives a valid index.
        /// </summary>
        bool CanEdit(LineViewModel lineViewModel)
        {
            if (lineViewModel == null)
            {
                return false;
            }

            var index = List.IndexOf(lineViewModel);
            if (index == -1)
            {
                return false;
            }

            return CanEdit(index);
        }

        /// <summary>
        /// Runs the subclass's Edit(int) only after the same checks as CanEdit have passed.
        /// </summary>
        void Edit(LineViewModel lineViewModel)
        {
            if (lineViewModel == null)
            {
                return;
            }

            var index = List.IndexOf(lineViewModel);
            if (index == -1)
            {
                return;
            }

            if (!CanEdit(index))
            {
                return;
            }

            Edit(index);
        }

        /// <summary>
        /// Returns false for null or a missing row. Otherwise the virtual CanDelete(int) decides.
        /// </summary>
        bool CanDelete(LineViewModel lineViewModel)
        {
            if (lineViewModel == null)
            {
                return false;
            }

            var index = List.IndexOf(lineViewModel);
            if (index == -1)
            {
                return false;
            }

            return CanDelete(index);
        }

        /// <summary>
        /// Calls the virtual Delete(int), which by default removes the content item. The row
        /// disappears through the Remove notification.
        /// </summary>
        void Delete(LineViewModel lineViewModel)
        {
            if (lineViewModel == null)
            {
                return;
            }

            var index = List.IndexOf(lineViewModel);
            if (index == -1)
            {
                return;
            }

            if (!CanDelete(index))
            {
                return;
            }

            Delete(index);
        }

        /// <summary>
        /// Bridges CollectionChangedEventManager to the owner, which holds it strongly. That way
        /// only the content collection's link to the view model is weak.
        /// </summary>
        class MyWeakEventListener : IWeakEventListener
        {
            private readonly ListViewModel<TContent, TContentViewModel> m_ListViewModel;

            internal MyWeakEventListener(ListViewModel<TContent, TContentViewModel> listViewModel)
            {
                m_ListViewModel = listViewModel;
            }

            public bool ReceiveWeakEvent(Type managerType, Object sender, EventArgs e)
            {
                // Every event delivered here comes from CollectionChangedEventManager, so the cast
                // to NotifyCollectionChangedEventArgs holds. Returning true reports the event as
                // handled.
                m_ListViewModel.ContentList_CollectionChanged(sender, (NotifyCollectionChangedEventArgs)e);
                return true;
            }
        }
    }
}
