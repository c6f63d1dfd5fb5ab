/*
 * Code-behind whose only work is loading the control's XAML content.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.ControleAction
{
    public partial class CAQueryView : UserControl
    {
        public CAQueryView()
        {
            InitializeComponent();
        }
    }
}
