using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Serie
{
    /// <summary>
    /// Interaction logic for AppellationView.xaml
    /// </summary>
    public partial class AppellationView : UserControl
    {
        public AppellationView()
        {
            // Only loads the XAML; the view has no code of its own.
            InitializeComponent();
        }
    }
}
