/*
 * Code-behind for a XAML user control; its constructor only loads the markup defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Systeme
{
    /// <summary>
    /// Interaction logic for CATypeAccessView.xaml
    /// </summary>
    public partial class CATypeAccessView : UserControl
    {
        public CATypeAccessView()
        {
            InitializeComponent();
        }
    }
}
