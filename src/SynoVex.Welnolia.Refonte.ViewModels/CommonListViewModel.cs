/*
 * Abstract base for list view models: holds list-wide UI state (details visibility, header check
 * state, total count, selected index, sort permission, Enter-key and scroll flags), the column
 * definitions, and lazily created commands for opening a link, exporting, printing and grouped
 * modification. Each setter raises a change notification only when the value really changes.
 * DetailsVisible and IsChecked pass a new value on to abstract hooks; the generic subclass
 * implements SetIsChecked by checking or unchecking every line. Export, print and grouped
 * modification are disabled no-ops until a derived class overrides both the Can method and the
 * action.
 */
using System.ComponentModel;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Utility;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.GridColumns;
using System.Linq;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	/// <summary>
	/// All list view models will derive from either this, or its generic counterpart.
	/// The intent of this class is to define a few things that generic classes can't.
	/// </summary>
	public abstract class CommonListViewModel : ViewModelBase
	{
		/// <summary>
		/// These args objects are static and shared, so raising these two notifications allocates
		/// nothing per call.
		/// </summary>
		private static readonly PropertyChangedEventArgs m_DetailsVisibleChanged = new PropertyChangedEventArgs("DetailsVisible");
		private static readonly PropertyChangedEventArgs m_IsCheckedChanged = new PropertyChangedEventArgs("IsChecked");

		private bool m_DetailsVisible;
		private bool m_IsChecked;

		public bool DetailsVisible
		{
			get { return m_DetailsVisible; }
			set
			{
				if (value != m_DetailsVisible)
				{
					m_DetailsVisible = value;
					OnPropertyChanged(m_DetailsVisibleChanged);

					// The hook runs only on a real change, after listeners have already been
					// notified of the new value.
					SetDetailsVisible(value);
				}
			}
		}
		/// <summary>
		/// The "real" implementation will be in derived classes, according to the need of that particular class
		/// </summary>
		protected abstract void SetDetailsVisible(bool value);

		public bool IsChecked
		{
			get { return m_IsChecked; }
			set
			{
				if (value != m_IsChecked)
				{
					m_IsChecked = value;
					OnPropertyChanged(m_IsCheckedChanged);

					// In the generic subclass, true in single-selection mode throws
					// ArgumentException; by then m_IsChecked is already true and the notification
					// has already been raised.
					SetIsChecked(value);
				}
			}
		}
		/// <summary>
		/// Same notes as above
		/// </summary>
		public abstract void SetIsChecked(bool value);

		public delegate void OpenLinkDelegate(EntiteReferenceLibelle erl);
		public event OpenLinkDelegate OpenLink;

		private bool? m_CanUserSortColumns;

		public CommonListViewModel()
		{
            // The field is readonly and set only here, so ColumnDefinitions returns the same
            // instance for the object's whole life and bindings to it stay valid.
            m_ColumnDefinitions = new ColumnDefinitionsViewModel();
        }

		public int TotalCount
		{
			get
			{
				return m_TotalCount;
			}
			set
			{
				if (value != m_TotalCount)
				{
					m_TotalCount = value;
					// TotalCountString and HasItems are computed from TotalCount, so they are
					// notified here too; a new property derived from the count needs its own line
					// here.
					OnPropertyChanged("TotalCount");
					OnPropertyChanged("TotalCountString");
					OnPropertyChanged("HasItems");
				}
			}
		}
		private int m_TotalCount;

		public int SelectedIndex
		{
			get
			{
				return m_SelectedIndex;
			}
			set
			{
				if (value != m_SelectedIndex)
				{
					m_SelectedIndex = value;
					OnPropertyChanged("SelectedIndex");
				}
			}
		}
		private int m_SelectedIndex;

		public bool HasItems
		{
			get
			{
				return TotalCount > 0;
			}
		}

		public virtual string TotalCountString
		{
			get
			{
				var sFrench = "Liste de résultats";
				var trouves = TotalCount;
				if (trouves == 0)
					return sFrench;

				// Traced: 0 gives "Liste de résultats", 1 gives "Liste de résultats (1 trouvé)", 5
				// gives "Liste de résultats (5 trouvés)".
				return string.Format("{0} ({1})", sFrench, trouves == 1 ? "1 trouvé" : string.Format("{0} trouvés", trouves));
			}
		}

		public ICommand OpenLinkCommand
		{
			get
			{
				if (m_OpenLinkCommand == null)
				{
					// Created on first access; CanExecute tests OpenLink at the time it is
					// evaluated, and the execute action tests it again before raising the event.
					m_OpenLinkCommand = new DelegateCommand<EntiteReferenceLibelle>(erl =>
					{
						if (OpenLink != null)
						{
							OpenLink(erl);
						}
					}, er => OpenLink != null);
				}

				return m_OpenLinkCommand;
			}
		}

		private ICommand m_OpenLinkCommand;

		protected readonly ColumnDefinitionsViewModel m_ColumnDefinitions;
		public ColumnDefinitionsViewModel ColumnDefinitions
		{
			get
			{
				return m_ColumnDefinitions;
			}
		}

		public ICommand ExportCommand
		{
			get
			{
				if (m_ExportCommand == null)
				{
					m_ExportCommand = new DelegateCommand(Export, CanExport);
				}

				return m_ExportCommand;
			}
		}

		ICommand m_ExportCommand;

		/// <summary>
		/// Returning false keeps ExportCommand disabled; overriding Export alone has no effect on
		/// the UI.
		/// </summary>
		protected virtual bool CanExport()
		{
			return false;
		}

		protected virtual void Export()
		{
		}

		public ICommand PrintCommand
		{
			get
			{
				if (m_PrintCommand == null)
				{
					m_PrintCommand = new DelegateCommand(Print, CanPrint);
				}

				return m_PrintCommand;
			}
		}
		private ICommand m_PrintCommand;

		public ICommand ModificationGroupeeCommand
		{
			get
			{
				if (m_ModificationGroupeeCommand == null)
				{
					m_ModificationGroupeeCommand = new DelegateCommand(ModificationGroupee, CanModificationGroupee);
				}

				return m_ModificationGroupeeCommand;
			}
		}
		private ICommand m_ModificationGroupeeCommand;

		private string m_ModificationGroupeeToolTip = "Modification groupée";

		public string ModificationGroupeeToolTip
		{
			get
			{
				return m_ModificationGroupeeToolTip;
			}
			set
			{
				if (value != m_ModificationGroupeeToolTip)
				{
					m_ModificationGroupeeToolTip = value;
					OnPropertyChanged("ModificationGroupeeToolTip");
				}
			}
		}

		protected virtual bool CanModificationGroupee()
		{
			return false;
		}

		protected virtual void ModificationGroupee()
		{
		}

		/// <summary>
		/// Nullable, so null is a third state; switching between null and either bool counts as a
		/// change and raises the notification.
		/// </summary>
		public bool? CanUserSortColumns
		{
			get
			{
				return m_CanUserSortColumns;
			}
			set
			{
				if (value != m_CanUserSortColumns)
				{
					m_CanUserSortColumns = value;
					OnPropertyChanged("CanUserSortColumns");
				}
			}
		}

		protected virtual bool CanPrint()
		{
			return false;
		}

		protected virtual void Print()
		{
		}

		private bool m_SuppressDefaultEnterKeyBehaviour;

		public bool SuppressDefaultEnterKeyBehaviour
		{
			get { return m_SuppressDefaultEnterKeyBehaviour; }
			set
			{
				if (value != m_SuppressDefaultEnterKeyBehaviour)
				{
					m_SuppressDefaultEnterKeyBehaviour = value;
					OnPropertyChanged("SuppressDefaultEnterKeyBehaviour");
				}
			}
		}

        private bool m_IsSelectionScrolledIntoView;

        public bool IsSelectionScrolledIntoView
        {
            get { return m_IsSelectionScrolledIntoView; }
            set
            {
                if (value != m_IsSelectionScrolledIntoView)
                {
                    m_IsSelectionScrolledIntoView = value;
                    this.OnPropertyChanged("IsSelectionScrolledIntoView");
                }
            }
        }
	}
}
