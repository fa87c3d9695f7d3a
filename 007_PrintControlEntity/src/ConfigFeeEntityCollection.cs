using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{	
	/// Represents the entity collection class for the 'ConfigFee' table.
	/// This is a collection class implements ICollection, IEnumerable interfaces.
	[System.Serializable]
	public class ConfigFeeEntityCollection : IConfigFeeEntityCollection, ICollection, IEnumerable
	{
		/// <summary>
		/// Every member delegates to this list.
		/// </summary>
		private IList<ConfigFeeEntity> _arrayInternal;

		/// <summary>
		/// Construtor
		/// </summary>
		public ConfigFeeEntityCollection()
		{
			_arrayInternal = new List<ConfigFeeEntity>();
		}

		public ConfigFeeEntityCollection(IList<ConfigFeeEntity> pSource)
		{
			// The source list is kept by reference, not copied, so both sides see the same
			// contents.
			_arrayInternal = pSource;
			// A null source becomes an empty list, so Count returns zero instead of throwing.
			if(_arrayInternal == null){
					_arrayInternal = new List<ConfigFeeEntity>();
			}
		}
			
		/// <summary>
		/// Indexer, gets or sets the object at the specified index
		/// </summary>
		public ConfigFeeEntity this[int index]
		{
			get {  return _arrayInternal[index]; }
			set { _arrayInternal[index] = value;}
		}
				
		/// <summary>
		/// Gets the number of elements actually contained in the Collection
		/// </summary>
		public  int Count
		{
			get { return _arrayInternal.Count; }
		}
				
		/// <summary>
		///  Gets a value indicating whether access to the Collection is synchronized (thread-safe).
		/// </summary>
		public bool IsSynchronized
		{
			// Always false; callers must lock SyncRoot for shared use across threads.
			get { return false; }
		}
				
		/// <summary>
		/// Gets an object that can be used to synchronize access to the Collection.
		/// </summary>
		public object SyncRoot
		{
			// Returns the inner list, so a lock on it is shared with anyone else holding that
			// list.
			get  { return _arrayInternal; }
		}
		
		/// <summary>
		/// Copy Collection elements to a one-dimensional Array instance beginning at the specified index
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			// Only a ConfigFeeEntity[] target works; any other array type fails the cast.
			_arrayInternal.CopyTo((ConfigFeeEntity[])array,index);
		}
		
		/// <summary>
		///     Returns an enumerator that can iterate through a collection.
		/// </summary>
		/// <returns>An IEnumerator that can be used to iterate through the collection.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
		
		/// <summary>
		/// Adds an instance of type ConfigFeeEntity to the Collection
		/// </summary>
		/// <param name="pConfigFeeEntity">The ConfigFeeEntity instance to be added.</param>
		public void Add(ConfigFeeEntity pConfigFeeEntity)
		{
			_arrayInternal.Add(pConfigFeeEntity);
		}
										
		/// <summary>
		/// Removes all elements from the Collection
		/// </summary>
		public void Clear()
		{					
			_arrayInternal.Clear();
		}

		/// <summary>
		/// Gets the IList
		/// </summary>
		public IList<ConfigFeeEntity> GetList()
		{
			// Returns the live inner list, so edits through it change this collection.
			return _arrayInternal;			
		}
		
	} // End of Class
}
