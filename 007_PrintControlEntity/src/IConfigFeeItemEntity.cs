/*
 * Declares a per-item fee contract that pairs an ItemID and ConfigID with a PaperTypeID and
 * Decimal fees for print, copy, scan and fax variants. A collection contract adds a typed indexer,
 * Add and Clear to ICollection.
 */
using System;

namespace PrintControl.Entity
{
	#region ConfigFeeItemEntity
	
	public interface IConfigFeeItemEntity
	{
        /// <summary>
        /// Both ids are plain settable Int32 values; the contract itself enforces no relation
        /// between them.
        /// </summary>
        Int32 ItemID { get; set; }
        Int32 ConfigID { get; set; }
        Int32 PaperTypeID { get; set; }
        Decimal GrayFee { get; set; }
        Decimal ColorFee { get; set; }
        Decimal PageFee { get; set; }
        Decimal ScanFee { get; set; }
        Decimal FaxrFee { get; set; }
        Decimal FaxsFee { get; set; }
        Decimal PrintGrayFee { get; set; }
        Decimal PrintColorFee { get; set; }
        Decimal CopyGrayFee { get; set; }
        Decimal CopyColorFee { get; set; }
        Decimal ScanGrayFee { get; set; }
        Decimal ScanColorFee { get; set; }
	}
    public interface IConfigFeeItemEntityCollection : System.Collections.ICollection
    {
        ConfigFeeItemEntity this[int index] { get; set; }

        //Adds the pConfigFeeItemEntity ConfigFeeItemEntity to the internally held IList.
        void Add(ConfigFeeItemEntity pConfigFeeItemEntity);

        //Clears the internally held IList.
        void Clear();
    }
	
	#endregion
}
