using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Serie
{
    /// <summary>
    /// Interaction logic for SerieTitresView.xaml
    /// </summary>
    public partial class SerieTitresView : UserControl
    {
        public SerieTitresView()
        {
            // Only loads the XAML; the view has no code of its own.
            InitializeComponent();
        }
    }
}
