/*
 * Code-behind whose constructor only loads the control's XAML through InitializeComponent and
 * which declares no handlers or fields.
 */
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    /// <summary>
    /// Logique d'interaction pour PrixEditView.xaml
    /// </summary>
    public partial class PrixEditView : UserControl
    {
        public PrixEditView()
        {
            InitializeComponent();
        }
    }
}
