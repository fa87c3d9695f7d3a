/*
 * Non-generic ICollection of SuppliesSettingEntity items, offering access by position, plus Add
 * and Clear.
 */
using System.Collections;

namespace PrintControl.Entity
{
	public interface ISuppliesSettingEntityCollection : ICollection
	{
		SuppliesSettingEntity this[int index] { get; set; }
		void Add(SuppliesSettingEntity pSuppliesSettingEntity);
		void Clear();
	}
}
