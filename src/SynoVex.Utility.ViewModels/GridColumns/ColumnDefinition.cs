/*
 * Describes one grid column: its resource key, name, header, binding path and whether it is shown.
 * IsVisible raises a change notification, and New builds a checked instance.
 */
using System;

namespace SynoVex.Utility.ViewModels.GridColumns
{
    public class ColumnDefinition : ViewModelBase
    {
        public string ResourceKey { get; set; }
        public string Name { get; set; }
        public bool CanBeInvisible { get; set; }
        public object Header { get; set; }
        public string BindingPath { get; set; }

        private bool m_IsVisible;
        public bool IsVisible
        {
            get
            {
                return m_IsVisible;
            }
            set
            {
                // Notifies only on a real change, so setting the current value again raises
                // nothing.
                if (value != m_IsVisible)
                {
                    m_IsVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }

        public static ColumnDefinition New(string resourceKey, string name, bool visible = true, bool canBeInvisible = true)
        {
            if (resourceKey == null)
                throw new ArgumentNullException("resourceKey");
            if (name == null)
                throw new ArgumentNullException("name");
            // A column that starts hidden must be allowed to be hidden, so visible false together
            // with canBeInvisible false is refused.
            if (!visible && !canBeInvisible)
                throw new ArgumentException("visible/canBeInvisible conflict");

            return new ColumnDefinition() { ResourceKey = resourceKey, Name = name, IsVisible = visible, CanBeInvisible = canBeInvisible };
        }
    }
}
