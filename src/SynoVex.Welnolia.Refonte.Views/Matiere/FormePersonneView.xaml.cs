/*
 * Code-behind for a WPF user control whose only behaviour is loading the layout its XAML declares.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Matiere
{
    /// <summary>
    /// Logique d'interaction pour FormePersonneView.xaml
    /// </summary>
    public partial class FormePersonneView : UserControl
    {
        public FormePersonneView()
        {
            InitializeComponent();
        }
    }
}
