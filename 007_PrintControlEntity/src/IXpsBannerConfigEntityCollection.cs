/*
 * Non-generic ICollection of XpsBannerConfigEntity items, offering access by position, plus Add
 * and Clear.
 */
using System.Collections;

namespace PrintControl.Entity
{
	public interface IXpsBannerConfigEntityCollection : ICollection
	{
		XpsBannerConfigEntity this[int index] { get; set; }
		void Add(XpsBannerConfigEntity pXpsBannerConfigEntity);
		void Clear();
	}
}
