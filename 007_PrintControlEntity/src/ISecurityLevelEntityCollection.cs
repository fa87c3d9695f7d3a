/*
 * Adds a typed int indexer, Add and Clear for SecurityLevelEntity to the non-generic ICollection
 * base.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface ISecurityLevelEntityCollection : System.Collections.ICollection
    {
        SecurityLevelEntity this[int index] { get; set; }
        void Add(SecurityLevelEntity pSecurityLevelEntity);
        void Clear();
    }
}
