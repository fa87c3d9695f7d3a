/*
 * Adds a typed int indexer, Add and Clear for ConfigTimeEntity to the non-generic ICollection.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IConfigTimeEntityCollection : System.Collections.ICollection
    {
        ConfigTimeEntity this[int index] { get; set; }
        void Add(ConfigTimeEntity pConfigTimeEntity);
        void Clear();
    }
}
