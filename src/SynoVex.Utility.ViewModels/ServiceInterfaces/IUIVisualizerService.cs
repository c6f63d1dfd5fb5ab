using System.Windows.Threading;

namespace SynoVex.Utility.ViewModels.ServiceInterfaces
{
    /// <summary>
    /// A service that supports opening named views in a Wpf-driven MVVM application.
    /// </summary>
    public interface IUIVisualizerService
    {
        /// <summary>
        /// Registers a named Window type.
        /// </summary>
        void Register(string key, System.Type windowType);

        /// <summary>
        /// Unregisters a named Window type.
        /// </summary>
        bool Unregister(string key);

        /// <summary>
        /// Creates and shows a view based on a view type which was previously associated with a named window type.
        /// </summary>
        /// <param name="savedBoundsName">the name with which this View's Height/Width/Left/Top are to be saved</param>
        /// <param name="title">an optional title that for the window</param>
        /// <param name="key">the name with which the window type was previously associated</param>
        /// <param name="dataContext">a viewmodel to provide to the window (to become the DataContext for the window)</param>
        /// <param name="width">the coordinates for the window [default null (Window's original ActualWidth)]</param>
        /// <param name="height">the coordinates for the window [default null (Window's original ActualHeight)]</param>
        bool? ShowDialog(
            string savedBoundsName,
            string title,
            string key,
            object dataContext,
            double? width = null,
            double? height = null);

        /// <summary>
        /// Same parameters as ShowDialog, plus a DispatcherPriority that defaults to Normal.
        /// </summary>
        bool? InvokeDialog(
            string savedBoundsName,
            string title,
            string key,
            object dataContext,
            double? width = null,
            double? height = null,
            DispatcherPriority dispatcherPriority = DispatcherPriority.Normal);

        /// <summary>
        /// Ends a dialog that was created by ShowDialog[Invoke].
        /// </summary>
        void EndDialog(object dataContext, bool? dialogResult);

        /// <summary>
        /// Navigates the view assigned to the specified UI Element to the supplied content.
        /// </summary>
        bool Navigate(object myViewModel, string frameName, object content);

        /// <summary>
        /// Shows a MessageBox dialog.
        /// </summary>
        MessageBoxReply Show(MessageBoxKind kind, MessageBoxReply reply, string message, string caption);
        /// <summary>
        /// Mirrors Show with an added DispatcherPriority; both return the reply as a
        /// MessageBoxReply.
        /// </summary>
        MessageBoxReply Invoke(MessageBoxKind kind, MessageBoxReply reply, string message, string caption, DispatcherPriority dispatcherPriority = DispatcherPriority.Normal);

        void Activate(object view, object viewModel);
        void Deactivate(object view, object viewModel);

        /// <summary>
        /// Only name is required; key, sizes and restoreTopLeftOnly default to null or false.
        /// </summary>
        WindowViewModel GetNamedWindow(string name, string key = null, double? width = null, double? height = null, bool restoreTopLeftOnly = false);

        /// <summary>
        /// Returns the delegate call's result as object; args go to method through params.
        /// </summary>
        object ApplicationDispatcherInvoke(System.Delegate method, DispatcherPriority priority = DispatcherPriority.Normal, params object[] args);
        /// <summary>
        /// Returns a DispatcherOperation instead of a result, so callers can track the queued call.
        /// </summary>
        DispatcherOperation ApplicationDispatcherBeginInvoke(System.Delegate method, DispatcherPriority priority = DispatcherPriority.Normal, params object[] args);
    }

    /// <summary>
    /// Flags to specify exhaustively the buttons that can appear on a MessageBoxService dialog.
    /// </summary>
    [System.Flags]
    public enum MessageBoxReply
    {
        /// <summary>
        /// Zero, so HasFlag(None) is always true; compare with == None instead.
        /// </summary>
        None = 0,
        OK = 0x0001,
        Cancel = 0x0002,
        Yes = 0x0004,
        No = 0x0008,
        OKCancel = OK | Cancel,
        YesNo = Yes | No,
        /// <summary>
        /// Each button owns one bit: YesNoCancel = 0x4 | 0x8 | 0x2 = 0x0E.
        /// </summary>
        YesNoCancel = Yes | No | Cancel
    }

    /// <summary>
    /// An IMessageBoxService dialog may be one one of the kinds of information enumerated here.
    /// </summary>
    public enum MessageBoxKind
    {
        /// <summary>
        /// Values are explicit and not in declaration order; reorder freely but keep the numbers.
        /// </summary>
        None = 0,
        Information = 64,
        Error = 16,
        Question = 32,
        Warning = 48
    }
}
