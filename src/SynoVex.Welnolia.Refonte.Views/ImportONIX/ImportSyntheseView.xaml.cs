/*
 * The constructor builds the control from its XAML, and nothing else.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.ImportONIX
{
    public partial class ImportSyntheseView : UserControl
    {
        public ImportSyntheseView()
        {
            InitializeComponent();
        }
    }
}
