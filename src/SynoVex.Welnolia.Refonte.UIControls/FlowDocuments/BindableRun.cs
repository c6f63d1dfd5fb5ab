/*
 * A Run whose text can come from a binding. BoundText is a dependency property, and its change
 * callback copies each new value into Run.Text, so a binding on BoundText updates the displayed
 * text.
 */
using System.Windows;
using System.Windows.Documents;

namespace SynoVex.Welnolia.Refonte.UIControls.FlowDocuments
{
    /// <summary>
    /// Un Run dont le texte peut être exposé via du databinding
    /// </summary>

    public class BindableRun : Run
    {
        #region BoundText Dependency Property

        public static readonly DependencyProperty BoundTextProperty =
            DependencyProperty.Register("BoundText", typeof(string), typeof(BindableRun),
                new PropertyMetadata(OnBoundTextChanged));

        private static void OnBoundTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Run target = (Run)d;
            string targetProperty = (string)e.NewValue;
            target.Text = targetProperty;
        }

        public string BoundText
        {
            get { return (string)GetValue(BoundTextProperty); }
            set { SetValue(BoundTextProperty, value); }
        }
        #endregion

        /// <summary>
        /// The new run is handed to Helpers.FixupDataContext before callers such as PresentCell set
        /// a DataContext or a binding on it.
        /// </summary>
        public BindableRun () { Helpers.FixupDataContext(this); }
    }
}
