/*
 * Backs a combo box whose popup shows a check-box tree under Root and whose closed text summarises
 * the checked items. The summary is rebuilt when Root is replaced and each time the popup closes,
 * right after a derived class refreshes its checked-id collection through
 * UpdateCheckedIdCollection.
 */
using System.Text;

namespace SynoVex.Utility.ViewModels.Tree
{
    public abstract class TreeComboBoxViewModel : ViewModelBase
    {
        public TreeComboBoxViewModel()
        {
            MaxContentLibelles = 3;
            EmptyContent = "-";
        }

        private CheckBoxTreeViewItemViewModel m_Root;
        public CheckBoxTreeViewItemViewModel Root
        {
            get
            {
                return m_Root;
            }
            set
            {
                if (value != m_Root)
                {
                    m_Root = value;
                    OnPropertyChanged("Root");
                    UpdateContent();
                }
            }
        }

        private string m_Content;
        public string Content
        {
            get
            {
                return m_Content;
            }
            set
            {
                if (value != m_Content)
                {
                    m_Content = value;
                    OnPropertyChanged("Content");
                }
            }
        }
        /// <summary>
        /// Lists the top-most checked nodes, since a checked node's descendants are not enumerated,
        /// joined by ", " and capped at MaxContentLibelles. Example: A, B, C, D checked with the
        /// default 3 gives "A, B, C..."; exactly three gives no dots, and none gives EmptyContent.
        /// Root must be set.
        /// </summary>
        protected virtual void UpdateContent()
        {
            var strBuilder = new StringBuilder();
            var ctr = 0;
            var truncated = false;
            foreach (var item in Root.EnumerateChecked(all: false))
            {
                // The cap is tested before appending, so with MaxContentLibelles 0 the first
                // checked item breaks the loop and Content becomes EmptyContent.
                if (ctr == MaxContentLibelles)
                {
                    truncated = true;
                    break;
                }
                strBuilder.Append(item.ContentAsString).Append(", ");
                ctr++;
            }
            if (ctr == 0)
                Content = EmptyContent;
            else
                Content = strBuilder.ToString(0, strBuilder.Length - 2) + (truncated ? "..." : "");
            OnPropertyChanged("AreAnyChecked");
        }

        private string m_EmptyContent;
        public string EmptyContent
        {
            get
            {
                return m_EmptyContent;
            }
            set
            {
                if (value != m_EmptyContent)
                {
                    m_EmptyContent = value;
                    OnPropertyChanged("EmptyContent");
                }
            }
        }
        private int m_MaxContentLibelles;
        public int MaxContentLibelles
        {
            get
            {
                return m_MaxContentLibelles;
            }
            set
            {
                if (value != m_MaxContentLibelles)
                {
                    m_MaxContentLibelles = value;
                    OnPropertyChanged("MaxContentLibelles");
                }
            }
        }

        private bool m_PopupIsOpen;
        public bool PopupIsOpen
        {
            get
            {
                return m_PopupIsOpen;
            }
            set
            {
                if (value != m_PopupIsOpen)
                {
                    m_PopupIsOpen = value;
                    OnPropertyChanged("PopupIsOpen");
                    // Only the change to closed triggers the refresh; opening does not.
                    if (!value)
                        OnPopupClosed();
                }
            }
        }
        protected virtual void OnPopupClosed()
        {
            UpdateCheckedIdCollection();
            UpdateContent();
        }

        protected abstract void UpdateCheckedIdCollection();
    }
}
