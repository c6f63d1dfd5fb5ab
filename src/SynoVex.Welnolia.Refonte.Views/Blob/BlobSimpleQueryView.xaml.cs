/*
 * WPF code-behind whose constructor only loads the view's XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Blob
{
    public partial class BlobSimpleQueryView
    {
        public BlobSimpleQueryView()
        {
            this.InitializeComponent();
        }
    }
}
