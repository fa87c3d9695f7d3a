/*
 * One system log entry: an integer ID, a timestamp and an action description.
 */
using System;

namespace PrintControl.Entity
{
	public interface ISysLogsEntity
	{
		int SysLogid { get; set; }
		DateTime LogDate { get; set; }
		String ActionDesc { get; set; }
	}
}
