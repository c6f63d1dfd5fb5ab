namespace SynoVex.Utility.ViewModels.Print
{
    using System;
    using System.Windows;
    using System.Windows.Documents;

    /// <summary>
    /// An implementation of DocumentPaginator that paginates a page range from the source paginator.
    /// </summary>
    public class PageRangeDocumentPaginator : DocumentPaginator
    {
        /// <summary>
        /// Initializes a new instance of the PageRangeDocumentPaginator class.
        /// </summary>
        /// <param name="paginator">The source paginator.</param>
        ///<param name="pageRange">Page range that should be included.</param>
        public PageRangeDocumentPaginator(DocumentPaginator paginator, System.Windows.Controls.PageRange pageRange)
        {
            // PageRange is 1-based, while paginator indexes are 0-based.
            m_StartIndex = pageRange.PageFrom - 1;
            m_EndIndex = pageRange.PageTo - 1;
            m_DocumentPaginator = paginator;

            // The page count is computed first if it is not valid yet; the range is then clamped
            // to the source's pages.
            if (!m_DocumentPaginator.IsPageCountValid)
            {
                m_DocumentPaginator.ComputePageCount();

                if (!m_DocumentPaginator.IsPageCountValid)
                    throw new InvalidOperationException();
            }

            var lastPage = m_DocumentPaginator.PageCount - 1;
            if (m_StartIndex > lastPage)
            {
                // A start beyond the last page makes EndIndex one below StartIndex, so
                // PageCount is 0.
                m_StartIndex = lastPage;
                m_EndIndex = lastPage - 1;
            }
            else if (m_EndIndex > lastPage)
            {
                m_EndIndex = lastPage;
            }
        }

        /// <summary>
        /// When overridden in a derived class, returns the requested page's description.
        /// </summary>
        /// <param name="pageNumber">The zero-based page number of the document page that is needed.</param>
        /// <returns>
        /// A <see cref="T:System.Windows.Documents.DocumentPage"/> representing the requested page.
        /// </returns>
        public override DocumentPage GetPage(int pageNumber)
        {
            // Pages past the range return Missing instead of reading beyond EndIndex.
            if (pageNumber >= PageCount)
                return DocumentPage.Missing;
            return m_DocumentPaginator.GetPage(pageNumber + m_StartIndex);
        }

        /// <summary>
        /// When overridden in a derived class, returns whether the IDocumentPaginatorSource.PageCount
        /// property value has been determined.
        /// </summary>
        /// <returns>true if the PageCount is known; otherwise, false.</returns>
        public override bool IsPageCountValid
        {
            get { return m_DocumentPaginator.IsPageCountValid; }
        }

        /// <summary>
        /// When overridden in a derived class, returns a count of the number of pages
        /// that are formatted.
        /// </summary>
        /// <returns>
        /// The number of pages formatted.
        /// </returns>
        public override int PageCount
        {
            // Inclusive range: pages 3 to 5 give indexes 2 to 4, so the count is 3.
            get { return m_EndIndex - m_StartIndex + 1; }
        }

        /// <summary>
        /// When overridden in a derived class, gets or sets the suggested size of the pages returned
        /// from GetPage.
        /// </summary>
        /// <returns>A <see cref="T:System.Windows.Size"/> representing the suggested page size;
        /// either:
        /// <ul><li>a default-constructed Size (Size.Empty) if no preference</li>
        /// <li>or a Size representing the preferred width and height of the page.</li>
        /// </ul>
        /// </returns>
        public override Size PageSize
        {
            get
            {
                return m_DocumentPaginator.PageSize;
            }
            set
            {
                m_DocumentPaginator.PageSize = value;
            }
        }

        /// <summary>
        /// When overridden in a derived class, returns a reference to the object that is
        /// producing the page information.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Windows.Documents.IDocumentPaginatorSource"/> representing
        /// the object responsible for paginating its content.
        /// </returns>
        public override IDocumentPaginatorSource Source
        {
            get { return m_DocumentPaginator.Source; }
        }

        private readonly DocumentPaginator m_DocumentPaginator;
        private int m_StartIndex, m_EndIndex;
    }
}
