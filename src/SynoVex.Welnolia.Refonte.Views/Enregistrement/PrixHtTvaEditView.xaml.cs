/*
 * Code-behind whose constructor only loads the control's XAML through InitializeComponent, with no
 * other logic.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    /// <summary>
    /// Logique d'interaction pour PrixHtTvaEditView.xaml
    /// </summary>
    public partial class PrixHtTvaEditView : UserControl
    {
        public PrixHtTvaEditView()
        {
            InitializeComponent();
        }
    }
}
