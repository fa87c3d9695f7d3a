/*
 * Non-generic ICollection of SysLogsEntity items, with a positional indexer, Add and Clear.
 */
using System.Collections;

namespace PrintControl.Entity
{
	public interface ISysLogsEntityCollection : ICollection
	{
		SysLogsEntity this[int index] { get; set; }
		void Add(SysLogsEntity pSysLogsEntity);
		void Clear();
	}
}
