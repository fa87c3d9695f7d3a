/*
 * Adds a typed int indexer, Add and Clear for ConfigUserItemEntity to the non-generic ICollection
 * base.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IConfigUserItemEntityCollection : System.Collections.ICollection
    {
        ConfigUserItemEntity this[int index] { get; set; }
        void Add(ConfigUserItemEntity pConfigUserItemEntity);
        void Clear();
    }
}
