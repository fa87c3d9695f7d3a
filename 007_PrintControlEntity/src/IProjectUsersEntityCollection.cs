/*
 * Adds a typed int indexer, Add and Clear for ProjectUsersEntity to the non-generic ICollection
 * base.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IProjectUsersEntityCollection : System.Collections.ICollection
    {
        ProjectUsersEntity this[int index] { get; set; }
        void Add(ProjectUsersEntity pProjectUsersEntity);
        void Clear();
    }
}
