/*
 * Progress window that shows the wait cursor while it is active and can pull keyboard focus back
 * to the element recorded when focus last entered or moved within it. The parent constructor
 * centers the window and can turn that refocusing off.
 */
using System.Windows;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.UIControls
{
	/// <summary>
	/// Interaction logic for SimpleProgressWindow.xaml
	/// </summary>
	public partial class SimpleProgressWindow : Window
	{
        private IInputElement m_PrevKeyboardFocus;
        private readonly bool m_DesactivateAutoFocus;
		public SimpleProgressWindow()
		{
			this.InitializeComponent();
		}

        public SimpleProgressWindow(FrameworkElement parent, bool desactivateAutoFocus = false)
            : this()
        {
            Utils.CenterOnParent(this, parent);
            m_DesactivateAutoFocus = desactivateAutoFocus;
        }

        protected override void OnActivated(System.EventArgs e)
        {
            base.OnActivated(e);
            Mouse.OverrideCursor = Cursors.Wait;
        }

        protected override void OnClosed(System.EventArgs e)
        {
            // Setting null removes the application-wide cursor override, whatever set it.
            Mouse.OverrideCursor = null;
            base.OnClosed(e);
        }

        private void Window_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            m_PrevKeyboardFocus = e.OldFocus;
        }

        private void Window_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Focus is restored later through the dispatcher, after the current focus change
            // finishes, rather than inside this handler.
            if (e.NewFocus != m_PrevKeyboardFocus && !m_DesactivateAutoFocus)
                Application.Current.Dispatcher.BeginInvoke(new System.Action(() => Keyboard.Focus(m_PrevKeyboardFocus)));
        }
	}
}
