using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;

namespace SynoVex.Welnolia.Refonte.UserInterface.Oeuvre
{
    /// <summary>
    /// Control whose template must provide a TabControl named PART_TabControl; it shows one tab per
    /// relationship tree of the bound work.
    /// </summary>
    [TemplatePart(Name = PART_TabControl, Type = typeof(TabControl))]
    public class ConstellationViewer : Control
    {
        internal const string PART_TabControl = "PART_TabControl";

        /// <summary>
        /// Kept even without a template, so tabs built before OnApplyTemplate are shown once the
        /// TabControl is found.
        /// </summary>
        private readonly ObservableCollection<TabItem> m_TabItems = new ObservableCollection<TabItem>();
        private static readonly DependencyProperty OeuvreConstellationProperty = DependencyProperty.Register("OeuvreConstellation", typeof(OeuvreConstellation), typeof(ConstellationViewer), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OeuvreConstellationChangedCallback));

        public OeuvreConstellation OeuvreConstellation
        {
            get { return (OeuvreConstellation)GetValue(OeuvreConstellationProperty); }
            set { SetValue(OeuvreConstellationProperty, value); }
        }

        private TabControl m_TabControl;

        static ConstellationViewer()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ConstellationViewer), new FrameworkPropertyMetadata(typeof(ConstellationViewer)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // GetTemplateChild returns null when the template has no such part, and then the tabs
            // are built but not shown.
            m_TabControl = (TabControl)GetTemplateChild(PART_TabControl);
            if (m_TabControl != null)
            {
                m_TabControl.ItemsSource = m_TabItems;
            }
        }

        /// <summary>
        /// Rebuilds every tab from scratch whenever the bound constellation changes; a null value
        /// leaves no tabs.
        /// </summary>
        private void OeuvreConstellationChanged()
        {
            m_TabItems.Clear();

            var selected = OeuvreConstellation;
            if (selected == null)
                return;

            //-- we build the tree view of the Maitre/Enfant relationship
            var maitreOrEnfantExists = BuildMaitreEnfantTree(selected, m_TabItems);

            //-- we build the tree view of the OPP/OS relationship
            BuildOppOsTrees(selected, m_TabItems);

            //-- we build the tree view of the OCT/OCC relationship
            BuildOctOccTrees(selected, m_TabItems);

            //IMPORTANT for FT 11939:Welnolia NT revue dans Etat de l'art
            //we select and focus the first/second tab item (assuming there will always be at least one tab item...)

            //no maitre/enfant bound constellation means that this card is an orphan one...
            //in that case, if there is a OPP/OS or OCT/OCC constellation bound, we select and focus the first OPP/OS or OCT/OCC tab item
            if ( ! maitreOrEnfantExists && m_TabItems.Count >= 2)
            {
                //we select and focus the second tab item (assuming it will always exist since it is the OPP/OS or the OCT/OCC tab item...)
                m_TabItems[1].Focus();
            }
            else
            {
                //we select and focus the first tab item (the Maitre/Enfant one)
                m_TabItems[0].Focus();
            }
        }

        /// <summary>
        /// Always adds at least one "Contexte" tab, even when there is no master/child relation, so
        /// the first tab exists for the focus code; returns false in that case.
        /// </summary>
        private static bool BuildMaitreEnfantTree(OeuvreConstellation selected, ICollection<TabItem> tabItems)
        {
            //no maitre or enfant constellation
            if (selected.OeuvreMaitre == null && selected.OeuvresEnfant.Count == 0)
            {
                var content = new TextBlock {Text = "Cette œuvre ne fait pas partie d'une constellation", TextWrapping = TextWrapping.Wrap};
                //what tab item build and add
                var tabItem = new TabItem { Header = "Contexte", ToolTip = selected, Content = content };
                tabItems.Add(tabItem);

                return false;
            }

            //to expand
            var toExpand = new HashSet<OeuvreConstellation> { selected };

            //we build the tree view of the Maitre/Enfant relationship
            BuildTrees(selected, selected, toExpand,
                       oc => oc.OeuvreMaitre != null ? new List<OeuvreConstellation> { oc.OeuvreMaitre } : new List<OeuvreConstellation>(),
                       oc => oc.OeuvresEnfant,
                       oc => "Contexte",
                       tabItems);

            return true;
        }

        /// <summary>
        /// Adds nothing when the work has no OCT or OCC link; there can be several tabs, one per
        /// root found above the selected work.
        /// </summary>
        private static void BuildOctOccTrees(OeuvreConstellation selected, ICollection<TabItem> tabItems)
        {
            //no OCT or OCC constellation
            if (selected.OeuvresComprenant.Count == 0 && selected.OeuvresComprises.Count == 0)
                return;

            //to expand
            var toExpand = new HashSet<OeuvreConstellation> { selected };

            //we build the tree view of the OCT/OCC relationship
            BuildTrees(selected, selected, toExpand,
                       oc => oc.OeuvresComprenant.Select(ocr => ocr.OeuvreConstellation),
                       oc => oc.OeuvresComprises.Select(ocr => ocr.OeuvreConstellation),
                       oc => "OCT",
                       tabItems);
        }

        private static void BuildOppOsTrees(OeuvreConstellation selected, ICollection<TabItem> tabItems)
        {
            //no OPP or OS constellation
            if (selected.OeuvresRegroupant.Count == 0 && selected.OeuvresRegroupees.Count == 0)
                return;

            //to expand
            var toExpand = new HashSet<OeuvreConstellation> { selected };

            //we build the tree view of the OPP/OS relationship
            BuildTrees(selected, selected, toExpand,
                       oc => oc.OeuvresRegroupant.Select(ocr => ocr.OeuvreConstellation),
                       oc => oc.OeuvresRegroupees.Select(ocr => ocr.OeuvreConstellation),
                       oc => "OPP",
                       tabItems);
        }

        /// <summary>
        /// Walks up through parentsSelector to every root, then builds one tab per root downward
        /// with childrenSelector. A work reachable through two parents produces a tab for each root
        /// reached. toExpand holds the current ancestor path, so only the nodes on the path from
        /// the root to the selected work are expanded. A cycle in the parent links would recurse
        /// without end.
        /// </summary>
        private static void BuildTrees(OeuvreConstellation current, OeuvreConstellation selected, ICollection<OeuvreConstellation> toExpand,
                                       Func<OeuvreConstellation, IEnumerable<OeuvreConstellation>> parentsSelector,
                                       Func<OeuvreConstellation, IEnumerable<OeuvreConstellation>> childrenSelector,
                                       Func<OeuvreConstellation, string> tabItemHeaderSelector,
                                       ICollection<TabItem> tabItems)
        {
            //first, test if there are parents
            var found = false;
            var parents = parentsSelector(current);

            // Added before recursing and removed after, so toExpand always matches the current
            // path.
            toExpand.Add(current);

            //for all the parents...
            foreach (var parent in parents)
            {
                found = true;
                BuildTrees(parent, selected, toExpand, parentsSelector, childrenSelector, tabItemHeaderSelector, tabItems);
            }
            toExpand.Remove(current);

            //if no parents found, that means we discovered the "base" node,
            //and we can now build the tree from this node
            if (!found)
            {
                // The root is always expanded.
                var item = NewTreeViewItem(current, current == selected, true);
                AddChildren(item, current, selected, toExpand, childrenSelector);

                var content = new TreeView { ItemsSource = new List<TreeViewItem> { item } };
                var tabItem = new TabItem {Header = tabItemHeaderSelector(current), ToolTip = current, Content = content};
                tabItems.Add(tabItem);
            }
        }

        private static void AddChildren(TreeViewItem item, OeuvreConstellation oc, OeuvreConstellation selected, ICollection<OeuvreConstellation> toExpand, Func<OeuvreConstellation, IEnumerable<OeuvreConstellation>> childrenSelector)
        {
            foreach (var child in childrenSelector(oc))
            {
                // Nodes on the path above the selected work are expanded; all other nodes stay
                // collapsed.
                var childItem = NewTreeViewItem(child, (child == selected), toExpand.Contains(child));
                AddChildren(childItem, child, selected, toExpand, childrenSelector);

                item.Items.Add(childItem);
            }
        }

        private static TreeViewItem NewTreeViewItem(OeuvreConstellation oc, bool isSelected, bool isExpanded)
        {
            // Header is the data object itself, so how it is displayed depends on its templates or
            // ToString.
            var result = new TreeViewItem { IsSelected = isSelected, IsExpanded = isExpanded, Header = oc };
            if (isSelected)
            {
                result.Background = Brushes.LightGray;
                result.BorderBrush = Brushes.Blue;
                result.BorderThickness = new Thickness(1d);
            }

            return result;
        }

        /// <summary>
        /// The static metadata callback forwards to the instance that changed.
        /// </summary>
        private static void OeuvreConstellationChangedCallback(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((ConstellationViewer)o).OeuvreConstellationChanged();
        }
    }
}
