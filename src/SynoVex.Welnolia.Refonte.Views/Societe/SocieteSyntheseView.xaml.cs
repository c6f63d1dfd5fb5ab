/*
 * Code-behind for a WPF UserControl; its constructor only loads the control's XAML-defined
 * content.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Societe
{
    public partial class SocieteSyntheseView : UserControl
    {
        public SocieteSyntheseView()
        {
            this.InitializeComponent();
        }
    }
}
