/*
 * Loads the query view's layout, and when Return is released in XamlFichierTextBox it empties that
 * box and puts focus back in it, ready for the next entry.
 */
using System.Windows;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.Views.ImportONIX
{
    /// <summary>
    /// Logique d'interaction pour ImportQueryView.xaml
    /// </summary>
    public partial class ImportQueryView
    {
        public ImportQueryView()
        {
            InitializeComponent();
        }

        private void XamlFichierTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.XamlFichierTextBox.Text = "";
                this.XamlFichierTextBox.Focus();
            }
        }
    }
}
