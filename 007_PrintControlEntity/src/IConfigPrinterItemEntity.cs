/*
 * Declares an item contract linking an ItemID and ConfigID to ServerID and PrinterID.
 */
using System;

namespace PrintControl.Entity
{
	#region ConfigPrinterItemEntity
	
	public interface IConfigPrinterItemEntity
	{
        Int32 ItemID { get; set; }
        Int32 ConfigID { get; set; }
        Int32 ServerID { get; set; }
        Int32 PrinterID { get; set; }
	}
	
	#endregion
}
