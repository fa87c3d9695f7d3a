using System;

namespace PrintControl.Entity
{
	#region ConfigFileItemEntity
	
	/// <summary>
	/// Links one file type to a file configuration.
	/// </summary>
	public interface IConfigFileItemEntity
	{
        Int32 ItemID { get; set; }
        Int32 ConfigID { get; set; }
        Int32 FileTypeID { get; set; }
	}
    /// <summary>
    /// Indexer exposes the concrete ConfigFileItemEntity.
    /// </summary>
    public interface IConfigFileItemEntityCollection : System.Collections.ICollection
    {
        ConfigFileItemEntity this[int index] { get; set; }

        //Adds the pConfigFileItemEntity ConfigFileItemEntity to the internally held IList.
        void Add(ConfigFileItemEntity pConfigFileItemEntity);

        //Clears the internally held IList.
        void Clear();
    }
	
	#endregion
}
