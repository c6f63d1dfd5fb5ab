/*
 * Code-behind for a WPF user control with no behaviour beyond loading the layout declared by its
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Matiere
{
    /// <summary>
    /// Logique d'interaction pour SimpleSearchView.xaml
    /// </summary>
    public partial class SimpleSearchView : UserControl
    {
        public SimpleSearchView()
        {
            InitializeComponent();
        }
    }
}
