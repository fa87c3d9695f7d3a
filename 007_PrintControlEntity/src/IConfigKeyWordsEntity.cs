using System;

namespace PrintControl.Entity
{
	#region ConfigKeyWordsEntity
	
	/// <summary>
	/// Keyword entry with Int32 type and level codes.
	/// </summary>
	public interface IConfigKeyWordsEntity
	{
        Int32 KeyWordsid { get; set; }
        Int32 KeyWordsType { get; set; }
        Int32 KeyWordsLevel { get; set; }
        String KeyWordsValue { get; set; }
	}
    /// <summary>
    /// Indexer exposes the concrete ConfigKeyWordsEntity.
    /// </summary>
    public interface IConfigKeyWordsEntityCollection : System.Collections.ICollection
    {
        ConfigKeyWordsEntity this[int index] { get; set; }

        //Adds the pConfigKeyWordsEntity ConfigKeyWordsEntity to the internally held IList.
        void Add(ConfigKeyWordsEntity pConfigKeyWordsEntity);

        //Clears the internally held IList.
        void Clear();
    }
	
	#endregion
}
