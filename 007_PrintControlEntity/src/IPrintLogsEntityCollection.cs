/*
 * Adds a typed int indexer, Add and Clear for PrintLogsEntity to the non-generic ICollection.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IPrintLogsEntityCollection : System.Collections.ICollection
    {
        PrintLogsEntity this[int index] { get; set; }
        void Add(PrintLogsEntity pPrintLogsEntity);
        void Clear();
    }
}
