/*
 * Tree node that delays adding its children until it is first expanded. The constructor keeps the
 * children aside and, when they are not null, puts the Dummy placeholder in Children.
 * OnFirstExpansion replaces the placeholder with the real children.
 */
using System.Collections.Generic;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Tree;

namespace SynoVex.Welnolia.Refonte.ViewModels.TitreForme
{
    public class LazyExpansionTreeViewItemViewModel : TreeViewItemViewModel
    {
        private string m_Caption;

        private IEnumerable<TreeViewItemViewModel> m_Children; 

        public LazyExpansionTreeViewItemViewModel(string caption, IEnumerable<TreeViewItemViewModel> children)
        {
            this.m_Caption = caption;

            this.m_Children = children;
            // With null children no placeholder is added, so the node starts with an empty
            // Children collection.
            if (children != null)
            {
                this.Children.Add(Dummy);
            }
        }

        public string Caption
        {
            get
            {
                return this.m_Caption;
            }
            set
            {
                if (value != this.m_Caption)
                {
                    this.m_Caption = value;
                    this.OnPropertyChanged("Caption");
                }
            }
        }

        public override string ToString()
        {
            return this.Caption;
        }

        protected override void OnFirstExpansion()
        {
            // Clearing first removes the Dummy placeholder before the real children are added.
            this.Children.Clear();

            if (m_Children != null)
            {
                // The sequence is only enumerated here, so a deferred query passed to the
                // constructor runs at first expansion, not at construction.
                foreach (var child in m_Children)
                {
                    Children.Add(child);
                }
            }
        }
    }
}
