using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Serie
{
    /// <summary>
    /// Interaction logic for SerieSyntheseView.xaml
    /// </summary>
    public partial class SerieSyntheseView : UserControl
    {
        public SerieSyntheseView()
        {
            // Only loads the XAML; the view has no code of its own.
            InitializeComponent();
        }
    }
}
