/*
 * Adds a typed int indexer, Add and Clear for ServersEntity to the non-generic ICollection.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IServersEntityCollection : System.Collections.ICollection
    {
        ServersEntity this[int index] { get; set; }
        void Add(ServersEntity pServersEntity);
        void Clear();
    }
}
