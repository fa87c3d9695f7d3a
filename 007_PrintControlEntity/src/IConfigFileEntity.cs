using System;

namespace PrintControl.Entity
{
	#region ConfigFileEntity
	
	/// <summary>
	/// File rules for a configuration; the limits are Decimal, not Int32.
	/// </summary>
	public interface IConfigFileEntity
	{
        Int32 ConfigID { get; set; }
        String AllowOrDenyAllFile { get; set; }
        Decimal MaxFileSize { get; set; }
        Decimal MaxPages { get; set; }
        Decimal MaxCost { get; set; }
        String DenyKeywords { get; set; }
	}
    /// <summary>
    /// Indexer exposes the concrete ConfigFileEntity.
    /// </summary>
    public interface IConfigFileEntityCollection : System.Collections.ICollection
    {
        ConfigFileEntity this[int index] { get; set; }

        //Adds the pConfigFileEntity ConfigFileEntity to the internally held IList.
        void Add(ConfigFileEntity pConfigFileEntity);

        //Clears the internally held IList.
        void Clear();
    }
	
	#endregion
}
