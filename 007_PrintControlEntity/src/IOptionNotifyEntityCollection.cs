/*
 * Adds a typed int indexer, Add and Clear for OptionNotifyEntity to the non-generic ICollection
 * base.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IOptionNotifyEntityCollection : System.Collections.ICollection
    {
        OptionNotifyEntity this[int index] { get; set; }
        void Add(OptionNotifyEntity pOptionNotifyEntity);
        void Clear();
    }
}
