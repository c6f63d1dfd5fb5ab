/*
 * Implements the dialog service with the Win32 file dialogs and XPS printing, exposed through the
 * shared Default instance. The file methods return the chosen path, or null when the dialog is
 * cancelled. Printing takes two calls: BeginPrintFlowDocument shows the print dialog and returns
 * an opaque settings object, or null on cancel. EndPrintFlowDocument takes that object with the
 * document, converts the document into a FlowDocument, fits its page size and padding to the
 * printer's imageable area and writes the pages through the XPS writer.
 */
using System;
using System.IO;
using System.Printing;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.FlowDoc;
using SynoVex.Utility.ViewModels.Print;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    public class WPFDialogService : IDialogService
    {
        /// <summary>
        /// Maximum of two values where NaN counts as missing: NanMax(NaN, 5) is 5, NanMax(3, 5) is
        /// 5, and two NaNs give 0.
        /// </summary>
        private static double NanMax(double d1, double d2)
        {
            if (double.IsNaN(d1))
            {
                return double.IsNaN(d2) ? 0.0 : d2;
            }
            return double.IsNaN(d2) ? d1 : Math.Max(d1, d2);
        }

        public string ChooseFile(string title)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog
            {
                Title = title,
                CheckFileExists = false,
                CheckPathExists = true,
                ValidateNames = true
            };
            var res = dialog.ShowDialog();
            // ShowDialog returns a nullable bool; both false and null mean no file was chosen.
            return res == true ? dialog.FileName : null;
        }

        public string ChooseDirectory(string title, string ignorableFilename)
        {
            // Note: WPF2010 Microsoft.Win32.OpenFileDialog appears to have some
            // hidden capacity to not insist on choosing an actual directory
            // name.
            var dialog = new Microsoft.Win32.OpenFileDialog
            {
                Title = title,
                CheckFileExists = false,
                CheckPathExists = true,
                ValidateNames = false,
                FileName = ignorableFilename  // This is to ensure we can have type <cr>, instead of <cr> twice.
            };
            var res = dialog.ShowDialog();
            // Only the folder part of the accepted path is returned; the file name, typed or
            // pre-filled, is dropped.
            return res == true ? Path.GetDirectoryName(dialog.FileName) : null;
        }

        public string SaveFile(string title, string filename)
        {
            var dialog = new Microsoft.Win32.SaveFileDialog()
            {
                Title = title,
                Filter = "Tous les fichiers (*.*)|*.*",
                FileName = filename
            };
            var res = dialog.ShowDialog();
            if (res == true)
            {
                return dialog.FileName;
            }
            return null;
        }

        // We want the print dialog to be the common print dialog, but also the
        // standard interface defines types that wouldn't exist in a non-WPF
        // implementation.  Define a type for print parameters that
        // can be passed around, and our local methods will convert these to
        // the appropriate related internal types.
        private class PrintSettings
        {
            public PrintDocumentImageableArea PrintDocumentImageableArea
            {
                get;
                set;
            }
            public XpsDocumentWriter XpsDocumentWriter
            {
                get;
                set;
            }
            public PageRangeSelection PageRangeSelection
            {
                get;
                set;
            }
            public PageRange PageRange
            {
                get;
                set;
            }
        }
        /// <summary>
        /// CreateXpsDocumentWriter shows the print dialog and fills these ref locals with the
        /// user's choices; a null area or writer means the dialog was cancelled, and then null is
        /// returned.
        /// </summary>
        public object BeginPrintFlowDocument()
        {
            PrintDocumentImageableArea imageableArea = null;
            PageRangeSelection pageRangeSelection = PageRangeSelection.AllPages;
            var pageRange = new PageRange();
            var xpsw = PrintQueue.CreateXpsDocumentWriter(ref imageableArea, ref pageRangeSelection, ref pageRange);
            return (imageableArea != null && xpsw != null)
                ? new PrintSettings
                {
                    PrintDocumentImageableArea = imageableArea,
                    XpsDocumentWriter = xpsw,
                    PageRangeSelection = pageRangeSelection,
                    PageRange = pageRange
                }
                : null;
        }

        public void EndPrintFlowDocument(object opaque, object document)
        {
            if (document == null)
            {
                return;
            }
            // The opaque argument must be the PrintSettings object returned by
            // BeginPrintFlowDocument.
            var state = (PrintSettings)opaque;
            var printDocumentImageableArea = state.PrintDocumentImageableArea;
            var xpsw = state.XpsDocumentWriter;
            if (xpsw != null && printDocumentImageableArea != null)
            {
                var flowDocument = (FlowDocument)XmlToFlowDocumentConverter.Instance.Convert(document, typeof(FlowDocument), null, null);
                var paginator = ((IDocumentPaginatorSource)flowDocument).DocumentPaginator;
                View.ShowBrieflyInOffscreenWindow(flowDocument);
                // The page size is the whole medium; the printer's unprintable border is kept
                // clear by the padding set next.
                paginator.PageSize = new Size(printDocumentImageableArea.MediaSizeWidth, printDocumentImageableArea.MediaSizeHeight);
                var p = flowDocument.PagePadding;
                // Each side's padding is the larger of the printer margin and the document's own
                // padding. For example, media width 816, origin 48 and extent 720 give a right
                // margin of 816 - (48 + 720) = 48, so a right padding of 20 becomes 48 while 60
                // stays 60.
                flowDocument.PagePadding = new Thickness(
                    NanMax(printDocumentImageableArea.OriginWidth, p.Left),
                    NanMax(printDocumentImageableArea.OriginHeight, p.Top),
                    NanMax(printDocumentImageableArea.MediaSizeWidth - (printDocumentImageableArea.OriginWidth + printDocumentImageableArea.ExtentWidth), p.Right),
                    NanMax(printDocumentImageableArea.MediaSizeHeight - (printDocumentImageableArea.OriginHeight + printDocumentImageableArea.ExtentHeight), p.Bottom));
                // An infinite column width lays the content out in a single column across the
                // page.
                flowDocument.ColumnWidth = double.PositiveInfinity;
                // When the user picked specific pages, the paginator is wrapped with the chosen
                // range; otherwise every page is written.
                if (state.PageRangeSelection == PageRangeSelection.UserPages)
                {
                    paginator = new PageRangeDocumentPaginator(paginator, state.PageRange);
                }

                xpsw.Write(paginator);
            }
        }

        /// <summary>
        /// The constructor is private, so Default is the only instance.
        /// </summary>
        private WPFDialogService()
            : base()
        {
        }

        public static readonly WPFDialogService Default = new WPFDialogService();
    }
}
