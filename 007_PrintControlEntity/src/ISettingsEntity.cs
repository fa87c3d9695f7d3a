/*
 * Declares a settings record as twenty-one string properties, F0 through F20, each readable and
 * writable; the interface fixes only their names and types, not what each one holds.
 */
using System;

namespace PrintControl.Entity
{
	public interface ISettingsEntity
	{
		String F0 { get; set; }
		String F1 { get; set; }
		String F2 { get; set; }
		String F3 { get; set; }
		String F4 { get; set; }
		String F5 { get; set; }
		String F6 { get; set; }
		String F7 { get; set; }
		String F8 { get; set; }
		String F9 { get; set; }
		String F10 { get; set; }
		String F11 { get; set; }
		String F12 { get; set; }
		String F13 { get; set; }
		String F14 { get; set; }
		String F15 { get; set; }
		String F16 { get; set; }
		String F17 { get; set; }
		String F18 { get; set; }
		String F19 { get; set; }
		String F20 { get; set; }
	}
}
