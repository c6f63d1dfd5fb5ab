using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    //! [LangueWelnoliaObvoLioListViewItemStyleSelector]
    public class LangueWelnoliaObvoLioListViewItemStyleSelector : StyleSelector
    {
        /// <summary>
        /// Changed items get ItemStyleModified, looked up from the owning ListView's resources;
        /// others get the default style. Any item that is not a LangueWelnoliaObvoLio.Item makes the
        /// cast throw.
        /// </summary>
        public override System.Windows.Style SelectStyle(object item, System.Windows.DependencyObject container)
        {
            return ((LangueWelnoliaObvoLio.Item)item).Changed
                ? (System.Windows.Style)ItemsControl.ItemsControlFromItemContainer(container).FindResource("ItemStyleModified")
                : base.SelectStyle(item, container);
        }
    }
    //! [LangueWelnoliaObvoLioListViewItemStyleSelector]
}
