/*
 * Non-generic ICollection of SettingsEntity items, with a positional indexer, Add and Clear.
 */
using System.Collections;

namespace PrintControl.Entity
{
	public interface ISettingsEntityCollection : ICollection
	{
		SettingsEntity this[int index] { get; set; }
		void Add(SettingsEntity pSettingsEntity);
		void Clear();
	}
}
