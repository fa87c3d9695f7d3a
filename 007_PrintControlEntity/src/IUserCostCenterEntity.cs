/*
 * Pairs a user name with a cost center, both held as strings.
 */
using System;

namespace PrintControl.Entity
{
	public interface IUserCostCenterEntity
	{
		String UserName { get; set; }
		String CostCenter { get; set; }
	}
}
