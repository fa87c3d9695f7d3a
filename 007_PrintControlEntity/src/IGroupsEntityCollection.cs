/*
 * Adds a typed int indexer, Add and Clear for GroupsEntity to the non-generic ICollection.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IGroupsEntityCollection : System.Collections.ICollection
    {
        GroupsEntity this[int index] { get; set; }
        void Add(GroupsEntity pGroupsEntity);
        void Clear();
    }
}
