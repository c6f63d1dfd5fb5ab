/*
 * Code-behind for a XAML user control whose constructor only loads the markup, so the view's look
 * and behaviour are defined in the XAML.
 */
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Welnolia.Refonte.ViewModels.SuiviProduction;
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.LivresHebdo
{
    /// <summary>
    /// Interaction logic for QueryPickerView.xaml
    /// </summary>
    public partial class QueryPickerView : UserControl
    {
        public QueryPickerView()
        {
            InitializeComponent();
        }
    }
}
