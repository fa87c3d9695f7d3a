/*
 * Describes one printer supply entry, tied to a printer by an IP string, with integer class,
 * level, capacity, unit and type plus a text description.
 */
using System;

namespace PrintControl.Entity
{
	public interface ISuppliesInfoEntity
	{
		String PrinterIP { get; set; }
		int PtrMarkerSuppliesClass { get; set; }
		String PtrMarkerSuppliesDescription { get; set; }
		int PtrMarkerSuppliesLevel { get; set; }
		int PtrMarkerSuppliesMaxCapacity { get; set; }
		int PtrMarkerSuppliesSupplyUnit { get; set; }
		int PtrMarkerSuppliesType { get; set; }
	}
}
