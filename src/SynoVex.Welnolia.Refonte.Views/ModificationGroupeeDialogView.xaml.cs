/*
 * A window whose behavior is defined by its markup; the code only loads that markup.
 */
using System.Windows;

namespace SynoVex.Welnolia.Refonte.Views
{
    public partial class ModificationGroupeeDialogView : Window
    {
        public ModificationGroupeeDialogView()
        {
            InitializeComponent();
        }
    }
}
