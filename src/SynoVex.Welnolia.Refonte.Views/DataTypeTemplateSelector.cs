using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views
{
    /// <summary>
    /// This template selector attempts to find an associated resource used to display the item.
    /// For instance, if the item is a TheClass, it will attempt to find a resource named
    /// &lt;Prefix&gt;MyAssembly.TheClass&lt;Suffix&gt; and return this as the DataTemplate.
    /// </summary>
    public class DataTypeTemplateSelector : DataTemplateSelector
    {
        public string Prefix { get; set; }
        public string Suffix { get; set; }

        /// <summary>
        /// The property of the item which contains the type to use. For example using your own
        /// event class that contains an opt class, Property should equal "OptClass".
        /// </summary>
        public string Property { get; set; }

        /// <summary>
        /// Returns null for a null item, a null property value or a container that is not a
        /// FrameworkElement. Throws if Property names no public property of the item's type.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Check if the item is set.
            if (item == null)
            {
                return null;
            }

            // Use the current items type.
            var type = item.GetType();

            // Check if a property was specified, if so override the current type.
            if (!string.IsNullOrEmpty(Property))
            {
                var info = type.GetProperty(Property);

                if (info == null)
                {
                    // Oops...
                    throw new Exception(String.Format("{0} is not a public property of {1}",
                        Property, type));
                }

                // The template is picked from the runtime type of this value, not from the
                // property's declared type.
                var propValue = info.GetValue(item, null);

                if (propValue == null)
                {
                    return null;
                }

                type = propValue.GetType();
            }

            var element = container as FrameworkElement;

            if (element == null)
            {
                return null;
            }

            // Search up the element tree for the resource. This will allow us to find resources that are
            // defined within the current window or within the views (UserControl)
            object resource = element.FindResource(Prefix + type + Suffix);

            return (DataTemplate)resource;
        }
    }
}
