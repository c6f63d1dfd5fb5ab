using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace SynoVex.Welnolia.Refonte.Views
{
    /// <summary>
    /// TabControl that keeps the content of every opened tab alive (one ContentPresenter a tab in the template's
    /// PART_ItemsHolder panel, only the selected one visible) instead of rebuilding it at each switch.
    /// Without a PART_ItemsHolder in its template it behaves as a plain TabControl.
    /// </summary>
    [TemplatePart(Name = "PART_ItemsHolder", Type = typeof(Panel))]
    public class TabControlEx : TabControl
    {
        private Panel m_ItemsHolder;

        public TabControlEx()
        {
            ItemContainerGenerator.StatusChanged += (s, e) =>
            {
                if (ItemContainerGenerator.Status == GeneratorStatus.ContainersGenerated)
                    UpdateSelectedItem();
            };
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            m_ItemsHolder = GetTemplateChild("PART_ItemsHolder") as Panel;
            UpdateSelectedItem();
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            if (m_ItemsHolder == null)
                return;

            if (e.Action == NotifyCollectionChangedAction.Reset)
                m_ItemsHolder.Children.Clear();
            else if (e.OldItems != null)
                foreach (var item in e.OldItems)
                {
                    var cp = FindChildContentPresenter(item);
                    if (cp != null)
                        m_ItemsHolder.Children.Remove(cp);
                }
            UpdateSelectedItem();
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            UpdateSelectedItem();
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return m_ItemsHolder == null ? base.OnCreateAutomationPeer() : new TabControlExAutomationPeer(this, m_ItemsHolder);
        }

        /// <summary>Creates the presenter of the selected tab when it has none yet, and shows only that one.</summary>
        private void UpdateSelectedItem()
        {
            if (m_ItemsHolder == null)
                return;

            var item = SelectedItem;
            if (item != null && FindChildContentPresenter(item) == null)
            {
                var tabItem = item as TabItem ?? ItemContainerGenerator.ContainerFromItem(item) as TabItem;
                var cp = new ContentPresenter
                {
                    Content = item is TabItem ? ((TabItem)item).Content : item,
                    ContentTemplate = SelectedContentTemplate,
                    ContentTemplateSelector = SelectedContentTemplateSelector,
                    ContentStringFormat = SelectedContentStringFormat,
                    Visibility = Visibility.Collapsed,
                    Tag = tabItem
                };
                m_ItemsHolder.Children.Add(cp);
            }

            var selected = item == null ? null : FindChildContentPresenter(item);
            foreach (ContentPresenter child in m_ItemsHolder.Children)
                child.Visibility = child == selected ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>The presenter kept for a tab (the TabItem or its data item), or null.</summary>
        public ContentPresenter FindChildContentPresenter(object data)
        {
            if (data is TabItem)
                data = ((TabItem)data).Content;
            if (data == null || m_ItemsHolder == null)
                return null;
            return m_ItemsHolder.Children.OfType<ContentPresenter>().FirstOrDefault(cp => cp.Content == data);
        }
    }
}
