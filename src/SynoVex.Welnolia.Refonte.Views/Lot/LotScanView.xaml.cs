/*
 * Code-behind that only builds the control from its XAML.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Lot
{
    public partial class LotScanView : UserControl
    {
        public LotScanView()
        {
            InitializeComponent();
        }
    }
}
