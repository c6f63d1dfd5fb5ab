/*
 * A user control whose code-behind only loads its XAML-defined content through
 * InitializeComponent.
 */
using SynoVex.Utility.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views
{
    public partial class TabbedView : UserControl
    {
        public TabbedView()
        {
            InitializeComponent();
        }
    }
}
