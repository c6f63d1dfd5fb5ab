using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Welnolia.Refonte.Views.Enregistrement;
using SynoVex.Welnolia.Refonte.Views.Lot;
using SynoVex.Welnolia.Refonte.Views.Marque;
using SynoVex.Welnolia.Refonte.Views.Produit;
using SynoVex.Utility.ViewModels;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views
{
    /// <summary>
    /// Interaction logic for Desktop.xaml
    /// </summary>
    public partial class DesktopView : UserControl
    {
        /// <summary>
        /// Runs once, before the first DesktopView is created, so services and dialog names are in
        /// place before any view model asks for them. The same visualizer instance serves both the
        /// visualizer and messaging interfaces.
        /// </summary>
        static DesktopView()
        {
            // Initialize ServiceInterface
            ViewModelBase.ServiceProvider.Add(typeof(SynoVex.Utility.ViewModels.ServiceInterfaces.IUIVisualizerService), WPFUIVisualizerService.Default);
            ViewModelBase.ServiceProvider.Add(typeof(SynoVex.Utility.ViewModels.ServiceInterfaces.IMessagingService), WPFUIVisualizerService.Default);
            ViewModelBase.ServiceProvider.Add(typeof(SynoVex.Utility.ViewModels.ServiceInterfaces.IDialogService), WPFDialogService.Default);

            // use uiVisualizerService + register default view +DataTemplate (for popups)
            WPFUIVisualizerService.Default.Register("PlainDialogWindow", typeof(PlainDialogWindow));
            // The names must match the strings view models pass when opening dialogs.
            WPFUIVisualizerService.Default.Register("DialogWindow", typeof(DialogWindow));
            WPFUIVisualizerService.Default.Register("ExceptionDialogWindow", typeof(ExceptionDialogWindow));
            WPFUIVisualizerService.Default.Register("EditDialogWindow", typeof(EditDialogWindow));
            WPFUIVisualizerService.Default.Register("NoScrollEditDialogWindow", typeof(NoScrollEditDialogWindow));
            WPFUIVisualizerService.Default.Register("EnregistrementFDDialogWindow", typeof(EnregistrementFDDialogWindow));
            WPFUIVisualizerService.Default.Register("ExtendibleDialogWindow", typeof(ExtendibleDialogWindow));
            WPFUIVisualizerService.Default.Register("ExtendibleEditDialogWindow", typeof(ExtendibleEditDialogWindow));
            WPFUIVisualizerService.Default.Register("ExportDialogView", typeof(ExportDialogView));
            WPFUIVisualizerService.Default.Register("ScheduleWizardView", typeof(ScheduleWizardView));
            WPFUIVisualizerService.Default.Register("ModificationGroupeeDialogView", typeof(ModificationGroupeeDialogView));
            WPFUIVisualizerService.Default.Register("ListISBNView", typeof(ListISBNView));
            WPFUIVisualizerService.Default.Register("ListPrintDialogView", typeof(ListPrintDialogView));
            WPFUIVisualizerService.Default.Register("EtiquettePrintDialogView", typeof(EtiquettePrintDialogView));
            WPFUIVisualizerService.Default.Register("EnregistrementSuppressionView", typeof(EnregistrementSuppressionView));
            WPFUIVisualizerService.Default.Register("SyntheseDialogWindow", typeof(SyntheseDialogWindow));
            WPFUIVisualizerService.Default.Register("WindowView", typeof(WindowView));

        }

        public DesktopView()
        {
            InitializeComponent();

            BackgroundChanger.Initialize(this);

            Loaded += DesktopView_Loaded;
        }

        // keep track of the progress window we open
        private Window m_ProgressWindow;

        // key to save and load the bounds of the desktop window
        public const string s_DesktopWindowKey = "Desktop";

        #region event handlers
        private void DesktopView_Loaded(object sender, RoutedEventArgs e)
        {
            // Bounds can only be restored once the control sits inside a Window, so this waits for
            // Loaded; hosted without a Window, it does nothing.
            Window desktopWindow = Utils.FindVisualParent<Window>(this);

            if (desktopWindow == null) return;

            // see if we have stored bounds for the desktop window
            //  if we do set the bounds of the desktop window accordingly
            Rect windowBounds = WPFUIVisualizerService.Default.LoadWindowBounds(WPFUIVisualizerService.GenerateWindowBoundsKey(s_DesktopWindowKey));

            // An empty Rect means no stored bounds, so the window keeps its own size and position.
            if (!windowBounds.IsEmpty)
            {
                desktopWindow.Left = windowBounds.Left;
                desktopWindow.Top = windowBounds.Top;
                desktopWindow.Width = windowBounds.Width;
                desktopWindow.Height = windowBounds.Height;
            }
        }

        /// <summary>
        /// Setting the field to null makes a second call harmless.
        /// </summary>
        private void CloseProgressWindow()
        {
            if (m_ProgressWindow != null)
            {
                m_ProgressWindow.Close();
                m_ProgressWindow = null;
            }
        }

        private void UserControl_BackgroundTaskChanged(object sender, UIControls.BackgroundTaskChangedEventArgs e)
        {
            // Any earlier progress window is closed first so that only one stays open and its
            // reference is never lost.
            if (e.BackgroundTask)
            {
                // set the desktop as readonly while we are doing stuff in the background
                // so that we don't try to execute any commands at the same time
                IsEnabled = false;

                // If there's already a progress window, close it
                CloseProgressWindow();

                // open a new progress windows and block the user there
                m_ProgressWindow = new SimpleProgressWindow(this, false)
                {
                    Title = "Initialisation en cours",
                };

                m_ProgressWindow.Show();
            }
            else
            {
                // The desktop is re-enabled only after the progress window is closed.
                CloseProgressWindow();

                // set the desktop as writable again when we are no longer doing anything in the background
                IsEnabled = true;
            }
        }

        private void PalleteExpanderChanged(object sender, RoutedEventArgs e)
        {
            // Collapsed and Expanded bubble up from nested expanders; only events raised by the
            // palette itself, after loading, are handled.
            if (!IsLoaded || sender != e.Source)
                return;

            if (e.RoutedEvent == Expander.CollapsedEvent)
            {
                // The current width, which may have been set with the splitter, is kept so
                // expanding restores it; Auto lets the column shrink to the collapsed header.
                m_PreviousPaletteSize = PaletteColumn.Width;
                                                                  
                PaletteColumn.Width = GridLength.Auto;
            }
            else
            {
                PaletteColumn.Width = m_PreviousPaletteSize;
            }

            // Splitter and main columns are reset so the main panel takes whatever space the
            // palette frees or reclaims.
            GridSplitterColumn.Width = GridLength.Auto;
            MainPanelColumn.Width = new GridLength(1, GridUnitType.Star);
        }

        private GridLength m_PreviousPaletteSize;

        #endregion

    }
}
