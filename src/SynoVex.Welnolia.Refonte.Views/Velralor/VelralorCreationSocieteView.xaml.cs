/*
 * Code-behind of a WPF user control that only loads its markup in the constructor.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Velralor
{
    public partial class VelralorCreationSocieteView : UserControl
    {
        public VelralorCreationSocieteView()
        {
            InitializeComponent();
        }
    }
}
