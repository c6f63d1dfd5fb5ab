/*
 * Image view that requests high-quality bitmap scaling, an inherited render option that images
 * inside the control pick up.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SynoVex.Welnolia.Refonte.Views.Blob
{
    /// <summary>
    /// Interaction logic for ImageView.xaml
    /// </summary>
    public partial class ImageView : UserControl
    {
        public ImageView()
        {
            RenderOptions.SetBitmapScalingMode(this, BitmapScalingMode.HighQuality);
            InitializeComponent();
        }
    }
}
