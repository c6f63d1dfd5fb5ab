/*
 * Code-behind for a WPF user control; its constructor only loads the layout defined in the
 * matching XAML, with no other logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Auteur
{
    /// <summary>
    /// Interaction logic for AuteurCompareMergeView.xaml
    /// </summary>
    public partial class AuteurCompareMergeView : UserControl
    {
        public AuteurCompareMergeView()
        {
            InitializeComponent();
        }
    }

}
