/*
 * Code-behind for NewFicheDialogueView, whose constructor only loads its XAML and which adds no
 * handlers or state.
 */
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    /// <summary>
    /// Interaction logic for NewFicheDialogueView.xaml
    /// </summary>
    public partial class NewFicheDialogueView : UserControl
    {
        public NewFicheDialogueView()
        {
            InitializeComponent();
        }
    }
}
