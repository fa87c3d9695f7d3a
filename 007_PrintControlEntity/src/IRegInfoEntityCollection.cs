/*
 * Adds a typed int indexer, Add and Clear for RegInfoEntity to the non-generic ICollection.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IRegInfoEntityCollection : System.Collections.ICollection
    {
        RegInfoEntity this[int index] { get; set; }
        void Add(RegInfoEntity pRegInfoEntity);
        void Clear();
    }
}
