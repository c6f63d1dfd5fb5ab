using System.Windows;
using SynoVex.Welnolia.Refonte.UIControls;

namespace SynoVex.Welnolia.Refonte.Views
{
    // Windows the visualizer opens by name (see DesktopView): each shows its DataContext, the view model, through its DataTemplate.

    public partial class PlainDialogWindow : Window
    {
        public PlainDialogWindow() { InitializeComponent(); }
    }

    /// <summary>Modal dialog with a Cancel button (Escape closes it).</summary>
    public partial class DialogWindow : Window
    {
        public const string Key = "DialogWindow";

        public DialogWindow() { InitializeComponent(); }

        /// <summary>Makes "DialogWindow" name this window for the visualizer; callable any number of times.</summary>
        public static void Register()
        {
            WPFUIVisualizerService.Default.Unregister(Key);
            WPFUIVisualizerService.Default.Register(Key, typeof(DialogWindow));
        }
    }

    public partial class ExtendibleDialogWindow : Window
    {
        public ExtendibleDialogWindow() { InitializeComponent(); }
    }

    /// <summary>The edit dialogs show an EditDialogViewModel: its ViewModel, OK through its CloseDialogCommand, Cancel.</summary>
    public partial class EditDialogWindow : Window
    {
        public EditDialogWindow() { InitializeComponent(); }
    }

    public partial class NoScrollEditDialogWindow : Window
    {
        public NoScrollEditDialogWindow() { InitializeComponent(); }
    }

    public partial class ExtendibleEditDialogWindow : Window
    {
        public ExtendibleEditDialogWindow() { InitializeComponent(); }
    }

    public partial class EnregistrementFDDialogWindow : Window
    {
        public EnregistrementFDDialogWindow() { InitializeComponent(); }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }

    public partial class SyntheseDialogWindow : Window
    {
        public SyntheseDialogWindow() { InitializeComponent(); }
    }

    public partial class ExceptionDialogWindow : Window
    {
        public ExceptionDialogWindow() { InitializeComponent(); }
    }
}

namespace SynoVex.Welnolia.Refonte.Views.Marque
{
    public partial class ListISBNView : Window
    {
        public ListISBNView() { InitializeComponent(); }
    }
}

namespace SynoVex.Welnolia.Refonte.Views.Produit
{
    public partial class ScheduleWizardView : Window
    {
        public ScheduleWizardView() { InitializeComponent(); }
    }
}
