/*
 * Code-behind for a WPF user control; its constructor only loads the layout defined in the
 * matching XAML file.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Auteur
{
    /// <summary>
    /// Interaction logic for AuteurSignaletiquePersonneView.xaml
    /// </summary>
    public partial class AuteurSignaletiquePersonneView : UserControl
    {
        public AuteurSignaletiquePersonneView()
        {
            InitializeComponent();
        }
    }
}
