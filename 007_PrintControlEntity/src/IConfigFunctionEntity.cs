/*
 * Declares a contract that holds each device function as a String setting next to an Int32
 * ConfigID: color and mono copy, color and mono print, scan and fax. A collection contract adds
 * typed indexing, Add and Clear.
 */
using System;

namespace PrintControl.Entity
{
	#region ConfigFunctionEntity
	
	public interface IConfigFunctionEntity
	{
        Int32 ConfigID { get; set; }
        String ColorCopy { get; set; }
        String MonoCopy { get; set; }
        String ColorPrint { get; set; }
        String MonoPrint { get; set; }
        String Scan { get; set; }
        String Fax { get; set; }
	}
    public interface IConfigFunctionEntityCollection : System.Collections.ICollection
    {
        ConfigFunctionEntity this[int index] { get; set; }

        //Adds the pConfigFunctionEntity ConfigFunctionEntity to the internally held IList.
        void Add(ConfigFunctionEntity pConfigFunctionEntity);

        //Clears the internally held IList.
        void Clear();
    }
	
	#endregion
}
