/*
 * Keeps a LabelledValues owner informed of every descriptor that is inserted, replaced, removed or
 * cleared. Each override calls AddRowDescriptor or RemoveRowDescriptor on the owner before
 * ObservableCollection changes its contents and raises its events.
 */
using System.Collections.ObjectModel;


namespace SynoVex.Welnolia.Refonte.UIControls.FlowDocuments
{
    /// <summary>
    ///  Une version de ColumnDescriptorCollection utilisable directement pour le databinding
    /// </summary>
  
    public class BindableRCDescriptorCollection : ObservableCollection<BindableRCDescriptor>
    {
        private readonly LabelledValues m_Owner;
        internal BindableRCDescriptorCollection(LabelledValues owner)
        {
            m_Owner = owner;
        }

        protected override void InsertItem(int index, BindableRCDescriptor item)
        {
            m_Owner.AddRowDescriptor(item);
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            m_Owner.RemoveRowDescriptor(this[index]);
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, BindableRCDescriptor item)
        {
            // Replacing an item with the same reference skips the owner calls, so the owner is not
            // asked to remove and re-add one descriptor.
            if (item != this[index])
            {
                m_Owner.RemoveRowDescriptor(this[index]);
                m_Owner.AddRowDescriptor(item);
            }
            base.SetItem(index, item);
        }

        protected override void ClearItems()
        {
            // The owner is told about each descriptor while the items are still present; after
            // base.ClearItems the list is empty.
            foreach (BindableRCDescriptor desc in this)
                m_Owner.RemoveRowDescriptor(desc);

            base.ClearItems();
        }
    }


}
