/*
 * Shows a flow document in a page viewer with an in-memory annotation layer, and prints it or
 * saves it as XPS. The annotation service starts when the control loads and is torn down when it
 * unloads. Print and save wrap their paginator with the annotation store only while that service
 * is enabled. A watcher on the viewer's Document property enables each newly assigned flow
 * document once it loads, and hyperlink navigation either scrolls to a named element or jumps to a
 * page.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Annotations;
using System.Windows.Annotations.Storage;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Windows.Xps.Packaging;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Utility.ViewModels.FlowDoc;
using SynoVex.Utility.ViewModels.Print;
using Microsoft.Win32;

namespace SynoVex.Welnolia.Refonte.Views.LivresHebdo
{
    public partial class EnregistrementPrintView : UserControl
    {
        /// <summary>
        /// Backing stream for the annotation XML store; each StartAnnotations call replaces it and
        /// StopAnnotations closes it.
        /// </summary>
        private Stream m_AnnotationStream;
        /// <summary>
        /// Kept in a field so the subscription to the viewer's Document property lives as long as
        /// this view.
        /// </summary>
        private readonly PropertyChangeNotifier m_DocumentChange;
        /// <summary>
        /// Created on the first header drawn and reused for every later page.
        /// </summary>
        private Typeface m_Typeface;

        public EnregistrementPrintView()
        {
            this.InitializeComponent();

            // Loaded and Unloaded can fire more than once, so StartAnnotations skips a viewer that
            // already has a service and StopAnnotations acts only on an enabled one.
            this.Loaded += EnregistrementPrintView_Loaded;
            this.Unloaded += EnregistrementPrintView_Unloaded;

            m_DocumentChange = new PropertyChangeNotifier(this.Viewer, FlowDocumentPageViewer.DocumentProperty);
            m_DocumentChange.ValueChanged += Notifier_ValueChanged;
        }

        #region Events

        private void Document_Loaded(object sender, RoutedEventArgs e) => ((FrameworkContentElement)sender).IsEnabled = true;

        /// <summary>
        /// Runs when the viewer's Document changes; a null or non-flow document is ignored.
        /// </summary>
        private void Notifier_ValueChanged(object sender, EventArgs e)
        {
            var flowDocument = this.Viewer.Document as FlowDocument;
            if (flowDocument != null)
            {
                if (flowDocument.IsEnabled)
                    Document_Loaded(flowDocument, null);
                else
                {
                    // Removing the handler before adding it keeps a single Loaded subscription
                    // even when the same document is assigned again.
                    flowDocument.Loaded -= Document_Loaded;
                    flowDocument.Loaded += Document_Loaded;
                }
            }
        }

        private void EnregistrementPrintView_Loaded(object sender, RoutedEventArgs e) => StartAnnotations();

        private void EnregistrementPrintView_Unloaded(object sender, RoutedEventArgs e) => StopAnnotations();

        #endregion

        #region Toolbox

        /// <summary>
        /// Attaches an annotation service only when the viewer has none, backed by a fresh memory
        /// stream, so annotations live no longer than that stream.
        /// </summary>
        private void StartAnnotations()
        {
            if (AnnotationService.GetService(this.Viewer) == null)
            {
                m_AnnotationStream = new MemoryStream();

                var annotationService = new AnnotationService(this.Viewer);
                var annotationStore = new XmlStreamStore(m_AnnotationStream);
                annotationService.Enable(annotationStore);
            }
        }

        /// <summary>
        /// Flushes pending annotations into the store before disabling the service and closing its
        /// stream.
        /// </summary>
        private void StopAnnotations()
        {
            var annotationService = AnnotationService.GetService(this.Viewer);

            if (annotationService != null && annotationService.IsEnabled)
            {
                annotationService.Store.Flush();
                annotationService.Disable();
                m_AnnotationStream.Close();
            }
        }

        /// <summary>
        /// Paginator source for saving, built by PimpedPaginator.Copy from the viewer's current
        /// flow document.
        /// </summary>
        private IDocumentPaginatorSource Copy() => PimpedPaginator.Copy((FlowDocument)this.Viewer.Document);

        /// <summary>
        /// Print header callback that draws the page number at the top right of the header bounds.
        /// </summary>
        public void DoHeaderStuff(DrawingContext context, Rect bounds, int pageNr, int pageCount)
        {
            if (m_Typeface == null)
                m_Typeface = new Typeface("Arial");

            // pageNr is zero-based, so the first page (pageNr 0) reads "Page 1".
            var headerText = $"Page {pageNr + 1}";

            var formattedText = new FormattedText(headerText,
                System.Globalization.CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                m_Typeface,
                14,
                Brushes.Black)
            {
                TextAlignment = TextAlignment.Right
            };

            // With right alignment the origin marks the text's right edge, so the label ends at
            // the corner instead of starting there.
            context.DrawText(formattedText, bounds.TopRight);
        }

        #endregion

        #region Commands

        /// <summary>
        /// The paginator is built only after the dialog is accepted, because its page size comes
        /// from the chosen printer's printable area.
        /// </summary>
        private void OnPrint(object target, ExecutedRoutedEventArgs args)
        {
            var definition = new PimpedPaginator.Definition();

            definition.HeaderHeight = 20.0;
            definition.Header = DoHeaderStuff;

            var annotationService = AnnotationService.GetService(this.Viewer);
            string documentDescription;
            // Factory that PimpedPaginator receives for layering annotations; it stays null when
            // no enabled annotation service exists.
            Func<DocumentPaginator, DocumentPaginator> annotationDocumentPaginatorConstructor;
            if (annotationService != null && annotationService.IsEnabled)
            {
                documentDescription = "Document avec annotations";
                annotationDocumentPaginatorConstructor = documentPaginator => new AnnotationDocumentPaginator(documentPaginator, annotationService.Store);
            }
            else
            {
                documentDescription = "Document sans annotations";
                annotationDocumentPaginatorConstructor = null;
            }

            var printDialog = new System.Windows.Controls.PrintDialog();
            // Lets the user pick a page range, which is applied below only when UserPages is
            // selected.
            printDialog.UserPageRangeEnabled = true;

            if (printDialog.ShowDialog() == true)
            {
                definition.PageSize = new System.Windows.Size(printDialog.PrintableAreaWidth, printDialog.PrintableAreaHeight);

                var documentPaginator = (DocumentPaginator)new PimpedPaginator((FlowDocument)this.Viewer.Document, definition, annotationDocumentPaginatorConstructor);
                // Wrapping after PimpedPaginator means the range is cut from the pages that
                // already carry headers.
                if (printDialog.PageRangeSelection == PageRangeSelection.UserPages)
                    documentPaginator = new PageRangeDocumentPaginator(documentPaginator, printDialog.PageRange);

                printDialog.PrintDocument(documentPaginator, documentDescription);
            }
        }

        /// <summary>
        /// Writes the document to an XPS file; unlike printing, it applies no header and no page
        /// size definition.
        /// </summary>
        private void OnSave(object target, ExecutedRoutedEventArgs args)
        {
            var save = new SaveFileDialog
            {
                OverwritePrompt = true,
                DefaultExt = ".xps",
                Filter = "XML Paper Specification (.xps)|*.xps"
            };

            if (save.ShowDialog() == true)
            {
                // The nested usings close the XPS document, then the package, then the file
                // stream, so package content is written before the stream closes.
                using (var stream = save.OpenFile())
                using (var package = Package.Open(stream, FileMode.Create, FileAccess.ReadWrite))
                using (var xpsDocument = new XpsDocument(package))
                {
                    var writer = XpsDocument.CreateXpsDocumentWriter(xpsDocument);

                    var documentPaginator = Copy().DocumentPaginator;
                    var annotationService = AnnotationService.GetService(this.Viewer);

                    // Annotations are layered on the copy only while the service is enabled,
                    // matching the print path.
                    if (annotationService != null && annotationService.IsEnabled)
                        documentPaginator = new AnnotationDocumentPaginator(documentPaginator, annotationService.Store);

                    writer.Write(documentPaginator);
                }
            }
        }

        #endregion

        #region Guts

        /// <summary>
        /// Depth-first, pre-order search of the logical tree for a content element with the given
        /// name. Only FrameworkContentElement children are descended and the first match wins. Null
        /// means no match or a null start.
        /// </summary>
        private static FrameworkContentElement GetNamedContent(FrameworkContentElement fce, string name)
        {
            if (fce == null)
                return null;
            if (fce.Name == name)
                return fce;
            foreach (var child in LogicalTreeHelper.GetChildren(fce))
            {
                var fceChild = child as FrameworkContentElement;
                if (fceChild != null)
                {
                    var result = GetNamedContent(fceChild, name);
                    if (result != null)
                        return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Drops the first character of the link's URI string, so "#N12" becomes "N12" and "#5"
        /// becomes "5".
        /// </summary>
        private void Viewer_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            var reference = e.Uri.OriginalString.Substring(1);

            // Empty references are ignored.
            if (reference.Length == 0)
                return;
            // References starting with 'N' are element names that get scrolled into view. Anything
            // else goes to GoToPage, queued on the dispatcher so it runs after this event returns.
            if (reference[0] == 'N')
            {
                var element = GetNamedContent((FrameworkContentElement)this.Viewer.Document, reference);

                if (element != null)
                    element.BringIntoView();
            }
            else
                Application.Current.Dispatcher.BeginInvoke(new Action(() => NavigationCommands.GoToPage.Execute(reference, this)));
        }

        #endregion
    }
}
