/*
 * Code-behind of a WPF user control whose constructor only loads its XAML layout through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Serie
{
    /// <summary>
    /// Interaction logic for SerieAuteurEditDialogView.xaml
    /// </summary>
    public partial class SerieAuteurEditDialogView : UserControl
    {
        public SerieAuteurEditDialogView()
        {
            InitializeComponent();
        }
    }
}
