/*
 * Adds a typed int indexer, Add and Clear for SerialNumberEntity to the non-generic ICollection
 * base.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface ISerialNumberEntityCollection : System.Collections.ICollection
    {
        SerialNumberEntity this[int index] { get; set; }
        void Add(SerialNumberEntity pSerialNumberEntity);
        void Clear();
    }
}
