/*
 * Shows an XML string as a tree by loading it into the control's XmlDataProvider resource each
 * time XmlText changes. Text that fails to parse is replaced by a single XmlLoadFailed element
 * holding the parser's line, position and message, so the tree shows the error instead of staying
 * stale.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    /// <summary>
    /// Interaction logic for XmlTreeView.xaml
    /// </summary>
    public partial class XmlTreeView : UserControl
    {
        public XmlTreeView()
        {
            InitializeComponent();
        }


        public string XmlText
        {
            get { return (string)GetValue(XmlTextProperty); }
            set { SetValue(XmlTextProperty, value); }
        }

        // Using a DependencyProperty as the backing store for XmlText.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty XmlTextProperty =
            DependencyProperty.Register("XmlText",
                                        typeof(string),
                                        typeof(XmlTreeView),
                                        new UIPropertyMetadata(null, OnXmlTextChanged));

        private void OnXmlTextChanged(DependencyPropertyChangedEventArgs e)
        {
            // The resource must exist in this control's resources, or FindResource throws.
            var xmlDataProvider = (XmlDataProvider)FindResource("xmlDataProvider");
            var xmlDoc = new XmlDocument();
            // A null resolver stops external DTDs and entities from being fetched while parsing.
            xmlDoc.XmlResolver = null;
            var xmlText = (string)e.NewValue;
            // Null or empty text leaves an empty document, which clears the tree.
            if (!string.IsNullOrEmpty(xmlText))
            {
                try
                {
                    xmlDoc.LoadXml(xmlText);
                }
                catch (XmlException xmle)
                {
                    // The error element is built from the same document, then replaces everything
                    // a partial parse may have left.
                    XmlElement xmlError = xmlDoc.CreateElement("XmlLoadFailed");
                    xmlError.SetAttribute("LineNumber", xmle.LineNumber.ToString());
                    xmlError.SetAttribute("LinePosition", xmle.LinePosition.ToString());
                    xmlError.InnerText = xmle.Message;
                    xmlDoc.RemoveAll();
                    xmlDoc.AppendChild(xmlError);
                }
            }
            // Assigning a new document makes the provider refresh every binding to it.
            xmlDataProvider.Document = xmlDoc;
        }

        private static void OnXmlTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((XmlTreeView)d).OnXmlTextChanged(e);
        }
    }
}
