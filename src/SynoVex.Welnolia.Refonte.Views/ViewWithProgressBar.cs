/*
 * A Grid that switches into a busy state while ShowProgressBar is true: it disables itself, shows
 * the wait cursor and adds a ProgressBar child whose width tracks its own width. Setting the flag
 * back to false removes the bar and restores input and the cursor. The bar is indeterminate unless
 * ProgressPercentage has a local value, in which case it runs from 0 to 100 and follows later
 * percentage changes. The static property-changed callbacks forward to instance methods. The
 * BackgroundTaskChanged handler copies the event's flag into ShowProgressBar and marks the event
 * handled.
 */
using SynoVex.Welnolia.Refonte.UIControls;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.Views
{
    public class ViewWithProgressBar : Grid
    {
        public static readonly DependencyProperty ShowProgressBarProperty = DependencyProperty.Register("ShowProgressBar", typeof(bool),
            typeof(ViewWithProgressBar), new UIPropertyMetadata(false, OnProgressChanged));

        public bool ShowProgressBar { get { return (bool)GetValue(ShowProgressBarProperty); } set { SetValue(ShowProgressBarProperty, value); } }

        /// <summary>
        /// No default is given, so the value starts at 0.0 until it is set.
        /// </summary>
        public static readonly DependencyProperty ProgressPercentageProperty = DependencyProperty.Register("ProgressPercentage", typeof(double),
            typeof(ViewWithProgressBar), new UIPropertyMetadata(OnProgressPercentageChanged));

        public double ProgressPercentage { get { return (double)GetValue(ProgressPercentageProperty); } set { SetValue(ProgressPercentageProperty, value); } }

        /// <summary>
        /// The bar currently in Children, or null while no bar is shown.
        /// </summary>
        private ProgressBar m_ProgressBar;

        private class ProgressBarWidthConverter : IValueConverter
        {
            public static ProgressBarWidthConverter Instance = new ProgressBarWidthConverter();
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                var width = (double)value;
                // Takes a third of the width, at least 100 but never more than the whole width:
                // 600 gives 200, 240 gives 100, and 60 gives 60.
                return Math.Min(Math.Max(width / 3, 100), width);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // The width binding is one-way, so converting back is never needed.
                throw new NotSupportedException();
            }
        }

        private void RemoveProgressBar()
        {
            if (m_ProgressBar != null)
            {
                Children.Remove(m_ProgressBar);
                // Clearing the field makes a later call do nothing and tells
                // OnProgressPercentageChanged that no bar is shown.
                m_ProgressBar = null;
            }
        }

        public void ViewWithProgressBar_BackgroundTaskChanged(object sender, BackgroundTaskChangedEventArgs e)
        {
            ShowProgressBar = e.BackgroundTask;
            e.Handled = true;
        }

        private void OnProgressChanged(bool show)
        {
            if (show)
            {
                IsEnabled = false;
                // Dropping any existing bar first keeps at most one bar in Children.
                RemoveProgressBar();
                m_ProgressBar = new ProgressBar
                {
                    Height = 20,
                    ToolTip = "Traitement en cours..."
                };
                
                // An unset percentage would otherwise show as an empty 0% bar, so only a locally
                // set or bound value gives a determinate bar.
                if (ReadLocalValue(ProgressPercentageProperty) == DependencyProperty.UnsetValue)
                {
                    m_ProgressBar.IsIndeterminate = true;
                }
                else
                {
                    m_ProgressBar.Minimum = 0;
                    m_ProgressBar.Maximum = 100;
                    m_ProgressBar.Value = ProgressPercentage;
                }

                // Binding to this grid's ActualWidth resizes the bar whenever the grid is resized.
                m_ProgressBar.SetBinding(WidthProperty,
                    new Binding(ActualWidthProperty.Name)
                    {
                        Source = this,
                        Converter = ProgressBarWidthConverter.Instance
                    });
                Children.Add(m_ProgressBar);
                Cursor = Cursors.Wait;
            }
            else
            {
                RemoveProgressBar();
                IsEnabled = true;
                Cursor = null;
            }
        }

        private void OnProgressPercentageChanged(double value)
        {
            // A percentage set while no bar is shown is not lost, because the next show reads
            // ProgressPercentage.
            if (m_ProgressBar != null)
            {
                m_ProgressBar.Value = value;
            }
        }

        /// <summary>
        /// Property metadata needs a static callback, so it casts the sender and passes along the
        /// new value.
        /// </summary>
        private static void OnProgressChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ViewWithProgressBar)d).OnProgressChanged((bool)e.NewValue);
        }

        private static void OnProgressPercentageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ViewWithProgressBar)d).OnProgressPercentageChanged((double)e.NewValue);
        }
    }
}
