using System.Windows;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    public static partial class View
    {
        /// <summary>
        /// Switched on, merges the application's resources into the element's own (once), so that lookups made from the
        /// element (templates processed in its context) find them; switched off, takes them out again.
        /// </summary>
        public static void SetResources(FrameworkElement element, bool on)
        {
            if (Application.Current == null)
                return;
            var resources = Application.Current.Resources;
            var merged = element.Resources.MergedDictionaries;
            if (!on)
                merged.Remove(resources);
            else if (!merged.Contains(resources))
                merged.Add(resources);
        }
    }
}
