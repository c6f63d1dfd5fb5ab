/*
 * Declares callbacks that a window's activation, closing, closed and deactivation events can be
 * forwarded to.
 */
using System;
using System.ComponentModel;

namespace SynoVex.Utility.ViewModels
{
    public interface IWindowViewEventHandler
    {
        void OnActivated(EventArgs e);
        void OnClosing(CancelEventArgs e);
        void OnClosed(EventArgs e);
        void OnDeactivated(EventArgs e);
    }
}
