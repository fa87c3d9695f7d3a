/*
 * Adds a typed int indexer, Add and Clear for PrinterCostCenterEntity to the non-generic
 * ICollection collection base.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IPrinterCostCenterEntityCollection : System.Collections.ICollection
    {
        PrinterCostCenterEntity this[int index] { get; set; }
        void Add(PrinterCostCenterEntity pPrinterCostCenterEntity);
        void Clear();
    }
}
