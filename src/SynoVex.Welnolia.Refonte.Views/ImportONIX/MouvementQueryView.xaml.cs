/*
 * Loads the query view's layout, and when Return is released in XamlFichierTextBox it clears that
 * box and keeps focus in it, so the next value can be typed at once.
 */
using System.Windows;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.Views.ImportONIX
{
    /// <summary>
    /// Logique d'interaction pour MouvementQueryView.xaml
    /// </summary>
    public partial class MouvementQueryView
    {
        public MouvementQueryView()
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
