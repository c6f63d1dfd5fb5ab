/*
 * Code-behind for a WPF user control that loads its XAML layout and, when Enter is released in the
 * file text box, clears that box and refocuses it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace SynoVex.Welnolia.Refonte.Views.ObvoLio
{
    public partial class MouvementQueryView : UserControl
    {
        public MouvementQueryView()
        {
            InitializeComponent();
        }

        private void XamlFichierTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                XamlFichierTextBox.Text = "";
                XamlFichierTextBox.Focus();
            }
        }
    }
}
