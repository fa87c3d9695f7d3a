/*
 * Adds a typed int indexer, Add and Clear for ConfigsEntity to the non-generic ICollection.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IConfigsEntityCollection : System.Collections.ICollection
    {
        ConfigsEntity this[int index] { get; set; }
        void Add(ConfigsEntity pConfigsEntity);
        void Clear();
    }
}
