// Stand-in for WPF's System.Windows.Xps.Packaging.XpsDocument (ReachFramework) and
// System.Windows.Documents.FixedDocumentSequence (PresentationFramework), as 008 FileConvert uses them:
// open an XPS file, get its fixed document sequence, read its page count, close. The XPS file is an
// OPC package, read with System.IO.Packaging (Mono's WindowsBase): the package's fixed representation
// names the sequence (.fdseq), whose DocumentReferences name the documents (.fdoc), whose
// PageContent elements are the pages.
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Windows.Documents;
using System.Xml.Linq;

namespace System.Windows.Xps.Packaging
{
    /// <summary>
    /// An XPS document opened from a file.
    /// </summary>
    public class XpsDocument
    {
        private static readonly string[] FixedRepresentation =
        {
            "http://schemas.microsoft.com/xps/2005/06/fixedrepresentation",
            "http://schemas.openxps.org/oxps/v1.0/fixedrepresentation"
        };

        private Package _package;

        public XpsDocument(string path, FileAccess packageAccess)
        {
            _package = Package.Open(path, FileMode.Open, packageAccess);
        }

        /// <summary>
        /// The document sequence the package starts with, or null when it has none.
        /// </summary>
        public FixedDocumentSequence GetFixedDocumentSequence()
        {
            PackageRelationship start = _package.GetRelationships()
                .FirstOrDefault(r => FixedRepresentation.Contains(r.RelationshipType));
            if (start == null)
            {
                return null;
            }
            string seqName = Resolve("/", start.TargetUri.OriginalString);
            int pages = 0;
            foreach (XElement docRef in Load(seqName).Descendants().Where(e => e.Name.LocalName == "DocumentReference"))
            {
                string docName = Resolve(seqName, (string)docRef.Attribute("Source"));
                pages += Load(docName).Descendants().Count(e => e.Name.LocalName == "PageContent");
            }
            return new FixedDocumentSequence(new DocumentPaginator(pages));
        }

        /// <summary>
        /// The part name a reference in part source points at ("/x" from the root, "x" beside
        /// source). Done on strings: Mono reads "/x" as an absolute file URI.
        /// </summary>
        private static string Resolve(string source, string target)
        {
            string path = target.StartsWith("/") ? target : source.Substring(0, source.LastIndexOf('/') + 1) + target;
            System.Collections.Generic.List<string> parts = new System.Collections.Generic.List<string>();
            foreach (string seg in path.Split('/'))
            {
                if (seg == "..")
                {
                    if (parts.Count > 0) parts.RemoveAt(parts.Count - 1);
                }
                else if (seg.Length > 0 && seg != ".")
                {
                    parts.Add(seg);
                }
            }
            return "/" + string.Join("/", parts);
        }

        private XDocument Load(string partName)
        {
            using (Stream s = _package.GetPart(new Uri(partName, UriKind.Relative)).GetStream(FileMode.Open, FileAccess.Read))
            {
                return XDocument.Load(s);
            }
        }

        /// <summary>Close the package file</summary>
        public void Close()
        {
            if (_package != null)
            {
                _package.Close();
                _package = null;
            }
        }
    }
}

namespace System.Windows.Documents
{
    /// <summary>
    /// The fixed documents of an XPS package, seen through their paginator.
    /// </summary>
    public class FixedDocumentSequence
    {
        internal FixedDocumentSequence(DocumentPaginator paginator)
        {
            DocumentPaginator = paginator;
        }

        /// <summary>The pages of all documents of the sequence</summary>
        public DocumentPaginator DocumentPaginator { get; private set; }
    }
}
