/*
 * Dialog window that vetoes closing while its DataContext is a MessageBoxViewModel reporting
 * CanClose false; any other DataContext, or none, lets it close.
 */
using System.ComponentModel;
using System.Windows;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    /// <summary>
    /// Interaction logic for MessageBoxView.xaml
    /// </summary>
    public partial class MessageBoxView : Window
    {
        public MessageBoxView()
        {
            InitializeComponent();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            var vm = DataContext as MessageBoxViewModel;
            if (vm != null && !vm.CanClose)
                e.Cancel = true;
        }
    }
}
