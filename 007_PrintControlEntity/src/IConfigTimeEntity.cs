using System;

namespace PrintControl.Entity
{
	/// <summary>
	/// Allowed-time configuration header.
	/// Time rule for a configuration; NoPrintFlag is a string flag, not a bool.
	/// </summary>
	public partial interface IConfigTimeEntity
	{
		Int32 ConfigID{ get; set; }
        String NoPrintFlag { get; set; }
	}
	
    /// <summary>
    /// Collection of allowed-time headers over an IList.
    /// </summary>
    public interface IConfigTimeEntityCollection : System.Collections.ICollection
	{	
        ConfigTimeEntity this[int index] { get; set; }

        //Adds the pConfigTimeEntity ConfigTimeEntity to the internally held IList.
        void Add(ConfigTimeEntity pConfigTimeEntity);
		
		//Clears the internally held IList.
		void Clear();
	}
}
