/*
 * Code-behind that only loads the control's XAML at construction.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.LivresHebdo
{
    public partial class GroupSorterView : UserControl
    {
        public GroupSorterView()
        {
            InitializeComponent();
        }
    }
}
