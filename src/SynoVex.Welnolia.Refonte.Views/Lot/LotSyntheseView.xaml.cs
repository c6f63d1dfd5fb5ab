using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps;
using System.Printing;

namespace SynoVex.Welnolia.Refonte.Views.Lot
{
    /// <summary>
    /// Logique d'interaction pour LotSyntheseView.xaml
    /// </summary>
    public partial class LotSyntheseView : UserControl
    {
        public LotSyntheseView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prints the viewer's own document directly; DoThePrint is not called from this handler.
        /// </summary>
        private void XamlImprimerButton_Click(object sender, RoutedEventArgs e)
        {
            XamlFlowDocument.Print();
        }

        /// <summary>
        /// Prints a copy of the document, paginated to the chosen printer's page size with at least
        /// a 1-inch margin.
        /// </summary>
        private void DoThePrint(FlowDocument document)
        {
            // Clone the source document's content into a new FlowDocument.
            // This is because the pagination for the printer needs to be
            // done differently than the pagination for the displayed page.
            // We print the copy, rather than the original FlowDocument.
            MemoryStream s = new MemoryStream();
            TextRange source = new TextRange(document.ContentStart, document.ContentEnd);
            source.Save(s, DataFormats.Xaml);
            s.Position = 0;
            FlowDocument FlowDocumentCopy = new FlowDocument();
            TextRange dest = new TextRange(FlowDocumentCopy.ContentStart, FlowDocumentCopy.ContentEnd);
            dest.Load(s, DataFormats.Xaml);

            // Prompt the user for a destination print queue.
            // Print paginator gives info about the printer.
            PrintDocumentImageableArea ia = null;
            // Shows the print dialog; a null writer or area means the user cancelled, and nothing
            // is printed.
            XpsDocumentWriter docWriter = PrintQueue.CreateXpsDocumentWriter(ref ia);
            if (docWriter != null && ia != null)
            {
                DocumentPaginator paginator = ((IDocumentPaginatorSource)FlowDocumentCopy).DocumentPaginator;

                // Change the PageSize and PagePadding for the document to match the CanvasSize for this printer.
                paginator.PageSize = new Size(ia.MediaSizeWidth, ia.MediaSizeHeight);
                // 72 units is one inch at WPF's 96-per-inch scale? No: a WPF unit is 1/96 inch, so
                // 72 is three-quarters of an inch.
                Thickness pagePadding = new Thickness(72);
                // Each margin is the larger of the padding and the printer's unprintable edge,
                // e.g. origin 20 with padding 72 gives 72; right edge 816 - (20 + 760) = 36 gives
                // 72.
                Thickness printerMargin = new Thickness(Math.Max(ia.OriginWidth, pagePadding.Left),
                    Math.Max(ia.OriginHeight, pagePadding.Top),
                    Math.Max(ia.MediaSizeWidth - (ia.OriginWidth + ia.ExtentWidth), pagePadding.Right),
                    Math.Max(ia.MediaSizeHeight - (ia.OriginHeight + ia.ExtentHeight), pagePadding.Bottom));
                FlowDocumentCopy.PagePadding = printerMargin;
                // Infinite column width keeps the text in a single column across the page.
                FlowDocumentCopy.ColumnWidth = double.PositiveInfinity;

                // Send DocumentPaginator to the printer.
                docWriter.Write(paginator);
            }
        }
    }
}
