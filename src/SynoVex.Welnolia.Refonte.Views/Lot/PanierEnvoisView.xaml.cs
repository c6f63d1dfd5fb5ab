/*
 * When the print button is clicked, builds the dashboard FlowDocument from the
 * FlowDocument.TableauDeBord resource and the view's DataContext, then prints it.
 */
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.Views.Lot
{
	using SynoVex.Utility.ViewModels.FlowDoc;
	using System.Windows.Documents;
    using System.Xml;

    using System.Printing;
    using System.Windows.Xps;
    using System.Windows.Xps.Packaging;

    /// <summary>
    /// Interaction logic for PanierEnvoisView.xaml
    /// </summary>
    public partial class PanierEnvoisView
	{
		public PanierEnvoisView()
		{
			InitializeComponent();
		}

		private void XamlPrintTBButton_Click(object sender, RoutedEventArgs e)
		{
			// The resource must be an XmlDataProvider whose document contains a Data/FlowDocument
			// node.
			XmlNode node = (Resources["FlowDocument.TableauDeBord"] as System.Windows.Data.XmlDataProvider).Document.SelectSingleNode(@"Data/FlowDocument");
            Processor processor = new Processor(this, new XmlNode[] { node });
			FrameworkElement target = new FrameworkElement();
			FlowDocument document = (FlowDocument)processor.Process(target, DataContext);


            // The document is wrapped in a FlowDocumentScrollViewer because its Print method opens
            // the system print dialog.
            FlowDocumentScrollViewer fdsv = new FlowDocumentScrollViewer();
            fdsv.Document = document;
            fdsv.Print();
        }
	}
}
