/*
 * User control code-behind; the constructor only builds its content through InitializeComponent.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Velralor
{
    public partial class VelralorCreationParticulierView : UserControl
    {
        public VelralorCreationParticulierView()
        {
            InitializeComponent();
        }
    }
}
