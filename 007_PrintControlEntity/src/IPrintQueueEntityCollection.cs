/*
 * Adds a typed int indexer, Add and Clear for PrintQueueEntity to the non-generic ICollection.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IPrintQueueEntityCollection : System.Collections.ICollection
    {
        PrintQueueEntity this[int index] { get; set; }
        void Add(PrintQueueEntity pPrintQueueEntity);
        void Clear();
    }
}
