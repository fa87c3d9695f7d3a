/*
 * Adds a typed int indexer, Add and Clear for ConfigTimeItemEntity to the non-generic ICollection
 * base.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IConfigTimeItemEntityCollection : System.Collections.ICollection
    {
        ConfigTimeItemEntity this[int index] { get; set; }
        void Add(ConfigTimeItemEntity pConfigTimeItemEntity);
        void Clear();
    }
}
