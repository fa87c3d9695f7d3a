/*
 * Adds a typed int indexer, Add and Clear for MonitoredPrintersEntity to the non-generic
 * ICollection collection base.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IMonitoredPrintersEntityCollection : System.Collections.ICollection
    {
        MonitoredPrintersEntity this[int index] { get; set; }
        void Add(MonitoredPrintersEntity pMonitoredPrintersEntity);
        void Clear();
    }
}
