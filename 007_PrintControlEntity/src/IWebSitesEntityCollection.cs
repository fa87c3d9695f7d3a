/*
 * Non-generic ICollection of WebSitesEntity items, with a positional indexer, Add and Clear.
 */
using System.Collections;

namespace PrintControl.Entity
{
	public interface IWebSitesEntityCollection : ICollection
	{
		WebSitesEntity this[int index] { get; set; }
		void Add(WebSitesEntity pWebSitesEntity);
		void Clear();
	}
}
