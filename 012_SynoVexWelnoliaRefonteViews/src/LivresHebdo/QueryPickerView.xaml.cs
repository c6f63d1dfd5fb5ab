using SynoVex.Welnolia.Refonte.MVVM.Interfaces;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Welnolia.Refonte.ViewModels.SuiviProduction;
using SynoVex.Welnolia.Refonte.UIControls.ViewModels;
using System.Windows;
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.Models.LivresHebdo;

namespace SynoVex.Welnolia.Refonte.Views.LivresHebdo
{
    /// <summary>
    /// Interaction logic for QueryPickerView.xaml
    /// </summary>
    public partial class QueryPickerView : UserControl
    {
        /// <summary>
        /// Code-behind holds no logic; the query choice is driven entirely by bindings in the XAML.
        /// </summary>
        public QueryPickerView()
        {
            InitializeComponent();
        }
    }
}
