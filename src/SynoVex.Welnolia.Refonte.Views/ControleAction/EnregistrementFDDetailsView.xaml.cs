/*
 * User control whose code-behind only loads its XAML content at construction.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.ControleAction
{
    public partial class EnregistrementFDDetailsView : UserControl
    {
        public EnregistrementFDDetailsView()
        {
            InitializeComponent();
        }
    }
}
