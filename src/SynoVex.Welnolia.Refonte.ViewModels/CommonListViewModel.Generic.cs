using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.GridColumns;
using System;
using System.Windows.Input;
using System.ComponentModel;
using SynoVex.Utility;

// ReSharper disable once CheckNamespace
namespace SynoVex.Welnolia.Refonte.ViewModels
{
	/// <summary>
	/// Line view models are created through a factory so each new line takes the list's current
	/// check state and details visibility.
	/// </summary>
	public abstract class CommonListViewModel<TListData> : CommonListViewModel
	    where TListData : EntiteReferenceLibelle
	{
        private static readonly LineViewModelComparer m_LineViewModelComparer = new LineViewModelComparer();

	    class LineViewModelComparer : IEqualityComparer<CommonLineViewModel>
        {
            public bool Equals(CommonLineViewModel x, CommonLineViewModel y)
            {
                // Two lines are the same for the checked set when their EntiteReference values
                // compare equal, so a new line for an already checked entity is found as checked.
                return x.EntiteReference == y.EntiteReference;
            }

            public int GetHashCode(CommonLineViewModel obj)
            {
                return obj.EntiteReference.GetHashCode();
            }
        }
        private readonly SparseBooleanSet<CommonLineViewModel> m_CheckedIds;
		private readonly bool? m_IsSingleChecked;
		private readonly Func<int, ICommand, TListData, CommonLineViewModel> m_CreateLineViewModel;

		protected CommonListViewModel(Func<int, ICommand, TListData, CommonLineViewModel> createLineViewModel, bool? isSingleSelect)
		{
			m_CreateLineViewModel = createLineViewModel;
			m_IsSingleChecked = isSingleSelect;

            // If we always have the same LineViewModel, we can use it as the hash value instead of the EntiteReference. 
            // Should be the default behaviour maybe ?
            m_CheckedIds = isSingleSelect != null ? new SparseBooleanSet<CommonLineViewModel>(int.MaxValue, m_LineViewModelComparer, false) : null;
		}

		protected CommonLineViewModel CreateLineViewModel(int index, ICommand command, TListData data)
		{
		    var lvm = m_CreateLineViewModel(index, command, data);
		    // The check state is set before the PropertyChanged handler is attached, so the
		    // initial value does not go back through SetChecked.
		    lvm.IsChecked = IsSingleChecked != null && m_CheckedIds.IsSet(lvm);
		    lvm.DetailsVisible = DetailsVisible;
		    lvm.PropertyChanged += LineViewModel_PropertyChanged;
		    return lvm;
		}

		/// <summary>
		/// Keep the given column names, in any order, but make them visible and put them at the beginning of the
		/// column definition list. The other columns will be at the end of the list and invisible.
		/// </summary>
		/// <param name="frozenColumnCount">Freezes the N first columns.</param>
		public void SetDefaultVisibleColumnDefinitions(int frozenColumnCount, params string[] columnNames)
		{
			SetDefaultVisibleColumnDefinitions(frozenColumnCount, (IEnumerable<string>)columnNames);
		}

		public void SetDefaultVisibleColumnDefinitions(int frozenColumnCount, IEnumerable<string> columnNames)
		{
			// Skips the leading fixed columns: the details column, plus the check column when
			// checking is enabled. Those columns are also added to the frozen count.
			int k = IsSingleChecked != null ? 2 : 1;

			ColumnDefinitions.FrozenColumnCount = frozenColumnCount + k;

			int nColumns = ColumnDefinitions.Count;

			foreach (var columnName in columnNames)
			{
				// The search starts at k, so a column already placed is never matched again. A
				// name that appears twice or is unknown is ignored.
				for (int i = k; i < nColumns; i++)
				{
					var columnDefinitionViewModel = ColumnDefinitions[i];

					if (columnDefinitionViewModel.Name == columnName)
					{
						columnDefinitionViewModel.IsVisible = true;

						// Only the first frozenColumnCount matched columns become non-hideable.
						// The post-decrement counts down once per match.
						if (frozenColumnCount-- > 0)
						{
							columnDefinitionViewModel.CanBeInvisible = false;
						}

						if (i != k)
						{
							ColumnDefinitions.Move(i, k);
						}

						++k;

						break;
					}
				}
			}

			// Every column left after the requested ones is shown only if it cannot be hidden.
			for (; k < nColumns; k++)
			{
				var columnDefinitionViewModel = ColumnDefinitions[k];

				columnDefinitionViewModel.IsVisible = !columnDefinitionViewModel.CanBeInvisible;
			}
		}

		public SparseBooleanSet<CommonLineViewModel> CheckedIds
		{
			get { return m_CheckedIds; }
		}

		protected void AddDetailsColumn()
		{
			ColumnDefinitions.Add(new ColumnDefinition { ResourceKey = "ResultColumn.DetailsButton", Name = "Détails", IsVisible = true, CanBeInvisible = false });
		}

		protected void AddCheckColumn()
		{
			if (IsSingleChecked != null)
			{
				ColumnDefinitions.Add(new ColumnDefinition { ResourceKey = IsSingleChecked.Value ? "ResultColumn.SingleChecked" : "ResultColumn.MultiChecked", Name = "Sélection", IsVisible = true, CanBeInvisible = false });
			}
		}

		protected void SetChecked(CommonLineViewModel lineViewModel)
		{
			// This runs only when the line's flag disagrees with the set, so writes the set makes
			// itself stop re-entering here.
			if (m_IsSingleChecked != null && m_CheckedIds.IsSet(lineViewModel) != lineViewModel.IsChecked)
			{
				if (m_IsSingleChecked.Value)
				{
					// On est en mono-sélection et on va sélectionner. Il faut déselectionner le déjà sélectionné !
					var toUncheckLineViewModels = m_CheckedIds.EnumerateExceptions().ToList();

					m_CheckedIds.Set(false);

					// Quoiqu'il arrive au-dessus, il faut toujours positionner à false sur les élements qui étaient checked
					// (En effet, comme on utilise un set, on ne re-positionne pas un élément avec un ID déjà pris.
					// Et cet élément est forcément identique à celui que l'on reçoit du reader).
					foreach (var toUncheckLineViewModel in toUncheckLineViewModels)
					{
						toUncheckLineViewModel.IsChecked = false;
					}
				}

				// On est mono ou multi séléction, de toutes manières on fait ça.
				m_CheckedIds.Set(lineViewModel, lineViewModel.IsChecked);

				OnPropertyChanged("HasChecked");

				// S'il s'agit d'un éventuel changement de sélection en mode mono, on force le re-calcul de CheckedListData.
				if (m_IsSingleChecked.Value)
				{
					OnPropertyChanged("CheckedListData");
				}
			}
		}

		private void LineViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var lineViewModel = (CommonLineViewModel)sender;

			if (e.PropertyName == "IsChecked")
			{
				SetChecked(lineViewModel);
			}
		}

		public bool? IsSingleChecked
		{
			get { return m_IsSingleChecked; }
		}

		public TListData CheckedListData
		{
			get
			{
				if (m_IsSingleChecked != null && m_IsSingleChecked.Value)
				{
					var lineViewModel = m_CheckedIds.EnumerateExceptions().FirstOrDefault();

					// Single-selection only. Returns the one checked line's data, or null when
					// nothing is checked.
					return lineViewModel != null ? (TListData)lineViewModel.EntiteReferenceLibelle : null;
				}

				return null;
			}
		}

		protected IEnumerable<TListData> InternalEnumerateChecked()
		{
			if (IsSingleChecked != null)
			{
				// Check this is not a dumb "Select All" SparseBooleanSet.
				if (m_CheckedIds.DefaultValue)
					throw new NotImplementedException();

				foreach (var lineViewModel in m_CheckedIds.EnumerateExceptions())
				{
					yield return (TListData)lineViewModel.EntiteReferenceLibelle;
				}
			}
		}

		/// <summary>
		/// Returns an iterator on the selected TListData data
		/// </summary>
		public virtual IEnumerable<TListData> EnumerateChecked()
		{
			return InternalEnumerateChecked();
		}

		/// <summary>
		/// Check or Uncheck all LineViewModels. 
		/// </summary>
		/// <param name="check">If <c>true</c>, check all. If <c>false</c>, Uncheck all.</param>
		public override void SetIsChecked(bool check)
		{
			if (check)
			{
				CheckAll();
			}
			else
			{
				UncheckAll();
			}
		}

		/// <summary>
		/// Uncheck all LineViewModels
		/// </summary>
		private void UncheckAll()
		{
			if (IsSingleChecked != null)
			{
				// Check if we are using SparseBooleanSet to set everything to true or false only
				if (m_CheckedIds.DefaultValue)
				{
					// If so we return the dumb container to false
					m_CheckedIds.Set(false);
					OnPropertyChanged("HasChecked");
				}
				else
				{
					// Else we reset all values one by one (can be REALLY slow).
					// ToList is required
					var uncheckedLineViewModels = m_CheckedIds.EnumerateExceptions().ToList();

					foreach (var lineViewModel in uncheckedLineViewModels)
					{
						lineViewModel.IsChecked = false;
					}
				}
			}
		}

		/// <summary>
		/// Check all LineViewModels
		/// </summary>
		/// <exception cref="System.ArgumentException">You can't check everything in single selection mode</exception>
		private void CheckAll()
		{
			if (IsSingleChecked != null)
			{
				// Check if we are using single selection mode
				if (IsSingleChecked.Value)
				{
					// To use Select All you need to have SparseBooleanSet initialized in multiselection mode
					throw new ArgumentException("You can't check everything in single selection mode");
				}

				// Check if SparseBooleanSet is already in "everything checked" mode.
				if (m_CheckedIds.DefaultValue)
				{
					// If so, check the remaining unchecked exceptions one by one
					var checkedLineViewModels = new List<CommonLineViewModel>();

					foreach (var checkedLineViewModel in m_CheckedIds.EnumerateExceptions())
					{
						checkedLineViewModels.Add(checkedLineViewModel);
					}

					foreach (var checkedLineViewModel in checkedLineViewModels)
					{
						checkedLineViewModel.IsChecked = true;
					}
				}
				else
				{
					// Else we set everything to true and notify the "HasChecked" property
					m_CheckedIds.Set(true);
					OnPropertyChanged("HasChecked");
				}
			}
		}

		public bool HasChecked
		{
			// Counts members that are true, so this covers both explicit checks and the
			// all-checked default.
			get { return IsSingleChecked != null && m_CheckedIds.GetCount(true) > 0; }
		}

		protected void ClearCheckInformation()
		{
			if (IsSingleChecked != null)
			{
				// On ne fait pas de EnumerateException & boucle, tout d'un coup = plus rapide.
				m_CheckedIds.Set(false);
			}
		}

		private bool m_TriggerSelectedIndexHack;

		public bool TriggerSelectedIndexHack
		{
			get
			{
				return m_TriggerSelectedIndexHack;
			}
			set
			{
				if (value != m_TriggerSelectedIndexHack)
				{
					m_TriggerSelectedIndexHack = value;
					OnPropertyChanged("TriggerSelectedIndexHack");
				}
			}
		}
	}
}
