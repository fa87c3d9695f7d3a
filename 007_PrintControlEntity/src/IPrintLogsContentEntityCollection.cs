/*
 * Adds a typed int indexer, Add and Clear for PrintLogsContentEntity to the non-generic
 * ICollection base.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IPrintLogsContentEntityCollection : System.Collections.ICollection
    {
        PrintLogsContentEntity this[int index] { get; set; }
        void Add(PrintLogsContentEntity pPrintLogsContentEntity);
        void Clear();
    }
}
