/*
 * Code-behind for a user control whose constructor only loads its XAML-defined layout through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    public partial class ContributionAuteurEditDialogView : UserControl
    {
        public ContributionAuteurEditDialogView()
        {
            InitializeComponent();
        }
    }
}
