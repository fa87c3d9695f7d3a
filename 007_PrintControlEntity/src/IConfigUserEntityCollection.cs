/*
 * Adds a typed int indexer, Add and Clear for ConfigUserEntity to the non-generic ICollection.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IConfigUserEntityCollection : System.Collections.ICollection
    {
        ConfigUserEntity this[int index] { get; set; }
        void Add(ConfigUserEntity pConfigUserEntity);
        void Clear();
    }
}
