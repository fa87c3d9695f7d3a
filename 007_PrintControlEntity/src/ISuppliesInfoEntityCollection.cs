/*
 * Non-generic ICollection of SuppliesInfoEntity items, with a positional indexer, Add and Clear.
 */
using System.Collections;

namespace PrintControl.Entity
{
	public interface ISuppliesInfoEntityCollection : ICollection
	{
		SuppliesInfoEntity this[int index] { get; set; }
		void Add(SuppliesInfoEntity pSuppliesInfontity);
		void Clear();
	}
}
