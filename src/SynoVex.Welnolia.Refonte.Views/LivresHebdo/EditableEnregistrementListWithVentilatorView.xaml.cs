/*
 * Code-behind for a plain user control whose constructor only loads the content declared in its
 * XAML; it adds no behaviour of its own.
 */
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.LivresHebdo
{
    public partial class EditableEnregistrementListWithVentilatorView : UserControl
    {
        public EditableEnregistrementListWithVentilatorView()
        {
            this.InitializeComponent();
        }
    }
}
