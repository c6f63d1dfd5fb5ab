using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Auteur
{
    /// <summary>
    /// Interaction logic for AuteurLienView.xaml
    /// </summary>
    public partial class AuteurLienView : UserControl
    {
        public AuteurLienView()
        {
            // Only loads the XAML; the view has no code of its own.
            InitializeComponent();
        }
    }
}
