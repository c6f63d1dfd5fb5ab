/*
 * Code-behind for a XAML user control; its constructor only loads the markup defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Systeme
{
    /// <summary>
    /// Interaction logic for UtilisateurAccesView.xaml
    /// </summary>
    public partial class UtilisateurAccesView : UserControl
    {
        public UtilisateurAccesView()
        {
            InitializeComponent();
        }
    }
}
