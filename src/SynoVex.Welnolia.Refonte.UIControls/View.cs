using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    /// <summary>
    /// Helpers on views.
    /// </summary>
    public static partial class View
    {
        /// <summary>
        /// Shows the document in a window placed off-screen just long enough for it to be laid out
        /// (bindings and templates applied), then closes the window and lets the document go.
        /// </summary>
        public static void ShowBrieflyInOffscreenWindow(FlowDocument document)
        {
            var viewer = new FlowDocumentScrollViewer { Document = document };
            var window = new Window
                         {
                             Left = -10000,
                             Top = -10000,
                             Width = 200,
                             Height = 200,
                             WindowStyle = WindowStyle.None,
                             ShowInTaskbar = false,
                             ShowActivated = false,
                             Content = viewer
                         };
            try
            {
                window.Show();
                window.UpdateLayout();
                DispatcherUtils.DispatchEvents();
            }
            finally
            {
                viewer.Document = null;
                window.Close();
            }
        }
    }
}
