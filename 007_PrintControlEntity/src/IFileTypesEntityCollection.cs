/*
 * Adds a typed int indexer, Add and Clear for FileTypesEntity to the non-generic ICollection.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IFileTypesEntityCollection : System.Collections.ICollection
    {
        FileTypesEntity this[int index] { get; set; }
        void Add(FileTypesEntity pFileTypesEntity);
        void Clear();
    }
}
