using System.Windows;
using System.Windows.Documents;

namespace SynoVex.Welnolia.Refonte.UIControls.FlowDocuments
{
    /// <summary>
    /// Hiding moves the child inlines into a private list and showing puts them back, in the same
    /// order.
    /// </summary>
    public class SwitchableSpan : Span
    {

        private readonly System.Collections.Generic.List<Inline> m_Inlines = new System.Collections.Generic.List<Inline>();

        public SwitchableSpan()
        {
            Helpers.FixupDataContext(this);
            Loaded += SwitchableSpan_Loaded;
        }

        void SwitchableSpan_Loaded(object sender, RoutedEventArgs e)
        {
            // Do first processing of shown blocks on load, all next changes are initiated by Visibility DP callback
            GenerateContent(Visibility);
        }

        public Visibility Visibility
        {
            get { return (Visibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Visibility.
        // This enables animation, styling, binding, etc...
        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.Register("Visibility", typeof(Visibility), typeof(SwitchableSpan),
            new PropertyMetadata(System.Windows.Visibility.Visible, OnVisibilityChanged));

        private void GenerateContent(Visibility visibility)
        {
            switch (visibility)
            {
                // Put all (pre)cached inlines in back in the document.
                case Visibility.Visible:
                    // Restored inlines are appended after any inlines added while hidden.
                    Inlines.AddRange(m_Inlines);
                    m_Inlines.Clear();
                    break;
                // Get all inlines from span (or sub-inline) and cache.
                default:
                    while (Inlines.FirstInline != null)
                    {
                        var inline = Inlines.FirstInline;
                        Inlines.Remove(inline);
                        m_Inlines.Add(inline);
                    }
                    break;
            }

        }

        private void OnVisibilityChanged(Visibility visibility)
        {
            // Before loading, only the property value changes, and Loaded applies it.
            if (IsLoaded)
                GenerateContent(visibility);
        }

        private static void OnVisibilityChanged(DependencyObject d,
                                                DependencyPropertyChangedEventArgs e)
        {
            ((SwitchableSpan)d).OnVisibilityChanged((Visibility)e.NewValue);
        }
    }
}
