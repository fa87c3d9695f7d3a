using System;

namespace PrintControl.Entity
{
	#region AlertTypeListEntity
	
	/// <summary>
	/// Per-alert-code setting; IsAlerted is a String flag.
	/// </summary>
	public interface IAlertTypeListEntity
	{
        Int32 AlertCode { get; set; }
        String IsAlerted { get; set; }
        Int32 AlertLevel { get; set; }
	}
    /// <summary>
    /// Indexer exposes the concrete AlertTypeListEntity.
    /// </summary>
    public interface IAlertTypeListEntityCollection : System.Collections.ICollection
    {
        AlertTypeListEntity this[int index] { get; set; }

        //Adds the pAlertTypeListEntity AlertTypeListEntity to the internally held IList.
        void Add(AlertTypeListEntity pAlertTypeListEntity);

        //Clears the internally held IList.
        void Clear();
    }
	
	#endregion
}
