/*
 * Code-behind for a plain user control whose constructor only loads its XAML content; it adds no
 * behaviour of its own.
 */
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.LivresHebdo
{
    public partial class EnregistrementListViewBase : UserControl
    {
        public EnregistrementListViewBase()
        {
            this.InitializeComponent();
        }
    }
}
