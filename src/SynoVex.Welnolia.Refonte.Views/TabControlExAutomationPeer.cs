using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Automation;
using System.Windows.Automation.Peers;

namespace SynoVex.Welnolia.Refonte.Views
{
    /// <summary>
    /// Class needed to expose the TabControlEx to UI automation 
    /// Provides automation the implementation specific to a TabControlEx
    /// </summary>
    public class TabControlExAutomationPeer : TabControlAutomationPeer
    {
        private readonly Panel m_ItemsHolder;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="owner">TabControl which will provide the also TabControlAutomationPeer</param>
        public TabControlExAutomationPeer(TabControlEx owner, Panel itemsHolder) : base(owner)
        {
            m_ItemsHolder = itemsHolder;
        }

        protected override string GetClassNameCore()
        {
            return "TabControlEx";
        }

        /// <summary>
        /// Creates a TabItemAutomationPeer
        /// </summary>
        /// <param name="item">An item in the ItemCollection.</param>
        /// <returns>A TabItemAutomationPeer for the specific item.</returns>
        protected override ItemAutomationPeer CreateItemAutomationPeer(object item)
        {
            // Only items that are already realized as TabItem containers can get a peer, so an
            // unrealized or non-TabItem item throws.
            TabItem realizedItem = ((TabControlEx)this.Owner).ItemContainerGenerator.ContainerFromItem(item) as TabItem;
            if (null == realizedItem)
            {
                throw new NotSupportedException("Not a TabItem");
            }

            // The peer receives this automation peer so it can look up the tab's content through
            // GetContentForTabItem.
            return new TabItemExAutomationPeer(realizedItem, this);
        }

        /// <summary>
        /// The content panels are matched to their tab by reference through the Tag property, and
        /// null is returned when no panel is tagged with the tab.
        /// </summary>
        internal object GetContentForTabItem(TabItem tabItem)
        {
            foreach (var panel in m_ItemsHolder.Children)
            {
                FrameworkElement container = panel as FrameworkElement;
                if ((container != null)&&(container.Tag == tabItem))
                    return container;
            }
            return null;
        }
    }

}
