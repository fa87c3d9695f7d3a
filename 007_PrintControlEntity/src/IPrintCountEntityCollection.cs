/*
 * Adds a typed int indexer, Add and Clear for PrintCountEntity to the non-generic ICollection.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IPrintCountEntityCollection : System.Collections.ICollection
    {
        PrintCountEntity this[int index] { get; set; }
        void Add(PrintCountEntity pPrintCountEntity);
        void Clear();
    }
}
