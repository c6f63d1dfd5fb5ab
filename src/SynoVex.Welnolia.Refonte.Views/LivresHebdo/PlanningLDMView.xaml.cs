/*
 * Code-behind for a view derived from ViewWithProgressBar that loads its XAML and has one button
 * handler, which calls Utils.UpdateFocusedField.
 */
using System.Windows;
using System.Windows.Controls;
using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views.LivresHebdo
{
    public partial class PlanningLDMView : ViewWithProgressBar
    {
        public PlanningLDMView()
        {
            this.InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e) => Utils.UpdateFocusedField();
    }
}
