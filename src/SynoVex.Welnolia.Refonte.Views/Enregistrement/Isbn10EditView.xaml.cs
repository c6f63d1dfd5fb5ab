/*
 * Code-behind whose constructor only loads the control's XAML.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    public partial class Isbn10EditView : UserControl
    {
        public Isbn10EditView()
        {
            InitializeComponent();
        }
    }
}
