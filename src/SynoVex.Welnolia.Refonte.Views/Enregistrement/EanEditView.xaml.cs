/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    public partial class EanEditView : UserControl
    {
        public EanEditView()
        {
            InitializeComponent();
        }

    }
}
