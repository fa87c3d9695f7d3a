/*
 * Adds a typed int indexer, Add and Clear for PrintersEntity to the non-generic ICollection.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IPrintersEntityCollection : System.Collections.ICollection
    {
        PrintersEntity this[int index] { get; set; }
        void Add(PrintersEntity pPrintersEntity);
        void Clear();
    }
}
