/*
 * Adds a typed int indexer, Add and Clear for ConfigQuotaEntity to the non-generic ICollection.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IConfigQuotaEntityCollection : System.Collections.ICollection
    {
        ConfigQuotaEntity this[int index] { get; set; }
        void Add(ConfigQuotaEntity pConfigQuotaEntity);
        void Clear();
    }
}
