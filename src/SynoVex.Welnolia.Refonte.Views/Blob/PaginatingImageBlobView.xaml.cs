/*
 * Code-behind that sets high-quality bitmap scaling on the view, then loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SynoVex.Welnolia.Refonte.Views.Blob
{
    public partial class PaginatingImageBlobView
    {
        public PaginatingImageBlobView()
        {
            // The scaling mode is an inherited attached property, so images inside this view pick
            // it up.
            RenderOptions.SetBitmapScalingMode(this, BitmapScalingMode.HighQuality);
            this.InitializeComponent();
        }
    }
}
