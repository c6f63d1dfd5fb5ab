/*
 * Window view model exposing content, enabled state, title and visibility as notified properties,
 * and relaying the view's activation and closing events through IWindowViewEventHandler to its own
 * public events.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace SynoVex.Utility.ViewModels
{
    public class WindowViewModel : ViewModelBase, IWindowViewEventHandler
    {
        private object m_Content;
        private bool m_IsEnabled;
        private string m_Title;
        private Visibility m_Visibility;
        public WindowViewModel()
        {
            // Defaults go through the setters, so each value that differs from the field raises
            // its change notification during construction.
            IsEnabled = true;
            Title = "";
            Visibility = Visibility.Visible;
        }

        public object Content
        {
            get
            {
                return m_Content;
            }
            set
            {
                if (value != m_Content)
                {
                    m_Content = value;
                    OnPropertyChanged("Content");
                }
            }
        }
        public bool IsEnabled
        {
            get
            {
                return m_IsEnabled;
            }
            set
            {
                if (value != m_IsEnabled)
                {
                    m_IsEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }
        }
        public string Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                if (value != m_Title)
                {
                    m_Title = value;
                    OnPropertyChanged("Title");
                }
            }
        }
        public Visibility Visibility
        {
            get
            {
                return m_Visibility;
            }
            set
            {
                if (value != m_Visibility)
                {
                    m_Visibility = value;
                    OnPropertyChanged("Visibility");
                }
            }
        }

        /// <summary>
        /// Each event starts with an empty handler, so it is never null and can be raised without a
        /// check.
        /// </summary>
        public event EventHandler Activated = (d,e) => { };
         public event CancelEventHandler Closing = (d,e) => { };
        public event EventHandler Closed = (d,e) => { };
        public event EventHandler Deactivated = (d,e) => { };

        /// <summary>
        /// Explicit implementations, reachable only through an IWindowViewEventHandler reference;
        /// each forward passes null as the sender.
        /// </summary>
        void IWindowViewEventHandler.OnActivated(EventArgs e)
        {
            Activated(null, e);
        }
        /// <summary>
        /// All Closing handlers receive the same CancelEventArgs instance, so a Cancel set by one
        /// is seen by later handlers and by the caller.
        /// </summary>
        void IWindowViewEventHandler.OnClosing(CancelEventArgs e)
        {
            Closing(null, e);
        }
        void IWindowViewEventHandler.OnClosed(EventArgs e)
        {
            Closed(null, e);
        }
        void IWindowViewEventHandler.OnDeactivated(EventArgs e)
        {
            Deactivated(null, e);
        }
    }
}
