using System;

namespace PrintControl.Entity
{
	#region AlertSettingEntity
	
	/// <summary>
	/// Alert collection and delivery settings held as Int32 values.
	/// </summary>
	public interface IAlertSettingEntity
	{
        Int32 AlertID { get; set; }
        Int32 GetDataDuration { get; set; }
        Int32 DeliverAlertType { get; set; }
        Int32 DeliverReportDuration { get; set; }
        Int32 DeliverReportType { get; set; }
	}
    /// <summary>
    /// Indexer exposes the concrete AlertSettingEntity.
    /// </summary>
    public interface IAlertSettingEntityCollection : System.Collections.ICollection
    {
        AlertSettingEntity this[int index] { get; set; }

        //Adds the pAlertSettingEntity AlertSettingEntity to the internally held IList.
        void Add(AlertSettingEntity pAlertSettingEntity);

        //Clears the internally held IList.
        void Clear();
    }
	
	#endregion
}
