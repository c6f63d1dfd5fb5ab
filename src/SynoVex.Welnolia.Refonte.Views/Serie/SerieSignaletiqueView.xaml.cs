/*
 * Code-behind of a WPF user control; its constructor only builds the XAML-defined content via
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Serie
{
    /// <summary>
    /// Interaction logic for SerieSignaletiqueView.xaml
    /// </summary>
    public partial class SerieSignaletiqueView : UserControl
    {
        public SerieSignaletiqueView()
        {
            InitializeComponent();
        }
    }
}
