/*
 * Code-behind whose constructor only loads the control's XAML.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    public partial class Isbn13EditView : UserControl
    {
        public Isbn13EditView()
        {
            InitializeComponent();
        }
    }
}
