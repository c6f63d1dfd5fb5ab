/*
 * Code-behind that does nothing beyond loading the view's XAML.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views
{
    public partial class DescriptionPhysiqueView : UserControl
    {
        public DescriptionPhysiqueView()
        {
            InitializeComponent();
        }
    }
}
