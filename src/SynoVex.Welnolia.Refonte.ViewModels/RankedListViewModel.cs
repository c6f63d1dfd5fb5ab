/*
 * Provides ordered list view models whose items carry a 1-based Rank and whose move, delete, edit
 * and add commands live on the list. Each item forwards those commands and passes itself as the
 * parameter. Every collection change renumbers the ranks and raises List and IsEmpty. Subclasses
 * keep an underlying model in step through the ModelAdd, ModelSwap, ModelDelete and ModelClear
 * hooks, which are called before the observable list changes. Two IEditableObject variants
 * snapshot the items on BeginEdit and rebuild both model and list from that snapshot on
 * CancelEdit.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public abstract class RankedListViewModel : ViewModelBase
	{
		public abstract ICommand MoveUpCommand { get; }
		public abstract ICommand MoveDownCommand { get; }
		public abstract ICommand DeleteCommand { get; }
		public abstract ICommand EditCommand { get; }

		/// <summary>
		/// Raised on every collection change and on any observed content change. Bindings to List
		/// and IsEmpty re-read even when only an item's content changed.
		/// </summary>
		public void SignalChanged()
		{
			OnPropertyChanged("List");
			OnPropertyChanged("IsEmpty");
		}
	}

	public abstract class RankedListItemViewModel : ViewModelBase
	{
		public abstract void OnMoveabilityChanged();

		private int m_Rank;
		public int Rank
		{
			get { return m_Rank; }
			// Only the owning list renumbers ranks. A notification is raised only when the value
			// actually changes.
			internal set
			{
				if (value != m_Rank)
				{
					m_Rank = value;
					OnPropertyChanged("Rank");
				}
			}
		}
	}

	public class RankedListItemViewModel<TList> : RankedListItemViewModel
		where TList : RankedListViewModel
	{
		protected readonly TList ParentViewModel;

		public RankedListItemViewModel(TList parentViewModel)
		{
			ParentViewModel = parentViewModel;
		}

		public ICommand MoveUpCommand { get { return ParentViewModel.MoveUpCommand; } }
		public ICommand MoveDownCommand { get { return ParentViewModel.MoveDownCommand; } }
		/// <summary>
		/// These pass the item itself as the command parameter, so the list decides from this
		/// item's current index.
		/// </summary>
		public bool CanMoveUp { get { return ParentViewModel.MoveUpCommand.CanExecute(this); } }
		public bool CanMoveDown { get { return ParentViewModel.MoveDownCommand.CanExecute(this); } }

		public ICommand DeleteCommand { get { return ParentViewModel.DeleteCommand; } }
		public bool CanDelete { get { return ParentViewModel.DeleteCommand.CanExecute(this); } }

		public bool CanEdit { get { return ParentViewModel.EditCommand.CanExecute(this); } }
		public ICommand EditCommand { get { return ParentViewModel.EditCommand; } }

		/// <summary>
		/// Neighbours call this after a swap, add or delete, so that bound CanMoveUp and
		/// CanMoveDown are queried again.
		/// </summary>
		public override void OnMoveabilityChanged()
		{
			OnPropertyChanged("CanMoveUp");
			OnPropertyChanged("CanMoveDown");
		}
	}

	public class RankedListItemViewModel<TList, TContent> : RankedListItemViewModel<TList>
		where TList : RankedListViewModel
		where TContent : class
	{
		private TContent m_Content;
		public virtual TContent Content
		{
			get { return m_Content; }
			set
			{
				// Because TContent is constrained to class, != here compares references. Assigning
				// an equal but distinct object still raises Content.
				if (value != m_Content)
				{
					m_Content = value;
					OnPropertyChanged("Content");
				}
			}
		}

		public RankedListItemViewModel(TList parentViewModel, TContent content)
			: base(parentViewModel)
		{
			Content = content;
		}
	}

	public class ObservingRankedListItemViewModel<TList, TContent> : RankedListItemViewModel<TList, TContent>
		where TList : RankedListViewModel
		where TContent : class, INotifyPropertyChanged
	{
		private PropertyObserver<TContent> m_PropertyObserver;
		public override TContent Content
		{
			get { return base.Content; }
			set
			{
				// The base constructor assigns Content through this override, so observing begins
				// during construction. Every non-null assignment creates a fresh observer for the
				// new content.
				base.Content = value;
				if (Content != null)
				{
					m_PropertyObserver = new PropertyObserver<TContent>(Content);
					m_PropertyObserver.RegisterHandler(OnContentPropertyChanged);
				}
			}
		}

		public ObservingRankedListItemViewModel(TList parentViewModel, TContent content)
			: base(parentViewModel, content)
		{
		}

		private void OnContentPropertyChanged(TContent content, string propertName)
		{
			// Any property change on the content makes the whole list raise List and IsEmpty.
			ParentViewModel.SignalChanged();
		}
	}

	public class RankedListViewModel<TItem> : RankedListViewModel
		where TItem : RankedListItemViewModel
	{
		private readonly ObservableCollection<TItem> m_List;
		public ObservableCollection<TItem> List { get { return m_List; } }
		public bool IsEmpty { get { return m_List.Count == 0; } }

		private ICommand m_MoveUpCommand;
		private ICommand m_MoveDownCommand;
		private ICommand m_DeleteCommand;
		private ICommand m_EditCommand;
		private ICommand m_AddCommand;
		private ICommand m_ExportCommand;
		private ICommand m_ModificationGroupeeCommand;
		private ICommand m_PrintCommand;

		public RankedListViewModel()
		{
			m_List = new ObservableCollection<TItem>();
			m_List.CollectionChanged += List_CollectionChanged;
		}

		private void List_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			SignalChanged();

			// Ranks follow list order, starting at 1. After the first of three items is removed,
			// the remaining two become 1 and 2.
			int rank = 1;
			foreach (TItem item in List)
				item.Rank = rank++;
		}

		public virtual bool CanMoveUp(TItem item)
		{
			if (item == null)
				return false;

			// IndexOf returns −1 for an item not in the list, which fails the > 0 test.
			return List.IndexOf(item) > 0;
		}

		private void SwapLots(int index1, int index2)
		{
			// The model hook runs first with the same indices, then the visible list is swapped.
			// Both positions are then told to refresh their move state.
			ModelSwap(index1, index2);
			List.Swap(index1, index2);

			List[index1].OnMoveabilityChanged();
			List[index2].OnMoveabilityChanged();
		}

		public virtual void MoveUp(TItem item)
		{
			// There is no bounds check here; the command's CanMoveUp guards it.
			int index = List.IndexOf(item);
			int upperIndex = index - 1;
			SwapLots(index, upperIndex);
		}

		public virtual bool CanMoveDown(TItem item)
		{
			if (item == null)
				return false;

			int index = List.IndexOf(item);
			// Valid indices run from 0 to Count − 2. The last item and unknown items (−1) cannot
			// move down.
			return index >= 0 && index < List.Count - 1;
		}

		public virtual void MoveDown(TItem item)
		{
			int index = List.IndexOf(item);
			int lowerIndex = index + 1;
			SwapLots(index, lowerIndex);
		}

		protected virtual bool CanDelete(TItem item)
		{
			return true;
		}

		protected virtual void Delete(TItem item)
		{
			// The index is read before removal because ModelDelete needs the old position. After
			// removal, only a new first or new last item changes its move state. For example,
			// deleting index 2 of 3 leaves Count 2, which equals index, so List[1] is refreshed.
			int index = List.IndexOf(item);
			ModelDelete(index);
			List.Remove(item);

			if (List.Count > 0)
			{
				if (index == 0)
					List[index].OnMoveabilityChanged();
				if (index == List.Count)
					List[index - 1].OnMoveabilityChanged();
			}

			OnPropertyChanged("CanAdd");
			CommandManager.InvalidateRequerySuggested();
		}

		protected virtual bool CanEdit(TItem item)
		{
			return false;
		}

		protected virtual void Edit(TItem item)
		{
			throw new System.NotImplementedException();
		}

		public virtual bool CanAdd
		{
			get { return false; }
		}

		protected virtual void Add()
		{
			throw new System.NotImplementedException();
		}

		protected void Add(TItem item)
		{
			// The model is updated before the list, so CollectionChanged handlers see a consistent
			// model.
			ModelAdd(item);
			AddToListOnly(item);
		}

		protected void AddToListOnly(TItem item)
		{
			// The former last item gains a successor and can now move down, so it is refreshed.
			int index = List.Count;
			List.Add(item);

			if (index > 0)
				List[index - 1].OnMoveabilityChanged();

			OnPropertyChanged("CanAdd");
			OnPropertyChanged("HasMotCle");

			CommandManager.InvalidateRequerySuggested();
		}

		protected virtual void ModelAdd(TItem item)
		{
		}

		protected virtual void ModelSwap(int index1, int index2)
		{
		}

		protected virtual void ModelDelete(int index)
		{
		}

		public ICommand AddCommand
		{
			get
			{
				if (m_AddCommand == null)
				{
					// Each command is created on first access and then cached, so bindings always
					// get the same instance. CanAdd is false by default, which keeps AddCommand
					// disabled unless a subclass overrides it.
					m_AddCommand = new DelegateCommand(Add, () => CanAdd);
				}
				return m_AddCommand;
			}
		}

		public override ICommand DeleteCommand
		{
			get
			{
				return m_DeleteCommand ??
					   (m_DeleteCommand = new DelegateCommand<TItem>(Delete, CanDelete));
			}
		}

		public override ICommand MoveUpCommand
		{
			get
			{
				return m_MoveUpCommand ??
					   (m_MoveUpCommand = new DelegateCommand<TItem>(MoveUp, CanMoveUp));
			}
		}

		public override ICommand MoveDownCommand
		{
			get
			{
				return m_MoveDownCommand ??
					   (m_MoveDownCommand = new DelegateCommand<TItem>(MoveDown, CanMoveDown));
			}
		}

		public override ICommand EditCommand
		{
			get
			{
				return m_EditCommand ??
					   (m_EditCommand = new DelegateCommand<TItem>(Edit, CanEdit));
			}
		}

		public ICommand ExportCommand
		{
			get
			{
				return m_ExportCommand ??
					   (m_ExportCommand = new DelegateCommand(Export, CanExport));
			}
		}

		public ICommand PrintCommand
		{
			get
			{
				return m_PrintCommand ??
					   (m_PrintCommand = new DelegateCommand(Print, CanPrint));
			}
		}

		public ICommand ModificationGroupeeCommand
		{
			get
			{
				return m_ModificationGroupeeCommand ??
					   (m_ModificationGroupeeCommand = new DelegateCommand(ModificationGroupee, CanModificationGroupee));
			}
		}

		protected virtual bool CanExport()
		{
			return false;
		}

		protected virtual void Export()
		{
		}

		protected virtual bool CanModificationGroupee()
		{
			return false;
		}

		protected virtual void ModificationGroupee()
		{
		}

		protected virtual bool CanPrint()
		{
			return false;
		}

		protected virtual void Print()
		{
		}
	}

	public abstract class EditableRankedListViewModel<TItem> : RankedListViewModel<TItem>, IEditableObject
		where TItem : RankedListItemViewModel
	{
		private List<TItem> m_ItemViewModelBackup;

		protected abstract void ModelClear();

		public void BeginEdit()
		{
			// The snapshot holds the same item references, not copies, in current order.
			m_ItemViewModelBackup = new List<TItem>(List.Count);
			foreach (TItem item in List)
				m_ItemViewModelBackup.Add(item);
		}

		/// <summary>
		/// BeginEdit must have run first, or the backup is null. Clearing the list fires
		/// CollectionChanged. Re-adding through Add calls ModelAdd, so the model is rebuilt in
		/// snapshot order.
		/// </summary>
		public void CancelEdit()
		{
			// Suppression et rétablissement des items en mémoire
			ModelClear();
			List.Clear();
			foreach (TItem item in m_ItemViewModelBackup)
				Add(item);
		}

		public void EndEdit()
		{
		}
	}

	/// <summary>
	/// The self-referencing TList constraint ties each item's parent type to this concrete list
	/// type.
	/// </summary>
	public abstract class InlineEditableRankedListViewModel<TList, TItem, TContent> : RankedListViewModel<TItem>, IEditableObject
		where TList : InlineEditableRankedListViewModel<TList, TItem, TContent>
		where TItem : RankedListItemViewModel<TList, TContent>
		where TContent : class, IEditableObject
	{
		private List<TItem> m_ItemViewModelBackup;

		protected abstract void ModelClear();

		public void BeginEdit()
		{
			m_ItemViewModelBackup = new List<TItem>(List.Count);
			foreach (TItem item in List)
			{
				m_ItemViewModelBackup.Add(item);
				item.Content.BeginEdit();
			}
		}

		/// <summary>
		/// Items added after BeginEdit are dropped without their content being cancelled. Each
		/// snapshotted item has its content reverted before being re-added to model and list.
		/// </summary>
		public void CancelEdit()
		{
			// Suppression et rétablissement des items en mémoire
			ModelClear();
			List.Clear();
			foreach (TItem item in m_ItemViewModelBackup)
			{
				item.Content.CancelEdit();
				Add(item);
			}
		}

		public void EndEdit()
		{
			// Only items still in the list commit their content edits. Items deleted during the
			// edit are not ended.
			foreach (TItem item in List)
			{
				item.Content.EndEdit();
			}
		}
	}
}
