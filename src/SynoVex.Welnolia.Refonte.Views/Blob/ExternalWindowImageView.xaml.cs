/*
 * WPF view code-behind; construction does nothing beyond loading the XAML content via
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Blob
{
    public partial class ExternalWindowImageView
    {
        public ExternalWindowImageView()
        {
            this.InitializeComponent();
        }
    }
}
