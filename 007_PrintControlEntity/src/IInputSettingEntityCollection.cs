/*
 * Adds a typed int indexer, Add and Clear for InputSettingEntity to the non-generic ICollection
 * base.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IInputSettingEntityCollection : System.Collections.ICollection
    {
        InputSettingEntity this[int index] { get; set; }
        void Add(InputSettingEntity pInputSettingEntity);
        void Clear();
    }
}
