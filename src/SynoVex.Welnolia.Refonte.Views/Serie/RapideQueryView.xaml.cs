using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Serie
{
    /// <summary>
    /// Interaction logic for RapideQueryView.xaml
    /// </summary>
    public partial class RapideQueryView : UserControl
    {
        public RapideQueryView()
        {
            // Only loads the XAML; the view has no code of its own.
            InitializeComponent();
        }
    }
}
