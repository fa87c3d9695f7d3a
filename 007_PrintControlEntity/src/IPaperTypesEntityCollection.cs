/*
 * Adds a typed int indexer, Add and Clear for PaperTypesEntity to the non-generic ICollection.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IPaperTypesEntityCollection : System.Collections.ICollection
    {
        PaperTypesEntity this[int index] { get; set; }
        void Add(PaperTypesEntity pPaperTypesEntity);
        void Clear();
    }
}
