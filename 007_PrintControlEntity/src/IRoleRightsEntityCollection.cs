/*
 * Adds a typed int indexer, Add and Clear for RoleRightsEntity to the non-generic ICollection.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IRoleRightsEntityCollection : System.Collections.ICollection
    {
        RoleRightsEntity this[int index] { get; set; }
        void Add(RoleRightsEntity pRoleRightsEntity);
        void Clear();
    }
}
