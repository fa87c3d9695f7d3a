/*
 * Adds a typed int indexer, Add and Clear for RoleInfoEntity to the non-generic ICollection.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IRoleInfoEntityCollection : System.Collections.ICollection
    {
        RoleInfoEntity this[int index] { get; set; }
        void Add(RoleInfoEntity pRoleInfoEntity);
        void Clear();
    }
}
