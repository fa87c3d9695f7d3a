/*
 * Adds a typed int indexer, Add and Clear for ProjectInfoEntity to the non-generic ICollection.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IProjectInfoEntityCollection : System.Collections.ICollection
    {
        ProjectInfoEntity this[int index] { get; set; }
        void Add(ProjectInfoEntity pProjectInfoEntity);
        void Clear();
    }
}
