/*
 * Code-behind that does nothing beyond loading the view's XAML.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Lot
{
    public partial class LotGestionView : UserControl
    {
        public LotGestionView()
        {
            InitializeComponent();
        }
    }
}
