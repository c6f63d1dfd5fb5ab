using System.ComponentModel;
using System.Windows;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    public static partial class View
    {
        /// <summary>
        /// Merges the application's resources into the element's own (once), so that lookups made from the element
        /// (templates processed in its context) find them; with designOnly, only in the designer.
        /// </summary>
        public static void SetResources(FrameworkElement element, bool designOnly)
        {
            if (Application.Current == null || (designOnly && !DesignerProperties.GetIsInDesignMode(element)))
                return;
            var resources = Application.Current.Resources;
            if (!element.Resources.MergedDictionaries.Contains(resources))
                element.Resources.MergedDictionaries.Add(resources);
        }
    }
}
