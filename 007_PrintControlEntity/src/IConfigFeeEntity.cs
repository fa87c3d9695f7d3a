/*
 * Declares a fee configuration contract: string mode and type selectors next to Decimal amounts
 * split by print, copy and scan, gray and color, and fax. A collection contract adds a typed
 * indexer, Add and Clear to ICollection.
 */
using System;

namespace PrintControl.Entity
{
	#region ConfigFeeEntity
	
	public interface IConfigFeeEntity
	{
        Int32 ConfigID { get; set; }
        String SimpMode { get; set; }
        /// <summary>
        /// Amounts are Decimal, so a value such as 0.10 is held exactly in base ten rather than
        /// approximated as it would be with double.
        /// </summary>
        Decimal FeePerPage { get; set; }
        String AdvMode { get; set; }
        Decimal DuplexDown { get; set; }
        String DuplexDownType { get; set; }
        Decimal GrayDefault { get; set; }
        Decimal ColorDefault { get; set; }
        Decimal ScanFee { get; set; }
        Decimal FaxrFee { get; set; }
        Decimal FaxsFee { get; set; }
        Decimal PrintGrayDefault { get; set; }
        Decimal PrintColorDefault { get; set; }
        Decimal CopyGrayDefault { get; set; }
        Decimal CopyColorDefault { get; set; }
        Decimal ScanGrayDefault { get; set; }
        Decimal ScanColorDefault { get; set; }
	}
    public interface IConfigFeeEntityCollection : System.Collections.ICollection
    {
        ConfigFeeEntity this[int index] { get; set; }

        //Adds the pConfigFeeEntity ConfigFeeEntity to the internally held IList.
        void Add(ConfigFeeEntity pConfigFeeEntity);

        //Clears the internally held IList.
        void Clear();
    }
	
	#endregion
}
