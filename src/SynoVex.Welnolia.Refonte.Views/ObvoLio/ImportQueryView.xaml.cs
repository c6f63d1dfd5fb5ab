/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.ObvoLio
{
    /// <summary>
    /// Interaction logic for ImportQueryView.xaml
    /// </summary>
    public partial class ImportQueryView : UserControl
    {
        public ImportQueryView()
        {
            InitializeComponent();
        }
    }
}
