/*
 * Loads the query view's layout, and when Return is released in XamlEnregistrementTextBox it
 * clears that box and returns focus to it, so another value can be entered straight away without
 * clicking.
 */
using System.Windows;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.Views.ImportONIX
{
    /// <summary>
    /// Logique d'interaction pour SuppressionQueryView.xaml
    /// </summary>
    public partial class SuppressionQueryView
    {
        public SuppressionQueryView()
        {
            InitializeComponent();
        }

        private void XamlEnregistrementTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.XamlEnregistrementTextBox.Text = "";
                this.XamlEnregistrementTextBox.Focus();
            }
        }
    }
}
