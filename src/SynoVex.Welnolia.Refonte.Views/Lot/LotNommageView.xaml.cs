/*
 * The constructor only loads the markup; the code adds no behavior.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Lot
{
    public partial class LotNommageView : UserControl
    {
        public LotNommageView()
        {
            InitializeComponent();
        }
    }
}
