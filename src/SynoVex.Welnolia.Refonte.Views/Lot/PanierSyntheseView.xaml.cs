/*
 * The constructor builds the control from its XAML, and nothing else.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Lot
{
    public partial class PanierSyntheseView : UserControl
    {
        public PanierSyntheseView()
        {
            InitializeComponent();
        }
    }
}
