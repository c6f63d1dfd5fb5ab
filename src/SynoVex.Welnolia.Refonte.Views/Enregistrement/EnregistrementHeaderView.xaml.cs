/*
 * Code-behind for a user control that requests high-quality bitmap scaling on itself before
 * loading its XAML.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    /// <summary>
    /// Interaction logic for EnregistrementHeaderView.xaml
    /// </summary>
    public partial class EnregistrementHeaderView : UserControl
    {
        public EnregistrementHeaderView()
        {
            // This is set before InitializeComponent, so it is in place before any content from
            // the markup exists.
            RenderOptions.SetBitmapScalingMode(this, BitmapScalingMode.HighQuality);
            InitializeComponent();
        }
    }
}
