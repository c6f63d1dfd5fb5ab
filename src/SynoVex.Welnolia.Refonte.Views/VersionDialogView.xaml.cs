/*
 * User control code-behind; its constructor only loads the XAML layout.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views
{
    public partial class VersionDialogView : UserControl
    {
        public VersionDialogView()
        {
            InitializeComponent();
        }
    }
}
