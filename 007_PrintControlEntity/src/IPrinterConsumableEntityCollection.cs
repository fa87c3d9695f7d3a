/*
 * Adds a typed int indexer, Add and Clear for PrinterConsumableEntity to the non-generic
 * ICollection collection base.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IPrinterConsumableEntityCollection : System.Collections.ICollection
    {
        PrinterConsumableEntity this[int index] { get; set; }
        void Add(PrinterConsumableEntity pPrinterConsumableEntity);
        void Clear();
    }
}
