using System;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace SynoVex.Utility.ViewModels.Print
{
    /// <summary>
    /// Paginates a copy of a flow document into pages of Definition.PageSize, leaving a header band of
    /// Definition.HeaderHeight at the top of each page that Definition.Header draws.
    /// </summary>
    public class PimpedPaginator : DocumentPaginator
    {
        public class Definition
        {
            /// <summary>A4 at 96 dpi unless set.</summary>
            public Size PageSize { get; set; } = new Size(793.7, 1122.5);
            public double HeaderHeight { get; set; }
            /// <summary>Draws the header in its bounds for a page (from 0) of pageCount pages.</summary>
            public Action<DrawingContext, Rect, int, int> Header { get; set; }
        }

        private readonly DocumentPaginator m_Paginator;
        private readonly Definition m_Definition;

        /// <param name="decorate">Wraps the document's paginator (e.g. to add annotations); may be null.</param>
        public PimpedPaginator(FlowDocument document, Definition definition, Func<DocumentPaginator, DocumentPaginator> decorate)
        {
            m_Definition = definition;
            var copy = (FlowDocument)Copy(document);
            copy.PageWidth = definition.PageSize.Width;
            copy.PageHeight = definition.PageSize.Height - definition.HeaderHeight;
            copy.ColumnWidth = double.PositiveInfinity;
            m_Paginator = ((IDocumentPaginatorSource)copy).DocumentPaginator;
            m_Paginator.PageSize = new Size(copy.PageWidth, copy.PageHeight);
            if (decorate != null)
                m_Paginator = decorate(m_Paginator);
        }

        /// <summary>A copy of the document's content, so paginating it leaves the shown document's layout alone.</summary>
        public static IDocumentPaginatorSource Copy(FlowDocument document)
        {
            var copy = new FlowDocument { PagePadding = document.PagePadding, FontFamily = document.FontFamily, FontSize = document.FontSize };
            using (var stream = new MemoryStream())
            {
                new TextRange(document.ContentStart, document.ContentEnd).Save(stream, DataFormats.XamlPackage);
                new TextRange(copy.ContentStart, copy.ContentEnd).Load(stream, DataFormats.XamlPackage);
            }
            return copy;
        }

        public override DocumentPage GetPage(int pageNumber)
        {
            var page = m_Paginator.GetPage(pageNumber);
            var body = new ContainerVisual { Transform = new TranslateTransform(0, m_Definition.HeaderHeight) };
            body.Children.Add(page.Visual);
            var visual = new ContainerVisual();
            visual.Children.Add(body);
            if (m_Definition.Header != null)
            {
                var header = new DrawingVisual();
                using (var context = header.RenderOpen())
                    m_Definition.Header(context, new Rect(0, 0, PageSize.Width, m_Definition.HeaderHeight), pageNumber, PageCount);
                visual.Children.Add(header);
            }
            var bounds = new Rect(PageSize);
            return new DocumentPage(visual, PageSize, bounds, bounds);
        }

        public override void ComputePageCount()
        {
            m_Paginator.ComputePageCount();
        }

        public override bool IsPageCountValid
        {
            get { return m_Paginator.IsPageCountValid; }
        }

        public override int PageCount
        {
            get { return m_Paginator.PageCount; }
        }

        public override Size PageSize
        {
            get { return m_Definition.PageSize; }
            set { m_Definition.PageSize = value; }
        }

        public override IDocumentPaginatorSource Source
        {
            get { return m_Paginator.Source; }
        }
    }
}
