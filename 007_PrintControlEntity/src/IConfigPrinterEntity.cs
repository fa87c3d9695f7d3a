using System;

namespace PrintControl.Entity
{
	#region ConfigPrinterEntity
	
	/// <summary>
	/// Printer rule header; item rows share its ConfigID.
	/// </summary>
	public interface IConfigPrinterEntity
	{
        Int32 ConfigID { get; set; }
        String AllowOrDenyAllPrinter { get; set; }
	}
    /// <summary>
    /// Indexer exposes the concrete ConfigPrinterEntity.
    /// </summary>
    public interface IConfigPrinterEntityCollection : System.Collections.ICollection
    {
        ConfigPrinterEntity this[int index] { get; set; }

        //Adds the pConfigPrinterEntity ConfigPrinterEntity to the internally held IList.
        void Add(ConfigPrinterEntity pConfigPrinterEntity);

        //Clears the internally held IList.
        void Clear();
    }
	
	#endregion
}
