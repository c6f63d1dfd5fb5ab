/*
 * Busy spinner: on load it draws nine fading dots on a circle, and while the control is visible a
 * dispatcher timer rotates them 36 degrees per tick. Visibility follows IsShown through a binding,
 * and the visibility-change handler starts or stops the timer; unloading also stops it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using System.Windows.Shapes;
using System.Windows.Media;

namespace SynoVex.Welnolia.Refonte.Views
{
    /// <summary>
    /// The circular progress bar
    /// </summary>
    public partial class CircularProgressBar : UserControl
    {
        #region Member Data
        
        private readonly DispatcherTimer m_AnimationTimer;
        /// <summary>Define the IsShown property</summary>
        public static readonly DependencyProperty IsShownProperty =
            DependencyProperty.Register("IsShown", typeof(bool), typeof(CircularProgressBar), new UIPropertyMetadata(false));
        #endregion // Member Data

        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public CircularProgressBar()
        {
            this.InitializeComponent();
            // Setup the animation and create a binding on the visibility for the animation
            m_AnimationTimer = new DispatcherTimer(DispatcherPriority.ContextIdle, this.Dispatcher);
            // ContextIdle ticks wait until the dispatcher has nothing more urgent; 75 ms per
            // 36-degree step makes a full turn about 750 ms.
            m_AnimationTimer.Interval = TimeSpan.FromMilliseconds(75);

            // Binds Visibility to IsShown on this control: true gives Visible, false gives
            // Collapsed.
            var binding = new Binding(CircularProgressBar.IsShownProperty.Name)
            {
                Source = this,
                Converter = new System.Windows.Controls.BooleanToVisibilityConverter()
            };

            this.SetBinding(VisibilityProperty, binding);
        }
        #endregion // Constructor

        #region Public Properties
        /// <summary>
        /// Gets/sets the IsShown
        /// </summary>
        public bool IsShown
        {
            get { return (bool)GetValue(IsShownProperty); }
            set { SetValue(IsShownProperty, value); }
        }
        #endregion // Public Properties

        #region Private Helpers
        
        private void Start()
        {
            // Attached here and detached in Stop, so each Start/Stop pair leaves no extra
            // subscription.
            m_AnimationTimer.Tick += HandleAnimationTick;
            m_AnimationTimer.Start();
        }

        private void Stop()
        {
            m_AnimationTimer.Stop();
            m_AnimationTimer.Tick -= HandleAnimationTick;
        }

        private void HandleAnimationTick(object sender, EventArgs e)
        {
            // Modulo keeps the angle within 0..324: after ten ticks, 324 + 36 wraps to 0.
            SpinnerRotate.Angle = (SpinnerRotate.Angle + 36) % 360;
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            const double size = 20;

            double i = 0;
            double opacity = 1;
            const int dotsCount = 9;

            for (int j = 0; j < dotsCount; j++)
            {
                var ellipse = new Ellipse
                {
                    Width = size,
                    Height = size,
                    Stretch = Stretch.Fill,
                    Fill = Brushes.Black,
                    Opacity = opacity
                };
                // Dot i sits at PI + i/10 of a turn on a radius-50 circle around (50,50), placed
                // by the ellipse's top-left corner: i=0 gives Left 50, Top 0; i=1 gives about Left
                // 20.6, Top 9.5. Ten slots for nine dots leave one gap.
                ellipse.SetValue(Canvas.LeftProperty, 50 + Math.Sin(Math.PI + i / 10.0 * 2 * Math.PI) * 50);
                ellipse.SetValue(Canvas.TopProperty, 50 + Math.Cos(Math.PI + i / 10.0 * 2 * Math.PI) * 50);

                C.Children.Add(ellipse);
                i += 1;
                // Opacity runs 1, 0.9, ... 0.2 over the nine dots.
                opacity -= 0.1;
            }
        }

        private void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            Stop();
        }

        private void HandleVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // In design mode - return
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            // NewValue is unboxed as bool, so the event wired here must carry a bool value.
            bool isVisible = (bool)e.NewValue;

            if (isVisible)
                Start();
            else
                Stop();
        }

        #endregion // Private Helpers
    }
}
