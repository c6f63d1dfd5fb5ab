/*
 * Code-behind for a user control whose choose button opens a file dialog and writes the selected
 * path into PathBox.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    public partial class FileUploadQueryView : UserControl
    {
        public FileUploadQueryView()
        {
            InitializeComponent();
        }

        private void Choisir_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            // ShowDialog returns a nullable bool, so cancelling gives false and PathBox keeps its
            // text.
            if(dlg.ShowDialog() == true)
            {
                PathBox.Text = dlg.FileName;
            }
        }
    }
}
