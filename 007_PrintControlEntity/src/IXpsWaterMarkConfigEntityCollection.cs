/*
 * Non-generic ICollection of XpsWaterMarkConfigEntity items, offering access by position, plus Add
 * and Clear.
 */
using System.Collections;

namespace PrintControl.Entity
{
	public interface IXpsWaterMarkConfigEntityCollection : ICollection
	{
		XpsWaterMarkConfigEntity this[int index] { get; set; }
		void Add(XpsWaterMarkConfigEntity pXpsWaterMarkConfigEntity);
		void Clear();
	}
}
