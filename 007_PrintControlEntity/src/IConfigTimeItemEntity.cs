using System;

namespace PrintControl.Entity
{
	/// <summary>
	/// One allowed-time slot per weekday and time value.
	/// </summary>
	public partial interface IConfigTimeItemEntity
	{
		Int32 ItemID{ get; set; }
		Int32 ConfigID{ get; set; }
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
