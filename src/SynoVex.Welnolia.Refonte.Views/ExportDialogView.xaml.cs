/*
 * Lets the user pick a destination in a save-file dialog and copies the chosen path into PathBox;
 * cancelling the dialog leaves the box's text unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace SynoVex.Welnolia.Refonte.Views
{
    public partial class ExportDialogView : Window
    {
        public ExportDialogView()
        {
            InitializeComponent();
        }

        private void Choisir_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog box = new SaveFileDialog();
            if (box.ShowDialog() == true)
            {
                PathBox.Text = box.FileName;
            }
        }
    }
}
