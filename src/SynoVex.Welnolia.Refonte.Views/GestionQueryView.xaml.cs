/*
 * Code-behind for a user control that adds no logic beyond loading its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views
{
    /// <summary>
    /// Logique d'interaction pour GestionQueryView.xaml
    /// </summary>
    public partial class GestionQueryView : UserControl
    {
        public GestionQueryView()
        {
            // Builds the markup's element tree; elements named in XAML stay unset until this call
            // runs.
            InitializeComponent();
        }
    }
}
