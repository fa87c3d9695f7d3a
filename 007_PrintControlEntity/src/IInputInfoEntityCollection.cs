/*
 * Adds a typed int indexer, Add and Clear for InputInfoEntity to the non-generic ICollection.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IInputInfoEntityCollection : System.Collections.ICollection
    {
        InputInfoEntity this[int index] { get; set; }
        void Add(InputInfoEntity pInputInfoEntity);
        void Clear();
    }
}
