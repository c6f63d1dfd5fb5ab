/*
 * Code-behind for a WPF user control with no logic beyond building the layout declared in its XAML
 * markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Matiere
{
    /// <summary>
    /// Logique d'interaction pour MatiereCompareMergeView.xaml
    /// </summary>
    public partial class MatiereCompareMergeView : UserControl
    {
        public MatiereCompareMergeView()
        {
            InitializeComponent();
        }
    }
}
