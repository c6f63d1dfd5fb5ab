/*
 * Code-behind with no logic of its own; the constructor only loads the XAML.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Matiere
{
    /// <summary>
    /// Interaction logic for MatiereSyntheseView.xaml
    /// </summary>
    public partial class MatiereSyntheseView : UserControl
    {
        public MatiereSyntheseView()
        {
            InitializeComponent();
        }
    }
}
