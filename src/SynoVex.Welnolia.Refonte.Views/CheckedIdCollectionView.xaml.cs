/*
 * Code-behind that only loads this control's XAML content; it keeps no state or logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace SynoVex.Welnolia.Refonte.Views
{
    public partial class CheckedIdCollectionView : UserControl
    {
        public CheckedIdCollectionView()
        {
            InitializeComponent();
        }
    }
}
