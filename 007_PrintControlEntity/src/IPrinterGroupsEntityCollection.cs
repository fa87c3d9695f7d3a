/*
 * Adds a typed int indexer, Add and Clear for PrinterGroupsEntity to the non-generic ICollection
 * base.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IPrinterGroupsEntityCollection : System.Collections.ICollection
    {
        PrinterGroupsEntity this[int index] { get; set; }
        void Add(PrinterGroupsEntity pPrinterGroupsEntity);
        void Clear();
    }
}
