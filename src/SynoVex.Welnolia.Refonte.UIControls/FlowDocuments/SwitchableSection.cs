using System.Windows;
using System.Windows.Documents;

namespace SynoVex.Welnolia.Refonte.UIControls.FlowDocuments
{
    /// <summary>
    /// Hiding moves the child blocks into a private list and showing puts them back, so hidden
    /// content is absent from the document rather than just invisible.
    /// </summary>
    public class SwitchableSection : Section
    {
        private readonly System.Collections.Generic.List<Block> m_Blocks = new System.Collections.Generic.List<Block>();

        public SwitchableSection()
        {
            Helpers.FixupDataContext(this);

            Loaded += SwitchableSection_Loaded;
        }

        void SwitchableSection_Loaded(object sender, RoutedEventArgs e)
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
            DependencyProperty.Register("Visibility", typeof(Visibility), typeof(SwitchableSection), 
            new PropertyMetadata(System.Windows.Visibility.Visible, OnVisibilityChanged));

        private void GenerateContent(Visibility visibility)
        {
            switch (visibility)
            {
                // Put all (pre)cached blocks in back in the document.
                case Visibility.Visible:
                    // Restored blocks are appended after any blocks added while hidden.
                    Blocks.AddRange(m_Blocks);
                    m_Blocks.Clear();
                    break;
                // Get all blocks from block (or sub-block) and cache.
                default:
                    Block block;
                    // Blocks are moved one at a time, keeping their order for the later restore.
                    while ((block = Blocks.FirstBlock) != null)
                    {
                        Blocks.Remove(block);
                        m_Blocks.Add(block);
                    }
                    Helpers.Remove(this);
                    break;
            }

        }

        private void OnVisibilityChanged(Visibility visibility)
        {
            if (IsLoaded)
                GenerateContent(visibility);
        }

        private static void OnVisibilityChanged(DependencyObject d,
                                                DependencyPropertyChangedEventArgs e)
        {
            ((SwitchableSection)d).OnVisibilityChanged((Visibility)e.NewValue);
        }
    }
}
