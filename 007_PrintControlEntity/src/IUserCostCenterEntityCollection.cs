/*
 * Non-generic ICollection of UserCostCenterEntity items, offering access by position, plus Add and
 * Clear.
 */
using System.Collections;

namespace PrintControl.Entity
{
	public interface IUserCostCenterEntityCollection : ICollection
	{
		UserCostCenterEntity this[int index] { get; set; }
		void Add(UserCostCenterEntity pUserCostCenterEntity);
		void Clear();
	}
}
