/*
 * Backs a tree picker in which each node holds its own check, expand, select, visibility and
 * search-match state, while the outer view model applies search, checking rules and match
 * navigation across the root collection. Each edit of SearchExpression restarts a 250 ms
 * dispatcher timer. When the timer fires, text longer than two characters goes to ExecuteFind,
 * which marks matches and expands their ancestors. ReplacePrevious then undoes what the previous
 * search left behind, picks a selected match and recomputes visibility. Checking goes through
 * CheckedStatusChanged or MouseClickItem, which keep m_CheckedItems in step with each node's
 * IsChecked and apply the single-check or count limits. m_PreviousMatched, m_PreviousExpanded and
 * m_PreviousSelectedItem are the state shared by search, selection and the next/previous commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.LocalSearch;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using System.Windows.Threading;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public class CommonHierarchicalPickerViewModel<TId> : ViewModelBase
	{
		/// <summary>
		/// Tree node whose derived classes supply Libelle, Id and CompareTo; that ordering decides
		/// how matches are sorted and binary-searched for next/previous navigation.
		/// </summary>
		public abstract class ItemViewModel : ViewModelBase, IComparable<ItemViewModel>
		{
			private ICollection<ItemViewModel> m_Children;
			private ItemViewModel m_Parent;
			private bool m_IsMatched;
			private bool m_IsExpanded;
			private bool m_IsSelected;
			private bool m_IsChecked;
			private bool m_IsCheckable;
			private bool m_IsNoCheckableIfNoMatched;
			private bool m_IsVisible;

			/// <summary>
			/// Position of the highlighted word inside Libelle; SetMatch sets it, RemoveMatch
			/// clears it, and the three Libelle_ properties read it.
			/// </summary>
			public WordPosition WordPosition;

			public abstract string Libelle { get; }
			public abstract TId Id { get; }

			/// <summary>
			/// Shared read-only empty collection, so Children never returns null and leaf nodes
			/// allocate no list.
			/// </summary>
			protected static readonly ICollection<ItemViewModel> m_EmptyList = new System.Collections.ObjectModel.ReadOnlyCollection<ItemViewModel>(new ItemViewModel[0]);

			public abstract int CompareTo(ItemViewModel other);
			protected ItemViewModel(bool isCheckable)
			{
				m_IsCheckable = isCheckable;
				m_IsVisible = true;

				m_IsNoCheckableIfNoMatched = false;
			}

			#region Ctors & Visiting Mechanism
			public ItemViewModel Parent
			{
				get { return m_Parent; }
			}
			#endregion

			#region Label Splitting
			/// <summary>
			/// Splits the label around the match together with Libelle_Highlight and
			/// Libelle_Suffix: for Libelle "Main Hall" with StartIndex 5 and Length 4 the parts are
			/// "Main ", "Hall" and "". When the node is not matched, the whole label is the prefix
			/// and the other two parts are empty.
			/// </summary>
			public string Libelle_Prefix
			{
				get
				{
					if(IsMatched && WordPosition != null)
						return Libelle.Substring(0, WordPosition.StartIndex);
					return Libelle;
				}
			}
			public string Libelle_Highlight
			{
				get
				{
					if(IsMatched && WordPosition != null)
						return Libelle.Substring(WordPosition.StartIndex, WordPosition.Length);
					return string.Empty;
				}
			}
			public string Libelle_Suffix
			{
				get
				{
					if(IsMatched && WordPosition != null)
						return Libelle.Substring(WordPosition.StartIndex + WordPosition.Length, Libelle.Length - (WordPosition.StartIndex + WordPosition.Length));
					return string.Empty;
				}
			}
			#endregion
			#region Expansion
			public ICollection<ItemViewModel> Children
			{
				get
				{
					if(m_Children != null)
						return m_Children;
					return m_EmptyList;
				}
			}
			public bool HasChildren
			{
				get
				{
					return m_Children != null && m_Children.Count > 0;
				}
			}
			#endregion
			#region Match Status

			public bool IsMatched { get { return m_IsMatched; } }
			#endregion

			#region Checked
			public bool IsCheckable
			{
				get
				{
					// With IsNoCheckableIfNoMatched on, a node can be checked only while it is a
					// search match.
					if(IsNoCheckableIfNoMatched) return m_IsCheckable && IsMatched;
					return m_IsCheckable;
				}

				set
				{
					m_IsCheckable = value;
				}

			}
			public bool IsNoCheckableIfNoMatched
			{
				get { return m_IsNoCheckableIfNoMatched; }
				set
				{
					if(value != m_IsNoCheckableIfNoMatched)
					{
						var oldIsCheckable = m_IsCheckable && !m_IsMatched;
						m_IsNoCheckableIfNoMatched = value;
						OnPropertyChanged("IsNoCheckableIfNoMatched");
						if(oldIsCheckable)
							OnPropertyChanged("IsCheckable");
					}
				}
			}
			public bool IsChecked
			{
				get { return m_IsChecked; }
				set
				{
					if(value != m_IsChecked)
					{
						m_IsChecked = value;
						OnPropertyChanged("IsChecked");
						// Every ancestor's ContainsChecked depends on this node, so the
						// notification is raised on this node and up the whole parent chain.
						var item = this;
						do
						{
							item.OnPropertyChanged("ContainsChecked");
							item = item.Parent;
						} while(item != null);
					}
				}
			}
			/// <summary>
			/// Computed on demand by searching the whole subtree, so the cost grows with the
			/// subtree size.
			/// </summary>
			public bool ContainsChecked
			{
				get
				{
					if(IsChecked)
						return true;

					if(m_Children != null)
						foreach(var child in m_Children)
							if(child.ContainsChecked)
								return true;

					return false;
				}
			}
			#endregion
			#region Visibility
			public bool IsVisible
			{
				get { return m_IsVisible; }
				set
				{
					if(value != m_IsVisible)
					{
						m_IsVisible = value;
						OnPropertyChanged("IsVisible");
					}
				}
			}
			#endregion
			#region Match Manipulation

			/// <summary>
			/// The label parts depend on IsMatched and WordPosition, so all of them are
			/// re-notified; IsCheckable is re-notified only when it depends on the match state.
			/// </summary>
			private void UpdateMatchedProperty()
			{
				OnPropertyChanged("IsMatched");
				OnPropertyChanged("Libelle_Prefix");
				OnPropertyChanged("Libelle_Highlight");
				OnPropertyChanged("Libelle_Suffix");
				if(m_IsNoCheckableIfNoMatched && m_IsCheckable)
					OnPropertyChanged("IsCheckable");
			}

			public void SetMatch(WordPosition wordPosition = null)
			{
				// Also re-notifies a node that is already matched when only its word position
				// changes.
				if(!m_IsMatched || WordPosition != wordPosition)
				{
					m_IsMatched = true;
					WordPosition = wordPosition;
					UpdateMatchedProperty();
				}
			}
			public void RemoveMatch()
			{
				if(m_IsMatched)
				{
					m_IsMatched = false;
					WordPosition = null;
					UpdateMatchedProperty();
				}
			}
			#endregion
			#region Selection
			public bool IsExpanded
			{
				get { return m_IsExpanded; }
				set
				{
					if(value != m_IsExpanded)
					{
						m_IsExpanded = value;
						// Expanding makes the direct children visible; collapsing leaves
						// visibility to SetVisibility.
						if(m_IsExpanded)
						{
							foreach(var child in Children)
							{
								child.IsVisible = true;
							}
						}
						OnPropertyChanged("IsExpanded");
					}
				}
			}

			public bool IsSelected
			{
				get { return m_IsSelected; }
				set
				{
					if(m_IsSelected != value)
					{
						m_IsSelected = value;
						OnPropertyChanged("IsSelected");
					}
				}
			}
			#endregion
			#region CRUD
			public void AddChild(ItemViewModel itemViewModel)
			{
				// Sets the back-link that ParentVisit, IsChecked notifications and search
				// expansion walk; the list is created on the first child.
				itemViewModel.m_Parent = this;
				if(m_Children == null)
					m_Children = new List<ItemViewModel>();
				m_Children.Add(itemViewModel);
			}
			#endregion
			#region Manipulating Hierarchy
			/// <summary>
			/// Pre-order walk that runs the action on this node first, then on each descendant.
			/// </summary>
			public void RecursiveVisit(Action<ItemViewModel> action)
			{
				action.Invoke(this);

				if(m_Children != null)
					foreach(var item in m_Children)
					{
						item.RecursiveVisit(action);
					}
			}

			/// <summary>
			/// Runs the action on the ancestors only, nearest first, and never on this node.
			/// </summary>
			public void ParentVisit(Action<ItemViewModel> action)
			{
				var item = Parent;
				while(item != null)
				{
					action.Invoke(item);
					item = item.Parent;
				}
			}
			#endregion
		}

		#region Private fields
		/// <summary>
		/// Filled by derived classes; CollectChecked and SetVisibility iterate it, so it must be
		/// set before they run.
		/// </summary>
		protected ICollection<ItemViewModel> m_Root;
		private readonly bool m_IsSingleChecked;
		private readonly bool m_AllowNoSelection;
		/// <summary>
		/// Tracks checked nodes; ClearChecked and CheckedItem treat the items returned by
		/// EnumerateExceptions as the checked ones.
		/// </summary>
		private readonly SparseBooleanSet<ItemViewModel> m_CheckedItems;

		#region Commands
		private ICommand m_GotoNextMatchCommand;
		private ICommand m_GotoPreviousMatchCommand;
		private ICommand m_SelectedItemChangedCommand;
		private ICommand m_CloseDialogCommand;
		private ICommand m_ClearCheckedCommand;
		private ICommand m_CheckedStatusChangedCommand;
		private ICommand m_FollowLinkCommand;
		private ICommand m_MouseClickItemCommand;
		#endregion
		#region Member in use for FindText
		// Set at the end of Field Recomposition
		protected List<ItemViewModel> m_PreviousMatched;
		/// <summary>
		/// Ancestors expanded by the current search; a null value means no search is active, which
		/// SetVisibility reads as "show everything".
		/// </summary>
		protected ICollection<ItemViewModel> m_PreviousExpanded;
		protected ItemViewModel m_PreviousSelectedItem;
		#endregion
		#endregion

		/// <summary>
		/// Replaced on each SearchExpression change, so only the last pending search can fire.
		/// </summary>
		private DispatcherTimer m_Timer = new DispatcherTimer();
		protected readonly StringFinder<ItemViewModel> m_StringFinder;
		private string m_SearchExpression;
		/// <summary>
		/// Preselected ids that count toward the limit of two checked items when no-selection is
		/// not allowed.
		/// </summary>
		protected List<int> m_IdsAlreadySelected;
		protected CommonHierarchicalPickerViewModel(bool isSingleChecked, bool allowNoSelection, List<int> IdsAlreadySelected = null)
		{
			m_IsSingleChecked = isSingleChecked;
			m_AllowNoSelection = allowNoSelection;
			m_CheckedItems = new SparseBooleanSet<ItemViewModel>(int.MaxValue, false);
			m_StringFinder = new StringFinder<ItemViewModel>();
			m_IdsAlreadySelected = IdsAlreadySelected;
			if (m_IdsAlreadySelected == null)
				m_IdsAlreadySelected = new List<int>();
		}


		/// <summary>
		/// Appends the Id of every checked node under all roots to the caller's collection without
		/// clearing it first.
		/// </summary>
		public virtual void CollectChecked(ICollection<TId> ids)
		{
			foreach(ItemViewModel item in m_Root)
			{
				item.RecursiveVisit(delegate(ItemViewModel item2)
				{
					if(item2.IsChecked)
						ids.Add(item2.Id);
				});
			}
		}
		public ICollection<ItemViewModel> Root
		{
			get { return m_Root; }
		}
		#region Find Field Recomposition

		/// <summary>
		/// A null result from Find means there is no query to apply, and every previous match and
		/// expansion is then undone.
		/// </summary>
		private void ExecuteFind(string value)
		{
			IDictionary<ItemViewModel, IList<WordPosition>> queryResult = m_StringFinder.Find(value, true);
			List<ItemViewModel> list;
			HashSet<ItemViewModel> previousExpanded;
			ItemViewModel selectedItem;
			var previousSelectedItemIsStillValid = false;
			if(queryResult != null)
			{
				list = new List<ItemViewModel>();
				previousExpanded = new HashSet<ItemViewModel>();

				foreach(var pair in queryResult)
				{
					// check that the selected item is still matched
					if(pair.Key == m_PreviousSelectedItem)
					{
						previousSelectedItemIsStillValid = true;
					}

					list.Add(pair.Key);
					if(m_PreviousMatched != null)
					{
						// Removing each still-matched node leaves in m_PreviousMatched only the
						// nodes that ReplacePrevious must unmatch; BinarySearch relies on the list
						// kept sorted by the previous run.
						var index = m_PreviousMatched.BinarySearch(pair.Key);
						if(index >= 0)
							m_PreviousMatched.RemoveAt(index);
					}
					// Only the first word position of each match is highlighted.
					pair.Key.SetMatch(pair.Value[0]);

					var item = pair.Key.Parent;
					while(item != null)
					{
						previousExpanded.Add(item);
						// Taking a still-needed ancestor out of the old set keeps ReplacePrevious
						// from collapsing it.
						if(m_PreviousExpanded != null)
							m_PreviousExpanded.Remove(item);
						item.IsExpanded = true;
						item = item.Parent;
					}
				}

				// Sorting by CompareTo keeps the order that navigation's BinarySearch needs; the
				// first match in that order becomes the default selection.
				list.Sort();
				selectedItem = list[0];
			}
			else
			{
				list = null;
				previousExpanded = null;
				selectedItem = null;
			}

			ReplacePrevious(list, previousExpanded, selectedItem, previousSelectedItemIsStillValid);
		}

		/// <summary>
		/// Collapses and unmatches what is left of the previous search. The selection changes only
		/// when the old selected node is no longer a match; then selectedItem is chosen, and a null
		/// value clears the selection. The new sets become the baseline for the next search.
		/// </summary>
		protected void ReplacePrevious(List<ItemViewModel> previousMatched, HashSet<ItemViewModel> previousExpanded, ItemViewModel selectedItem, bool previousSelectedItemIsStillValid)
		{
			if(m_PreviousExpanded != null)
			{
				foreach(var item in m_PreviousExpanded)
				{
					item.IsExpanded = false;
				}
			}
			if (m_PreviousMatched != null)
			{
				foreach (ItemViewModel item in m_PreviousMatched)
				{
					item.RemoveMatch();
				}
			}

			// the item keeps the selection if it didn't change
			if (selectedItem != m_PreviousSelectedItem && !previousSelectedItemIsStillValid)
			{
				SelectItem(selectedItem);

			}


			m_PreviousMatched = previousMatched;
			m_PreviousExpanded = previousExpanded;

			OnPropertyChanged("MatchCount");
			// Must run after m_PreviousExpanded is replaced, because it reads that field.
			SetVisibility();
		}
		#endregion

		/// <summary>
		/// While a search is active, only nodes that are expanded or matched stay visible.
		/// </summary>
		protected void SetVisibility()
		{
			foreach (ItemViewModel item in Root)
			{
				item.RecursiveVisit((item2) =>
				{
					if (m_PreviousExpanded == null)
						item2.IsVisible = true;
					else
						item2.IsVisible = item2.IsExpanded || item2.IsMatched;
				});
			}
		}

		#region Selection
		/// <summary>
		/// Keeps exactly one node flagged as selected and records it for match navigation.
		/// </summary>
		protected void SelectItem(ItemViewModel item)
		{
			{
				if(m_PreviousSelectedItem != null)
				{
					m_PreviousSelectedItem.IsSelected = false;
				}
				if(item != null)
				{
					item.IsSelected = true;
				}
				m_PreviousSelectedItem = item;

			}
		}
		#endregion

		#region Checked Item management
		/// <summary>
		/// When no-selection is allowed, checking in single mode first clears the other nodes. In
		/// multi mode the new state cascades to the whole subtree of e. When no-selection is not
		/// allowed, single mode behaves the same way, and any other change goes through the count
		/// limit below.
		/// </summary>
		private void CheckedStatusChanged(ItemViewModel e)
		{
			if(m_AllowNoSelection)
			{
				if(e.IsChecked && m_IsSingleChecked)
					ClearChecked();

				m_CheckedItems.Set(e, e.IsChecked);

				if(!m_IsSingleChecked)
					e.RecursiveVisit(delegate(ItemViewModel item)
					{
						item.IsChecked = e.IsChecked;
						m_CheckedItems.Set(item, e.IsChecked);
					});
			}
			else
			{
				if (e.IsChecked && m_IsSingleChecked)
				{
					ClearChecked();
					m_CheckedItems.Set(e, e.IsChecked);
				}
				else
				{
					// CollectChecked runs after e's new state is set, so e counts when it is being
					// checked. Example: with no preselected ids, checking a third node gives 3 >
					// 2, so the other nodes are cleared and e alone is recorded.
					List<TId> ids = new List<TId>();
					CollectChecked(ids);
					if(ids.Count() + m_IdsAlreadySelected.Count() <= 2)
					{
						m_CheckedItems.Set(e, e.IsChecked);
					}
					else
					{
						if (e.IsChecked)
						{
							ClearChecked();	
						}
						m_CheckedItems.Set(e, e.IsChecked);
					}
				}

				// The subtree of e follows its state in both modes that are not single-check.
				if(!m_IsSingleChecked)
					e.RecursiveVisit(delegate(ItemViewModel item)
					{
						item.IsChecked = e.IsChecked;
						m_CheckedItems.Set(item, e.IsChecked);
					});
			}
		}

		/// <summary>
		/// Checks the node only when it exists and is checkable, then expands its collapsed
		/// ancestors, stopping at the first one that is already expanded.
		/// </summary>
		protected void SetChecked(IDictionary<TId, ItemViewModel> map, TId checkedId)
		{
			ItemViewModel itemViewModel;
			if(map.TryGetValue(checkedId, out itemViewModel) && itemViewModel.IsCheckable)
			{
				itemViewModel.IsChecked = true;
				m_CheckedItems.Set(itemViewModel, true);

				itemViewModel = itemViewModel.Parent;
				while(itemViewModel != null && !itemViewModel.IsExpanded)
				{
					itemViewModel.IsExpanded = true;

					itemViewModel = itemViewModel.Parent;
				}
			}
		}
		
		/// <summary>
		/// Turns off checking for the node but still expands its ancestors, so the node is shown.
		/// </summary>
		protected void SetDisable(IDictionary<TId, ItemViewModel> map, TId DisableId)
		{
			ItemViewModel itemViewModel;
			if (map.TryGetValue(DisableId, out itemViewModel))
			{
				itemViewModel.IsCheckable = false;
				

				itemViewModel = itemViewModel.Parent;
				while (itemViewModel != null && !itemViewModel.IsExpanded)
				{
					itemViewModel.IsExpanded = true;

					itemViewModel = itemViewModel.Parent;
				}
			}
		}

		protected void SetDisable(IDictionary<TId, ItemViewModel> map, ICollection<TId>DisableIds)
		{
			if(DisableIds != null)
				foreach(var disableId in DisableIds)
					SetDisable(map, disableId);
		}

		protected void SetChecked(IDictionary<TId, ItemViewModel> map, ICollection<TId> checkedIds)
		{
			if(checkedIds != null)
				foreach(var checkedId in checkedIds)
					SetChecked(map, checkedId);
		}

		private void ClearChecked()
		{
			// Copies the checked nodes first, because Set changes the set while the loop runs.
			foreach(ItemViewModel item in new List<ItemViewModel>(m_CheckedItems.EnumerateExceptions()))
			{
				item.IsChecked = false;
				m_CheckedItems.Set(item, false);
			}
		}
		#endregion

		#region Match Navigation
		private bool CanGotoMatches()
		{
			return m_PreviousMatched != null;
		}

		/// <summary>
		/// Example: with three matches and the selection at index 2, index becomes 3 and wraps to
		/// 0. A selection that is not a match starts from its insertion point.
		/// </summary>
		private void GotoNextMatch()
		{
			int index = m_PreviousMatched.BinarySearch(m_PreviousSelectedItem);
			if(index < 0)
				index = ~index;
			index++;
			if(index >= m_PreviousMatched.Count)
				index = 0;
			SelectItem(m_PreviousMatched[index]);
		}

		private void GotoPreviousMatch()
		{
			// Example: with the selection at index 0, index becomes -1 and wraps to the last
			// match.
			int index = m_PreviousMatched.BinarySearch(m_PreviousSelectedItem);
			if(index < 0)
				index = ~index;
			index--;
			if(index < 0)
				index = m_PreviousMatched.Count - 1;
			SelectItem(m_PreviousMatched[index]);
		}
		#endregion

		public bool IsSingleChecked
		{
			get { return m_IsSingleChecked; }
		}

		public bool HasCheckedItem
		{
			get { return m_CheckedItems.GetCount(true) > 0; }
		}
	
		public TId CheckedItem
		{
			get
			{
				// Gives the Id of the first checked node, or default(TId) when no node is checked.
				var firstOrDefault = m_CheckedItems.EnumerateExceptions().FirstOrDefault();
				if(firstOrDefault == null)
					return default(TId);

				return firstOrDefault.Id;
			}
		}
		
		public int MatchCount
		{
			get
			{
				if(m_PreviousMatched != null)
					return m_PreviousMatched.Count;
				return 0;
			}
		}

		#region Commands

		#region Public Commands
		public ICommand GotoNextMatchCommand
		{
			get
			{
				if(m_GotoNextMatchCommand == null)
					m_GotoNextMatchCommand = new DelegateCommand(GotoNextMatch, CanGotoMatches);
				return m_GotoNextMatchCommand;
			}
		}

		public ICommand GotoPreviousMatchCommand
		{
			get
			{
				if(m_GotoPreviousMatchCommand == null)
					m_GotoPreviousMatchCommand = new DelegateCommand(GotoPreviousMatch, CanGotoMatches);
				return m_GotoPreviousMatchCommand;
			}
		}

		/// <summary>
		/// Only records the node for navigation; it does not set IsSelected.
		/// </summary>
		private void SelectedItemChanged(object arg)
		{
			m_PreviousSelectedItem = (ItemViewModel) arg;
		}

		/// <summary>
		/// Toggles a checkable node and applies the same rules as CheckedStatusChanged; a node that
		/// is not checkable is still recorded as the current one.
		/// </summary>
		private void MouseClickItem(object sender)
		{
			m_PreviousSelectedItem = (ItemViewModel)sender;
			if(m_PreviousSelectedItem.IsCheckable)
			{
				if(m_PreviousSelectedItem.IsChecked)
				{
					m_PreviousSelectedItem.IsChecked = false;
				}
				else
				{
					m_PreviousSelectedItem.IsChecked = true;
				}
				CheckedStatusChanged(m_PreviousSelectedItem);

			}
		}

		public ICommand SelectedItemChangedCommand
		{
			get
			{
				if(m_SelectedItemChangedCommand == null)
					m_SelectedItemChangedCommand = new DelegateCommand<object>(SelectedItemChanged);
				return m_SelectedItemChangedCommand;
			}
		}

		public ICommand CheckedStatusChangedCommand
		{
			get
			{
				if(m_CheckedStatusChangedCommand == null)
					m_CheckedStatusChangedCommand = new DelegateCommand<ItemViewModel>(CheckedStatusChanged);
				return m_CheckedStatusChangedCommand;
			}
		}

		/// <summary>
		/// OK of the picker dialog: closes it once an item is checked, or at once when no
		/// selection is allowed.
		/// </summary>
		public ICommand CloseDialogCommand
		{
			get
			{
				if(m_CloseDialogCommand == null)
					m_CloseDialogCommand = new DelegateCommand(() => this.EndDialog(true), CanValidate);
				return m_CloseDialogCommand;
			}
		}
		public ICommand ClearCheckedCommand
		{
			get
			{
				if(m_ClearCheckedCommand == null)
					m_ClearCheckedCommand = new DelegateCommand(ClearChecked, () => HasCheckedItem);
				return m_ClearCheckedCommand;
			}
		}

		public ICommand FollowLinkCommand
		{
			get
			{
				if(m_FollowLinkCommand == null)
					m_FollowLinkCommand = new DelegateCommand<ItemViewModel>(FollowLink);
				return m_FollowLinkCommand;
			}
		}

		public ICommand MouseClickItemCommand
		{
			get
			{
				if(m_MouseClickItemCommand == null)
					m_MouseClickItemCommand = new DelegateCommand<object>(MouseClickItem);
				return m_MouseClickItemCommand;
			}
		}
		#endregion

		#region Helper Command
		/// <summary>
		/// Reveals the node by making it and its ancestors visible, expands each ancestor, then
		/// selects the node.
		/// </summary>
		private void FollowLink(ItemViewModel item)
		{
			item.IsVisible = true;
			var parent = item.Parent;
			while(parent != null)
			{
				parent.IsVisible = true;
				parent.IsExpanded = true;
				parent = parent.Parent;
			}
			SelectItem(item);
		}
		/// <summary>
		/// OK is enabled when no-selection is allowed or at least one node is checked.
		/// </summary>
		private bool CanValidate()
		{
			return m_AllowNoSelection || HasCheckedItem;
		}

		#endregion
		#endregion

		#region SearchExpression Property

		public string SearchExpression
		{
			get { return m_SearchExpression; }
			set
			{
				if(m_SearchExpression != value)
				{
					m_SearchExpression = value;
					OnPropertyChanged("SearchExpression");

					// this is done to limit the rate of searches. The search string needs to be stable for some time before executing the search
					if (m_Timer != null)
					{
						m_Timer.Stop();
					}

					// Create the new DispatcherTimer, stop it after 250ms and start it again 
					// if new string is entered then the timer is cancelled and search isn't executed
					m_Timer = new DispatcherTimer(DispatcherPriority.ContextIdle){ Interval = TimeSpan.FromMilliseconds(250) };
					// The lambda captures this edit's text, so the tick searches for the value
					// typed then.
					m_Timer.Tick += (s, a) => DispatchExecuteFind(value);
					m_Timer.Start();
				}
			}
		}

		/// <summary>
		/// Stopping the timer makes each tick fire only once. Text of up to two characters, such as
		/// "ab", clears the search, while "abc" runs it.
		/// </summary>
		private void DispatchExecuteFind(string text)
		{
			m_Timer.Stop();
			if(!string.IsNullOrEmpty(text) && text.Length > 2)
			{
				ExecuteFind(text);
			}
			else
			{
				ReplacePrevious(null, null, null, false);
			}
		}
		#endregion
	}
}
