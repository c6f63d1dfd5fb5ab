/*
 * Rows are tracked per descriptor in m_Rows, next to the group's own Rows collection.
 * AddRowDescriptor and RemoveRowDescriptor keep the two in step. Present rebuilds a row's cells
 * from the current DataContext, both when a row is added and when the context changes.
 */
using System.Collections.Generic;
using System.Windows.Documents;

namespace SynoVex.Welnolia.Refonte.UIControls.FlowDocuments
{
    /// <summary>
    /// Tableau de valeurs labellisées: one row per descriptor of RowDescriptors, its header as the
    /// label and its cell presenting the group's DataContext. Rows are presented again when the
    /// DataContext changes.
    /// </summary>
    public class LabelledValues : TableRowGroup
    {
        /// <summary>
        /// Lets removal and refresh find a descriptor's row.
        /// </summary>
        private readonly Dictionary<BindableRCDescriptor, TableRow> m_Rows = new Dictionary<BindableRCDescriptor, TableRow>();
        private readonly BindableRCDescriptorCollection m_RowDescriptors;

        public LabelledValues()
        {
            m_RowDescriptors = new BindableRCDescriptorCollection(this);
            // The context comes through a binding to the nearest FrameworkElement above the group;
            // the handler below then re-presents the rows.
            Helpers.FixupDataContext(this);
            DataContextChanged += (sender, e) =>
            {
                // Each row keeps its TableRow object; only its cells are rebuilt against the new
                // context.
                foreach (var pair in m_Rows)
                    Present(pair.Key, pair.Value);
            };
        }

        public BindableRCDescriptorCollection RowDescriptors
        {
            get { return m_RowDescriptors; }
        }

        internal void AddRowDescriptor(BindableRCDescriptor descriptor)
        {
            var row = new TableRow();
            // The row is filled before it joins Rows.
            Present(descriptor, row);
            m_Rows[descriptor] = row;
            Rows.Add(row);
        }

        internal void RemoveRowDescriptor(BindableRCDescriptor descriptor)
        {
            TableRow row;
            // A descriptor with no row leaves the group unchanged.
            if (!m_Rows.TryGetValue(descriptor, out row))
                return;
            Rows.Remove(row);
            m_Rows.Remove(descriptor);
        }

        private void Present(BindableRCDescriptor descriptor, TableRow row)
        {
            // The row is cleared first so re-presenting does not stack cells. PresentHeader gets
            // the row itself, while PresentCell fills a new cell that goes in last.
            row.Cells.Clear();
            descriptor.PresentHeader(row, DataContext);
            var cell = new TableCell();
            descriptor.PresentCell(cell, DataContext);
            row.Cells.Add(cell);
        }
    }
}
