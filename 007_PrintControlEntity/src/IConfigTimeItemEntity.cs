using System;

namespace PrintControl.Entity
{
	/// <summary>
	/// One allowed-time slot per weekday and time value.
	/// One slot of a weekly time rule, tied to its parent rule by ConfigID.
	/// </summary>
	public partial interface IConfigTimeItemEntity
	{
		Int32 ItemID{ get; set; }
		Int32 ConfigID{ get; set; }
        /// <summary>
        /// Held as an int, so the day numbering must match whatever code writes and reads it.
        /// </summary>
        Int32 WeekDay { get; set; }
        Int32 ItemTime { get; set; }
        String IsMonitored{ get; set; }
	}
	
    public interface IConfigTimeItemEntityCollection : System.Collections.ICollection
	{	
        ConfigTimeItemEntity this[int index] { get; set; }

        //Adds the pConfigTimeItemEntity ConfigTimeItemEntity to the internally held IList.
        void Add(ConfigTimeItemEntity pConfigTimeItemEntity);
		
		//Clears the internally held IList.
		void Clear();
	}
}
