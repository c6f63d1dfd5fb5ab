/*
 * Opens registered WPF windows and dialogs for view models, shows message boxes, navigates frames,
 * and saves and restores window positions across monitor layouts. Window types are registered
 * under string keys. CreateWindow instantiates one, sets its DataContext and hooks bounds restore
 * and save through the optional LoadWindowBounds and SaveWindowBounds callbacks. Those callbacks
 * are keyed by GenerateWindowBoundsKey, so each monitor layout gets its own saved entry.
 * ShowDialog brackets the modal loop with Activate and Deactivate, which maintain the
 * view-model-to-view map that EndDialog, ParentChain and Navigate look up. Placement code relies
 * on GetWorkingAreas putting the whole virtual screen at index 0 and the primary area at index 1.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Navigation;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using Application = System.Windows.Application;
using Path = System.IO.Path;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    public class WPFUIVisualizerService : IUIVisualizerService, IMessagingService
    {
        /// <summary>
        /// Returns the saved bounds for a key from GenerateWindowBoundsKey; SetWindowBounds treats
        /// Rect.Empty as nothing saved and falls back to the window's own placement.
        /// </summary>
        public delegate Rect LoadWindowBoundsDelegate(string windowsBoundsKey);
        /// <summary>
        /// Receives the window's RestoreBounds when it closes, under the same layout-specific key
        /// the loader is asked for.
        /// </summary>
        public delegate void SaveWindowBoundsDelegate(string windowsBoundsKey, Rect restoreBounds);

        /// <summary>
        /// Shared instance; its constructor has already registered the message box view, so Show
        /// and Invoke work on it without further setup.
        /// </summary>
        public static readonly WPFUIVisualizerService Default = new WPFUIVisualizerService();

        /// <summary>
        /// Used both as the reflected property name on navigated content and as the binding path
        /// for the wrapping Page's Title.
        /// </summary>
        private const string TitlePropertyName = "Title";
        /// <summary>
        /// Key to Window subclass, filled by Register; every read and write takes a lock on the
        /// dictionary itself.
        /// </summary>
        private readonly IDictionary<string, Type> m_RegisteredWindows;
        /// <summary>
        /// Maps a view model to the one view currently showing it, so EndDialog, ParentChain and
        /// Navigate can reach the window from the view model alone.
        /// </summary>
        private readonly IDictionary<object, object> m_DataContextWindows;

        /// <summary>
        /// Optional; when null, SetWindowBoundsEvents hooks no Closing handler and nothing is
        /// saved.
        /// </summary>
        public SaveWindowBoundsDelegate SaveWindowBounds { get; set; }
        /// <summary>
        /// Optional; when null, no saved bounds are applied and the window keeps its own startup
        /// placement.
        /// </summary>
        public LoadWindowBoundsDelegate LoadWindowBounds { get; set; }

        public WPFUIVisualizerService()
        {
            m_RegisteredWindows = new Dictionary<string, Type>();
            m_DataContextWindows = new Dictionary<object, object>();
            // Built-in registration that Show and Invoke depend on; registering the same key again
            // elsewhere would throw from Dictionary.Add.
            Register(MessageBoxViewKey, typeof(MessageBoxView));
        }

        private const string MessageBoxViewKey = "WPFUIVisualizerService.MessageBox";

        /// <summary>
        /// Shrinks size first, then moves the rectangle inside the area. Example: X=1800, Width=400
        /// in an area X=0, Width=1920 gives right edge 2200 &gt; 1920, so X becomes 1920-400=1520.
        /// </summary>
        public static void LimitBoundsToWorkingArea(ref Rect bounds, System.Drawing.Rectangle workingArea)
        {
            // Limit size to working area
            if (bounds.Width > workingArea.Width)
                bounds.Width = workingArea.Width;
            // Because size was clamped first, the later move can never push the left or top edge
            // outside the area.
            if (bounds.Height > workingArea.Height)
                bounds.Height = workingArea.Height;

            // Limit location to working area
            if (bounds.X < workingArea.X)
                bounds.X = workingArea.X;
            else if (bounds.X + bounds.Width > workingArea.X + workingArea.Width)
                bounds.X = workingArea.X + workingArea.Width - bounds.Width;
            // Same rule vertically; a window above the area snaps to its top, one running past the
            // bottom is shifted up by the overflow.
            if (bounds.Y < workingArea.Y)
                bounds.Y = workingArea.Y;
            else if (bounds.Y + bounds.Height > workingArea.Y + workingArea.Height)
                bounds.Y = workingArea.Y + workingArea.Height - bounds.Height;
        }

        /// <summary>
        /// Computes one target rectangle from saved bounds or the window's current values, clamps
        /// it to a working area, then writes it back to the window. Called once before showing and
        /// again on ContentRendered.
        /// </summary>
        private void SetWindowBounds(Window window, Rect restoreBounds, bool restoreTopLeftOnly)
        {
            // With nothing saved and CenterOwner, WPF's own owner-centred placement is left
            // untouched.
            if (restoreBounds.IsEmpty && window.WindowStartupLocation == WindowStartupLocation.CenterOwner)
                return;

            // Split enabled so that a single ultra-wide monitor counts as two halves here.
            var screens = GetWorkingAreas(true);

            // Count 2 means one ordinary monitor (virtual plus its working area), so that working
            // area is used; with more entries restored bounds are clamped to the whole virtual
            // screen, letting them land on any monitor.
            var workingArea = screens.Count == 2 ? screens[1] : screens[0];

            var bounds = new Rect();

            if (restoreBounds.IsEmpty)
            {
                // Without saved bounds the primary area (always index 1) is used, so new windows
                // stay on the primary monitor or primary half.
                workingArea = screens[1];

                // When screens > 2, place window in primary/working area when using "center screen"
                if (screens.Count > 2 && window.WindowStartupLocation == WindowStartupLocation.CenterScreen)
                {
                    // Centres in the primary area instead of the whole virtual screen. Example:
                    // area X=0, Width=1920, window Width=800 gives X=(1920-800)/2=560.
                    bounds.X = workingArea.X + (workingArea.Width - window.Width) / 2;
                    bounds.Y = workingArea.Y + (workingArea.Height - window.Height) / 2;
                    bounds.Width = window.Width;
                    bounds.Height = window.Height;
                }
                // Use standard placement
                else
                {
                    // Starts from whatever Left, Top, Width and Height the window has; the clamp
                    // below still pulls it onto the primary area.
                    bounds.X = window.Left;
                    bounds.Y = window.Top;
                    bounds.Width = window.Width;
                    bounds.Height = window.Height;
                }
            }
            // Only restoring the Top-Left and rest is set from the window
            else if (restoreTopLeftOnly)
            {
                // Only position is restored; size comes from the window, and the clamp keeps it on
                // screen with that size.
                bounds.X = restoreBounds.X;
                bounds.Y = restoreBounds.Y;
                bounds.Width = window.Width;
                bounds.Height = window.Height;
            }
            // Restoring Size as well
            else
            {
                // Reset top-left (or top-right?) to allow complete restore
                window.WindowStartupLocation = WindowStartupLocation.Manual;
                // For auto-sized dimensions the saved size is ignored and the window is centred on
                // where the saved rectangle was in that direction.
                switch (window.SizeToContent)
                {
                    // Size to window content
                    case SizeToContent.Height:
                        // Height follows content, so it is centred vertically in the saved
                        // rectangle. Example: saved Y=100, Height=600, window Height=400 gives
                        // Y=100+300-200=200.
                        bounds.X = restoreBounds.X;
                        bounds.Y = restoreBounds.Y + restoreBounds.Height / 2 - window.Height / 2;
                        bounds.Width = restoreBounds.Width;
                        bounds.Height = window.Height;
                        break;
                    // Width follows content, so it is centred horizontally in the saved rectangle
                    // while the saved top and height are kept.
                    case SizeToContent.Width:
                        bounds.X = restoreBounds.X + restoreBounds.Width / 2 - window.Width / 2;
                        bounds.Y = restoreBounds.Y;
                        bounds.Width = window.Width;
                        bounds.Height = restoreBounds.Height;
                        break;
                    // Both dimensions follow content, so only the saved rectangle's centre point
                    // is kept.
                    case SizeToContent.WidthAndHeight:
                        bounds.X = restoreBounds.X + restoreBounds.Width / 2 - window.Width / 2;
                        bounds.Y = restoreBounds.Y + restoreBounds.Height / 2 - window.Height / 2;
                        bounds.Width = window.Width;
                        bounds.Height = window.Height;
                        break;
                    // Manual size - use restored size
                    case SizeToContent.Manual:
                    // Manual and any other value take the saved rectangle as-is.
                    default:
                        bounds.X = restoreBounds.X;
                        bounds.Y = restoreBounds.Y;
                        bounds.Width = restoreBounds.Width;
                        bounds.Height = restoreBounds.Height;
                        break;
                }
            }

            // Final clamp keeps restored windows visible after a monitor is removed or the
            // resolution shrinks.
            LimitBoundsToWorkingArea(ref bounds, workingArea);

            // Setting Left, Top, Width and Height on a window with SizeToContent enabled makes WPF
            // switch it to Manual.
            window.Left = bounds.Left;
            window.Top = bounds.Top;
            window.Width = bounds.Width;
            window.Height = bounds.Height;
        }



        /// <summary>
        /// Returns at least two rectangles: index 0 the whole virtual screen, index 1 the primary
        /// working area or its left half, then the other monitors or the right half.
        /// </summary>
        public static List<System.Drawing.Rectangle> GetWorkingAreas(bool splitOnHugeWidth)
        {
            // Virtual screen values are WPF device-independent units cast to int, while the
            // entries added below are Windows Forms working areas.
            var screens = new List<System.Drawing.Rectangle> { new System.Drawing.Rectangle { X = (int)SystemParameters.VirtualScreenLeft, Y = (int)SystemParameters.VirtualScreenTop, Width = (int)SystemParameters.VirtualScreenWidth, Height = (int)SystemParameters.VirtualScreenHeight } };
            
            // Multiple monitors
            if (System.Windows.Forms.Screen.AllScreens.Length > 1)
            {
                // Place primary display first (so it is [1], not [2])
                screens.AddRange(System.Windows.Forms.Screen.AllScreens.OrderByDescending(screen => screen.Primary)
                                            .Select(screen => screen.WorkingArea));
            }
            // Single monitor
            else
            {
                // Working area excludes the taskbar and docked toolbars, unlike the virtual screen
                // entry.
                var workingArea = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
                // At least add a primary (working area) 
                // When the VirtualScreen is at least twice as wide as high, split the virtual screen in two
                if (splitOnHugeWidth && SystemParameters.VirtualScreenWidth >= 2 * SystemParameters.VirtualScreenHeight)
                {
                    // Halves the working area, with any odd pixel going to the secondary half.
                    // Example: 3841 wide gives 1920 at X, then 1921 starting at X+1920.
                    var primaryScreen = new System.Drawing.Rectangle { X = workingArea.X, Y = workingArea.Y, Width = workingArea.Width/2, Height = workingArea.Height };
                    var secondaryScreen = new System.Drawing.Rectangle { X = primaryScreen.X + primaryScreen.Width, Y = workingArea.Y, Width = workingArea.Width-primaryScreen.Width, Height = workingArea.Height };
                    screens.Add(primaryScreen);
                    screens.Add(secondaryScreen);
                }
                // Add only wide primary
                else
                    screens.Add(workingArea);
            }
            return screens;
        }

        /// <summary>
        /// Builds a key that changes with the monitor layout, so each configuration gets its own
        /// saved bounds. Example: key "Main" on one 1920x1080 screen with taskbar gives
        /// "WindowBounds.Main.1m.v(1920x1080)@(0,0)p(1920x1040)@(0,0)".
        /// </summary>
        public static string GenerateWindowBoundsKey(string windowKey)
        {
            var sb = new StringBuilder("WindowBounds.", 256);
            sb.Append(windowKey)
              .Append('.')
              .Append(System.Windows.Forms.SystemInformation.MonitorCount.ToString(CultureInfo.InvariantCulture))
              .Append("m.");

            // Splitting is off here, so a wide single monitor yields one 'p' entry, matching what
            // actually exists rather than the halves used for placement.
            var workingAreas = GetWorkingAreas(false);
            for (int i = 0; i < workingAreas.Count; i++)
            {
                // Letters follow GetWorkingAreas' order: index 0 virtual, 1 primary, the rest
                // secondary.
                switch (i)
                {
                    case 0:
                        sb.Append('v'); // virtual
                        break;
                    case 1:
                        sb.Append('p'); // primary monitor
                        break;
                    default:
                        sb.Append('s'); // secondary monitor
                        break;
                }
                var screen = workingAreas[i];
                // Invariant culture keeps the key identical whatever the user's number formatting.
                sb.Append('(')
                  .Append(screen.Width.ToString(CultureInfo.InvariantCulture))
                  .Append('x')
                  .Append(screen.Height.ToString(CultureInfo.InvariantCulture))
                  .Append(")@(")
                  .Append(screen.X.ToString(CultureInfo.InvariantCulture))
                  .Append(',')
                  .Append(screen.Y.ToString(CultureInfo.InvariantCulture))
                  .Append(')');
            }
            // Capacity 256 is only an initial buffer; longer keys still grow the builder.
            return sb.ToString();
        }

        /// <summary>
        /// Applies saved bounds immediately, reapplies them once content has rendered, and saves
        /// RestoreBounds on Closing; both save and load use the same layout-specific key.
        /// </summary>
        private void SetWindowBoundsEvents(string savedBoundsName, Window win, bool restoreTopLeftOnly)
        {
            // Save the window-restore settings when the window closes
            bool hasLoadWindowCallback = LoadWindowBounds != null; // Without this, the original restore-bounds can't be restored!
            // Saving is independent of loading, so bounds can be recorded even when no loader is
            // set.
            bool hasSaveWindowCallback = SaveWindowBounds != null;
            if (hasLoadWindowCallback)
            {
                // Loaded once here and captured by the ContentRendered handler, so both
                // applications use the same rectangle.
                var restoreBounds = LoadWindowBounds(GenerateWindowBoundsKey(savedBoundsName));
                // Captured before the first apply, because a full restore switches
                // WindowStartupLocation to Manual.
                var originalWindowStartupLocation = win.WindowStartupLocation;
                // First apply positions the window before it becomes visible.
                SetWindowBounds(win, restoreBounds, restoreTopLeftOnly);


                // "ContentRendered" seems like a good place to restore the sizes: 
                // * visible (but content not drawn: camera alert webcam 4-views, we don't wan't a long blank period)
                // * sizing seems to work well (dual monitor, WPF window resizing, automatic sizing etc. are polite to each other)
                //
                // Earlier alternatives:
                // Loaded: Resize is botched: the MapWindow resizes twice, ending up with a tall window, and then
                // re-resizing to maximum height. But can't just restore sizes without bounds.
                //
                // SourceInitialized: Too early, sizing doesn't work (window is even invisible?)
                //
                // SizeChanged: Sizing fails when window is resizes to NaN (Infinity?). Keep a flag to only apply the bounds once
                win.ContentRendered += 
                    delegate(object sender, EventArgs e)
                        {
                            // Restore the normal WindowStartupLocation setting
                            win.WindowStartupLocation = originalWindowStartupLocation;
                            // Reapplied after rendering because sizing before then is overridden;
                            // the original startup location is put back first so the same branch
                            // logic runs as on the first pass.
                            SetWindowBounds(win, restoreBounds, restoreTopLeftOnly);
                        };
            }
            // RestoreBounds is saved rather than Left and Top, so a maximised or minimised window
            // stores its normal rectangle.
            if (hasSaveWindowCallback)
                win.Closing +=
                    delegate(object sender, System.ComponentModel.CancelEventArgs e)
                        {
                            // Key is regenerated at close, so moving to a different monitor layout
                            // while open saves under the new layout.
                            SaveWindowBounds(GenerateWindowBoundsKey(savedBoundsName), win.RestoreBounds);
                        };
        }

        /// <summary>
        /// Returns null when the key is not registered; callers decide whether that is an error.
        /// </summary>
        private Window CreateWindow(string savedBoundsName, string key, object dataContext, bool setOwner, bool isModal, bool restoreTopLeftOnly = false)
        {
            // Null or empty key throws before any lookup.
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key");
            }
            Type winType;
            // Lock covers only the lookup; the window is created outside it.
            lock (m_RegisteredWindows)
            {
                if (!m_RegisteredWindows.TryGetValue(key, out winType))
                    return null;
            }
            // Registered types are checked in Register to derive from Window, so this cast holds;
            // the type needs a public parameterless constructor.
            var win = (Window)Activator.CreateInstance(winType);
            // Owner is set only on request; GetNamedWindow passes false, ShowDialog passes true.
            if (setOwner) // Camera alert windows are set to "Top level" (because our MainWindow might be deactivated/invisible, and then camera alert windows are far in the background)
            {
                // Setting the Owner to the Main window results in other behaviour than we want:
                // * If your Main window is on a different monitor than another window that is DialogResult=true, Dialog=false
                //   it will stay on that screen (MakeVisible = MainWindow.Activate(), which is blocked by the other window)
                // * When a dialog is open (bitmap viewer MrzBitmapWindow), our Add/Remove camera alert windows that are
                //   owned through the dialog use IsVisibleChanged for Add, Closing for Remove, and the dialog blocks these
                //   events for a while (resulting in an exception).
                try
                {
                    // Any exception here is swallowed and the window opens without an owner.
                    win.Owner = Application.Current.MainWindow;
                }
                catch {}
            }
            // DataContext is set before the bounds events are hooked and before anything is shown.
            win.DataContext = dataContext;
            SetWindowBoundsEvents(savedBoundsName, win, restoreTopLeftOnly);
            return win;
        }

        /// <summary>
        /// Key must be unique; Dictionary.Add throws ArgumentException on a duplicate.
        /// </summary>
        public void Register(string key, Type windowType)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key");
            }
            if (windowType == null)
            {
                throw new ArgumentNullException("winType");
            }
            // Rejects non-Window types early so CreateWindow's cast cannot fail.
            if (!typeof(Window).IsAssignableFrom(windowType))
            {
                throw new ArgumentException("windowType must be of type Window", "windowType");
            }
            lock (m_RegisteredWindows)
            {
                m_RegisteredWindows.Add(key, windowType);
            }
        }

        /// <summary>
        /// Returns false when the key was not registered.
        /// </summary>
        public bool Unregister(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException("key");
            }
            lock (m_RegisteredWindows)
            {
                return m_RegisteredWindows.Remove(key);
            }
        }

        /// <summary>
        /// Runs ShowDialog on the application's dispatcher thread and blocks the caller until the
        /// dialog closes.
        /// </summary>
        public bool? InvokeDialog(string savedBoundsName, string title, string key, object dataContext, double? width = null, double? height = null, System.Windows.Threading.DispatcherPriority dispatcherPriority = System.Windows.Threading.DispatcherPriority.Normal)
        {
            // Always the application dispatcher, not the calling thread's, so background threads
            // can open dialogs.
            var currentDispatcher = Application.Current.Dispatcher;
            // Same thread: don't invoke
            if (currentDispatcher.CheckAccess())
                return ShowDialog(savedBoundsName, title, key, dataContext, width, height);

            // Stays false if the invoke does not run the delegate.
            bool? rv = false;
            currentDispatcher.Invoke(
                (Action)delegate { rv = ShowDialog(savedBoundsName, title, key, dataContext, width, height); }, 
                dispatcherPriority);
            return rv;
        }


        /// <summary>
        /// Returns false for an unknown key, otherwise the window's own dialog result.
        /// </summary>
        public bool? ShowDialog(string savedBoundsName, string title, string key, object dataContext, double? width = null, double? height = null)
        {
            // Owned by the main window; modal behaviour comes from Window.ShowDialog below.
            Window win = CreateWindow(savedBoundsName, key, dataContext, true, true);
            if (win == null)
            {
                return false;
            }
            bool? dialogResult;
            try
            {
                // Title and size are applied before Activate, so a failure there leaves no view
                // model mapping to remove.
                SetWindowAttributes(win, title, width, height);
                Activate(win, dataContext);
                dialogResult = win.ShowDialog();
            }
            finally
            {
                // Runs even if ShowDialog throws, so the view model is freed for the next dialog.
                Deactivate(win, dataContext);
            }
            return dialogResult;
        }

        /// <summary>
        /// Width or height of -1 means 90% of the primary screen and centre placement; other values
        /// are capped at the primary screen. Example: 1920 wide with -1 gives 1728.
        /// </summary>
        private static void SetWindowAttributes(Window window, string title, double? width, double? height)
        {
            // Primary screen only, in device-independent units; a window on a larger secondary
            // monitor is still capped to these values.
            var screenWidth = SystemParameters.PrimaryScreenWidth;
            var screenHeight = SystemParameters.PrimaryScreenHeight;
            if (title != null)
            {
                window.Title = title;
            }
            if (width.HasValue)
            {
                // An explicit size turns off auto-sizing, otherwise WPF would resize to content
                // and ignore it.
                window.SizeToContent = SizeToContent.Manual;
                if (width == -1)
                {
                    window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    window.Width = screenWidth * 9.0 / 10.0;
                }
                else
                    window.Width = Math.Min(width.Value, screenWidth);
            }
            if (height.HasValue)
            {
                window.SizeToContent = SizeToContent.Manual;
                if (height == -1)
                {
                    window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    window.Height = screenHeight * 9.0 / 10.0;
                }
                else
                    window.Height = Math.Min(height.Value, screenHeight);
            }
            // Caps applied on every call, even when no size is given.
            window.MaxWidth = screenWidth;
            window.MaxHeight = screenHeight;
        }

        /// <summary>
        /// Setting DialogResult on a window shown with ShowDialog closes it and makes ShowDialog
        /// return this value.
        /// </summary>
        public void EndDialog(object dataContext, bool? dialogResult)
        {
            object win;
            // Throws when the view model is not currently mapped through Activate, as it is during
            // ShowDialog.
            if (m_DataContextWindows.TryGetValue(dataContext, out win))
            {
                var w = win as Window;
                if (w == null)
                {
                    throw new Exception(string.Format("I am expecting a Window type here, not a {0}", win.GetType()));
                }
                w.DialogResult = dialogResult;
            }
            else
            {
                throw new Exception("Can't match data context to dialog window");
            }
        }

        /// <summary>
        /// Runs on the calling thread; the view model's Reply is read after the modal window
        /// closes.
        /// </summary>
        public MessageBoxReply Show(MessageBoxKind kind, MessageBoxReply reply, string message, string caption)
        {
            var messageBox = new MessageBoxViewModel(kind, reply, message);
            // Every message box shares the "MessageBox" saved-bounds key.
            ShowDialog("MessageBox", caption, MessageBoxViewKey, messageBox);
            return messageBox.Reply;
        }

        /// <summary>
        /// Thread-agnostic variant that marshals to the UI dispatcher through InvokeDialog.
        /// </summary>
        public MessageBoxReply Invoke(MessageBoxKind kind, MessageBoxReply reply, string message, string caption, System.Windows.Threading.DispatcherPriority dispatcherPriority = System.Windows.Threading.DispatcherPriority.Normal)
        {
            var messageBox = new MessageBoxViewModel(kind, reply, message);
            InvokeDialog("MessageBox", caption, MessageBoxViewKey, messageBox, dispatcherPriority: dispatcherPriority);
            return messageBox.Reply;
        }

        /// <summary>
        /// Lazily yields the view tied to a view model and then each visual parent up to the root.
        /// </summary>
        private IEnumerable<DependencyObject> ParentChain(object viewModel)
        {
            object node;

            // When the viewmodel itself is a dependency object (just one of us), use it
            if (viewModel is DependencyObject)
            {
                // A view model that is itself a DependencyObject is treated as its own view.
                node = viewModel;
            }
            // Alternatively, find the window's instance that is handling this ViewModel
            else if (!m_DataContextWindows.TryGetValue(viewModel, out node))
            {
                // Non-DependencyObject view models must have been mapped through Activate first.
                throw new Exception(
                    string.Format("A viewmodel using this function needs to attach the ActiveViewModel property to the view associated with it {0}",
                                  viewModel.GetType()));

            }

            // Although this window may "return" it's DataContext with VM.GetAssociatedViewModel(win), the parent is the thing we call navigate with, 
            // and that may be another control/content
            while (node is FrameworkContentElement && ((FrameworkContentElement)node).Parent != null)
            {
                // Content elements are not in the visual tree, so climb their logical Parent chain
                // to the top-most content element first.
                node = ((FrameworkContentElement)node).Parent;
            }

            // Visit next parents
            var visualTreeNode = node as DependencyObject;
            while (visualTreeNode != null)
            {
                // The starting node is yielded before its parents, so a match on the view itself
                // is found first.
                yield return visualTreeNode;

                // Ends when the visual root's parent is null.
                visualTreeNode = VisualTreeHelper.GetParent(visualTreeNode);
            }
        }

        // Not used yet
        [Obsolete("Not used (yet)")] 
        public void BubbleMessage(object myViewModel, MessageArgs messageArgs)
        {
            // Stops at the first active view model that marks the message handled; nodes without
            // one are skipped.
            foreach (DependencyObject node in ParentChain(myViewModel))
            {
                // Reads the view model attached to this node through VM's attached property.
                var vm = VM.GetActiveViewModel(node);
                if (vm != null)
                {
                    vm.ReceiveMessage(messageArgs);
                    if (messageArgs.Handled)
                        break;
                }
            }
        }

        /// <summary>
        /// Navigates the nearest Frame with the given name among the view and its visual parents;
        /// returns false when none matches.
        /// </summary>
        public bool Navigate(object myViewModel, string frameName, object content)
        {
            if (myViewModel == null)
            {
                throw new ArgumentNullException("myViewModel");
            }
            if (content == null)
            {
                throw new ArgumentNullException("content");
            }
            // Find the navigator that is in our path (for this window or other controls (like camera photo view 200304013)
            foreach (DependencyObject node in ParentChain(myViewModel))
            {
                // Names must match exactly; a null frameName matches only unnamed frames.
                var frame = node as Frame;
                if (frame != null && frame.Name == frameName)
                {
                    // If needed, wrap a plain ViewModel in a page
                    if (!(content is Page))
                    {
                        // Binding Content to "." shows the view model itself, with its view chosen
                        // by data templates.
                        var paged = new Page {DataContext = content};
                        paged.SetBinding(Page.ContentProperty, ".");
                        // The Title binding is added only when a readable public instance Title
                        // exists, avoiding a binding error otherwise.
                        var titleProperty = content.GetType().GetProperty(TitlePropertyName, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.FlattenHierarchy);
                        if (titleProperty != null && titleProperty.CanRead)
                            paged.SetBinding(Page.TitleProperty, TitlePropertyName);
                        content = paged;
                    }
                    
                    // Shows the navigation bar so the user can go back after the first navigation.
                    frame.NavigationUIVisibility = NavigationUIVisibility.Visible; // Enable back navigation (200304013)
                    // Result is Frame.Navigate's, which reports whether navigation started.
                    return frame.Navigate(content);
                }
            }
            return false;
        }

        /// <summary>
        /// Maps a view model to its view, allowing one view per view model; activating the same
        /// pair again does nothing.
        /// </summary>
        public void Activate(object view, object viewModel)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }
            object currentWin;
            if (m_DataContextWindows.TryGetValue(viewModel, out currentWin))
            {
                // One to one mapping between windows and view-models
                if (!ReferenceEquals(currentWin, view))
                {
                    // A second, different view for an already mapped view model is refused.
                    throw new Exception(string.Format("More than one view instance associated with this viewmodel ({0}", viewModel.GetType()));
                }
            }
            else
            {
                // Entry stays until Deactivate is called with the same view.
                m_DataContextWindows.Add(viewModel, view);
            }
        }

        /// <summary>
        /// Removes the mapping only for the view that owns it; an unmapped view model is ignored.
        /// </summary>
        public void Deactivate(object view, object viewModel)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModel");
            }
            object currentWin;
            if (m_DataContextWindows.TryGetValue(viewModel, out currentWin))
            {
                if (ReferenceEquals(currentWin, view))
                {
                    m_DataContextWindows.Remove(viewModel);
                }
                else
                {
                    // A different view cannot remove another view's mapping.
                    throw new Exception(string.Format("Another view instance of type {0} associated with viewModel {1} is trying to deactivate", currentWin.GetType(), viewModel.GetType()));
                }
            }
        }

        /// <summary>
        /// Returns the view model of an open window with this Name, or creates the window from the
        /// registered key; with neither, returns null.
        /// </summary>
        public WindowViewModel GetNamedWindow(string name, string key = null, double? width = null, double? height = null, bool restoreTopLeftOnly = false)
        {
            // Searches only the application's own open windows, by exact Name.
            var theWindow = Application.Current.Windows.Cast<Window>().Where(w => w.Name == name).FirstOrDefault();
            WindowViewModel rv;
            if (theWindow == null)
            {
                if (key == null)
                    return null;
                // Open the key, save the window
                rv = new WindowViewModel();
                theWindow = CreateWindow(name, key, rv, false, false, restoreTopLeftOnly); // start-up camera windows open at Top Level
                // Name is set so later calls find this window.
                theWindow.Name = name;
                // Title stays null, so the window keeps the title defined on its type.
                SetWindowAttributes(theWindow, null, width, height); // width == Infinity produces NaN width (window invisible)
            }
            else
            {
                // An existing window must carry a WindowViewModel as DataContext, otherwise
                // InvalidOperationException.
                rv = theWindow.DataContext as WindowViewModel; // Return previous DataContext
                if (rv == null)
                    throw new InvalidOperationException();
            }
            // A minimised window is restored so Activate brings it into view.
            if (theWindow.WindowState == WindowState.Minimized)
                theWindow.WindowState = WindowState.Normal;
            theWindow.Activate();
            return rv;
        }

        /// <summary>
        /// Synchronous call on the application dispatcher; returns the delegate's result.
        /// </summary>
        public object ApplicationDispatcherInvoke(Delegate method, System.Windows.Threading.DispatcherPriority priority = System.Windows.Threading.DispatcherPriority.Normal, params object[] args)
        {
            return Application.Current.Dispatcher.Invoke(method, priority, args);
        }

        /// <summary>
        /// Queues the delegate and returns immediately with an operation for awaiting or
        /// cancelling.
        /// </summary>
        public System.Windows.Threading.DispatcherOperation ApplicationDispatcherBeginInvoke(Delegate method, System.Windows.Threading.DispatcherPriority priority = System.Windows.Threading.DispatcherPriority.Normal, params object[] args)
        {
            return Application.Current.Dispatcher.BeginInvoke(method, priority, args);
        }
    }
}
