/*
 * Adds a typed int indexer, Add and Clear for PrintLogsSumEntity to the non-generic ICollection
 * base.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IPrintLogsSumEntityCollection : System.Collections.ICollection
    {
        PrintLogsSumEntity this[int index] { get; set; }
        void Add(PrintLogsSumEntity pPrintLogsSumEntity);
        void Clear();
    }
}
