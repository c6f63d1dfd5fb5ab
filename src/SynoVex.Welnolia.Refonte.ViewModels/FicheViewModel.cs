/*
 * Base for fiche screens built from selectable parts: FicheParts holds the parts, SelectedIndex
 * picks one (-1 for none), and SelectedPart is derived from that index on each read. MainContent
 * keeps a FicheChanged subscription on whatever content it currently holds and routes those events
 * to the abstract handler each subclass supplies. Selection helpers find a part by reference, by
 * its activation command, or by the first IsEnabledDefault flag. CanClose adds the CanBeClosed
 * flag to the base closing rule.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels
{
	public abstract class FicheViewModel : AccessPanelViewModel
	{
		// ------------------------------------------- Nested type FichePartViewModel

		public class FichePartViewModel : ViewModelBase
		{
			private object m_Apercu;
			private bool m_IsEnabled;
			private string m_ToolTip;
			private readonly ICommand m_ActivateCommand;
			private object m_ActivateCommandParameter;

			public FichePartViewModel(ICommand activateCommand)
			{
				m_ActivateCommand = activateCommand;
				// Parts start enabled by default, so SelectDefaultFichePart picks the first part
				// whose flag has not been cleared.
				m_IsEnabled = true;
			}

			public ICommand ActivateCommand
			{
				get { return m_ActivateCommand; }
			}

			public object ActivateCommandParameter
			{
				get { return m_ActivateCommandParameter; }
				set
				{
					// Object-typed values compare by reference here, so assigning an equal but
					// distinct boxed value still raises the notification.
					if (value != m_ActivateCommandParameter)
					{
						m_ActivateCommandParameter = value;
						OnPropertyChanged("ActivateCommandParameter");
					}
				}
			}

			public object Apercu
			{
				get { return m_Apercu; }
				set
				{
					if (value != m_Apercu)
					{
						m_Apercu = value;
						OnPropertyChanged("Apercu");
					}
				}
			}

			public bool IsEnabledDefault
			{
				get { return m_IsEnabled; }
				set
				{
					if (value != m_IsEnabled)
					{
						m_IsEnabled = value;
						OnPropertyChanged("IsEnabledDefault");
					}
				}
			}

			public string ToolTip
			{
				get { return m_ToolTip; }
				set
				{
					if (value != m_ToolTip)
					{
						m_ToolTip = value;
						OnPropertyChanged("ToolTip");
					}
				}
			}

            [Obsolete]
			public void Reload()
			{
				// Raises change notifications for Apercu and MainContent without altering any
				// value, so bound views read them again.
				OnPropertyChanged("Apercu");
				OnPropertyChanged("MainContent");
			}
		}

        /// <summary>
        /// Holds the header, content and expanded state of a collapsible preview; each setter
        /// notifies only on a change.
        /// </summary>
        public class HeaderedApercuViewModel : ViewModelBase
        {
            private object m_Header;
            private object m_Content;
            private bool m_IsExpanded;

            public object Header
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

            public object Content
            {
                get { return m_Content; }
                set
                {
                    if (value != m_Content)
                    {
                        m_Content = value;
                        OnPropertyChanged("Content");
                    }
                }
            }

            public bool IsExpanded
            {
                get { return m_IsExpanded; }
                set
                {
                    if (value != m_IsExpanded)
                    {
                        m_IsExpanded = value;
                        OnPropertyChanged("IsExpanded");
                    }
                }
            }
        }


		// ------------------------------------------- Members & Accessors

		private readonly ObservableCollection<FichePartViewModel> m_FicheParts;
		private int m_SelectedIndex;
		private object m_Header;
		private object m_MainContent;
		private bool m_CanBeClosed;
	    private bool m_ShowProgressBar;

		public FicheViewModel()
		{
			m_FicheParts = new ObservableCollection<FichePartViewModel>();
			m_CanBeClosed = true;
			// -1 means no part is selected; SelectedPart maps it to null.
			m_SelectedIndex = -1;
		}

		public ObservableCollection<FichePartViewModel> FicheParts
		{
			get { return m_FicheParts; }
		}

		public FichePartViewModel SelectedPart
		{
			// Also returns null when the index points past the end, for example index 3 with only
			// two parts.
			get { return (SelectedIndex == -1 || SelectedIndex >= FicheParts.Count ? null : FicheParts[SelectedIndex]); }
		}

		public int SelectedIndex
		{
			get { return m_SelectedIndex; }
			set
			{
				if (value != m_SelectedIndex)
				{
					m_SelectedIndex = value;
					OnPropertyChanged("SelectedIndex");
					// SelectedPart is computed from the index, so it is announced together with
					// it.
					OnPropertyChanged("SelectedPart");
				}
			}
		}

		public object Header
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

		public object MainContent
		{
			get { return m_MainContent; }
			set
			{
				if (value != m_MainContent)
				{
					// Unsubscribes from the old content before replacing it and subscribes to the
					// new one, so only the current content reaches MainContent_FicheChanged;
					// content that does not implement INotifyFicheChanged is simply stored.
					var iInc = m_MainContent as INotifyFicheChanged;
					if (iInc != null)
						iInc.FicheChanged -= MainContent_FicheChanged;
					m_MainContent = value;
					iInc = m_MainContent as INotifyFicheChanged;
					if (iInc != null)
						iInc.FicheChanged += MainContent_FicheChanged;
					OnPropertyChanged("MainContent");
				}
			}
		}

		protected abstract void MainContent_FicheChanged(object sender, EventArgs extraInfo);

		[Obsolete]
		public void SetSelectedPart(FichePartViewModel part)
		{
			// A null part clears the selection; otherwise the part is matched by reference, and an
			// ArgumentException is thrown when it is not in FicheParts.
			if (part == null)
				SelectedIndex = -1;
			else
			{
				for (int i = 0; i < FicheParts.Count; i++)
				{
					if (FicheParts[i] == part)
					{
						SelectedIndex = i;
						return;
					}
				}
				throw new ArgumentException("The part is not a member of the current FicheParts collection");
			}
		}

		// Sélectionne le premier enabled, ou le premier s'il n'y en a pas
		public void SelectDefaultFichePart()
		{
			for (int i = 0; i < FicheParts.Count; i++)
			{
				if (FicheParts[i].IsEnabledDefault)
				{
					SelectedIndex = i;
					return;
				}
			}

			// Reached when no part has IsEnabledDefault: with three disabled parts the index
			// becomes 0, and with an empty list it becomes -1.
			SelectedIndex = (FicheParts.Count == 0 ? -1 : 0);
		}

		public virtual void SetParameter(object parameter)
		{
		}

		// ------------------------------------------- CanBeClosed

        public override bool CanClose(bool askConfirm)
        {
            // The left operand is always evaluated, so base.CanClose runs with askConfirm even
            // when CanBeClosed is false.
            return base.CanClose(askConfirm) && CanBeClosed;
        }
        
        public bool CanBeClosed
		{
			get { return m_CanBeClosed; }
			set
			{
				if (value != m_CanBeClosed)
				{
					m_CanBeClosed = value;
					OnPropertyChanged("CanBeClosed");
				}
			}
		}

		protected void SetSelectedIndexTo(ICommand command)
		{
			for (int i = 0; i < FicheParts.Count; i++)
			{
				if (FicheParts[i].ActivateCommand == command)
				{
					SelectedIndex = i;
					return;
				}
			}
			// With no matching command the first part is selected; on an empty list this leaves
			// index 0, which SelectedPart reports as null.
			SelectedIndex = 0;
		}

		protected bool IsSelectedIndex(ICommand command)
		{
			// Out-of-range indexes, including -1, mean no part is selected, so no command matches.
			if (SelectedIndex < 0 || SelectedIndex >= FicheParts.Count)
				return false;
			else
				return FicheParts[SelectedIndex].ActivateCommand == command;
		}
        
        public bool ShowProgressBar
        {
            get { return m_ShowProgressBar; }
            set
            {
                if (value != m_ShowProgressBar)
                {
                    m_ShowProgressBar = value;
                    OnPropertyChanged("ShowProgressBar");
                }
            }
        }
	}
}
