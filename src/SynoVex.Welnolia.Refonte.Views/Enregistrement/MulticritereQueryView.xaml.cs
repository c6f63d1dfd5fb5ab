/*
 * Code-behind whose only work is loading the control's XAML markup through InitializeComponent.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    public partial class MulticritereQueryView : UserControl
    {

        public MulticritereQueryView()
        {
            InitializeComponent();
        }
    }
}
