/*
 * Code-behind for a WPF user control whose constructor only loads the layout its XAML markup
 * declares.
 */
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.AvalonEdit;

namespace SynoVex.Welnolia.Refonte.Views.Matiere
{
    /// <summary>
    /// Logique d'interaction pour RapideQueryView.xaml
    /// </summary>
    public partial class RapideQueryView : UserControl
    {
        public RapideQueryView()
        {
            InitializeComponent();
        }
    }
}
