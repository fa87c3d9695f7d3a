/*
 * Adds a typed int indexer, Add and Clear for PrintCountInfoEntity to the non-generic ICollection
 * base.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IPrintCountInfoEntityCollection : System.Collections.ICollection
    {
        PrintCountInfoEntity this[int index] { get; set; }
        void Add(PrintCountInfoEntity pPrintCountInfoEntity);
        void Clear();
    }
}
