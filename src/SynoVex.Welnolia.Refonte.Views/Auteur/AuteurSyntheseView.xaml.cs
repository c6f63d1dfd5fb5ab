/*
 * Code-behind with no logic of its own; the constructor only loads the XAML.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Auteur
{
    /// <summary>
    /// Interaction logic for AuteurSyntheseView.xaml
    /// </summary>
    public partial class AuteurSyntheseView : UserControl
    {
        public AuteurSyntheseView()
        {
            InitializeComponent();
        }
    }
}
