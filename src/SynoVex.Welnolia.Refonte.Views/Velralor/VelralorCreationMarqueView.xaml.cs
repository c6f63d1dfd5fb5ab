/*
 * Code-behind of a WPF user control whose constructor only loads its XAML.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Velralor
{
    public partial class VelralorCreationMarqueView : UserControl
    {
        public VelralorCreationMarqueView()
        {
            InitializeComponent();
        }
    }
}
