/*
 * Shows an HTML string in a WebBrowser that sits inside a user control. The HtmlText dependency
 * property drives the content: each change passes through the static callback to the instance
 * handler, which navigates the browser to the new string.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    //! [HtmlView]
    /// <summary>
    /// Interaction logic for HtmlView.xaml
    /// </summary>
    public partial class HtmlView : UserControl
    {
        public HtmlView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Provide an empty string to clear the contents.
        /// </summary>
        public string HtmlText
        {
            get { return (string)GetValue(HtmlTextProperty); }
            set { SetValue(HtmlTextProperty, value); }
        }

        /// <summary>
        /// The default is null and the callback runs only when the value changes, so the browser is
        /// not navigated until HtmlText first gets a value other than null.
        /// </summary>
        public static readonly DependencyProperty HtmlTextProperty =
            DependencyProperty.Register(
                "HtmlText",
                typeof(string),
                typeof(HtmlView),
                new UIPropertyMetadata(null, OnHtmlTextChanged));

        private void OnHtmlTextChanged(DependencyPropertyChangedEventArgs e)
        {
            string htmlString = (string)e.NewValue;
            // A null or empty value is replaced by a minimal empty document, so clearing HtmlText
            // shows a blank page instead of the previous content.
            if (string.IsNullOrEmpty(htmlString))
                htmlString = "<html><head><title></title></head><body></body></html>";
            WebBrowser.NavigateToString(htmlString);
        }

        private static void OnHtmlTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((HtmlView)d).OnHtmlTextChanged(e);
        }
    }
    //! [HtmlView]
}
