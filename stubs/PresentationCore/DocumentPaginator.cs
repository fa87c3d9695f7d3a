// Stand-in for WPF's System.Windows.Documents.DocumentPaginator (PresentationCore): the PageCount that
// 008 FileConvert reads from an XPS document's fixed document sequence (see the ReachFramework stand-in).
namespace System.Windows.Documents
{
    /// <summary>
    /// The pages of a document.
    /// </summary>
    public class DocumentPaginator
    {
        private readonly int _pageCount;

        public DocumentPaginator(int pageCount)
        {
            _pageCount = pageCount;
        }

        /// <summary>Number of pages</summary>
        public virtual int PageCount
        {
            get { return _pageCount; }
        }
    }
}
