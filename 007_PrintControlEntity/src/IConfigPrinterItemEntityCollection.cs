/*
 * Adds a typed int indexer, Add and Clear for ConfigPrinterItemEntity to the non-generic
 * ICollection.
 */
using System.Collections.Generic;

namespace PrintControl.Entity
{
    public interface IConfigPrinterItemEntityCollection:System.Collections.ICollection
    {
        ConfigPrinterItemEntity this[int index] { get; set; }
        void Add(ConfigPrinterItemEntity pConfigPrinterItemEntity);
        void Clear();
    }
}
