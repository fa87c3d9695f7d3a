using System.Collections.Generic;

namespace PrintControl.Entity 
{
	/// <summary>Collection class for type ConfigUserEntity. </summary>
	[System.Serializable()]
	public class ConfigUserEntityCollection : IConfigUserEntityCollection, System.Collections.ICollection
	{
		/// <summary>
		/// Never null once constructed.
		/// </summary>
		private IList<ConfigUserEntity> _arrayInternal;

		/// <summary>CTor</summary>
		public ConfigUserEntityCollection()
		{
			_arrayInternal = new List<ConfigUserEntity>();
		}

		/// <summary>CTor, fills the collection with the given list of entities</summary>
		/// <param name="pSource">List of entities to add to this collection</param>
		public ConfigUserEntityCollection(IList<ConfigUserEntity> pSource)
		{
			// The source list is shared, not copied.
			_arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<ConfigUserEntity>();
			}
		}

		#region Indexer
		/// <summary>indexer, gets the element with the index passed in</summary>
		public ConfigUserEntity this[int index] 
		{ 
			// Index errors come from the underlying list.
			get { return _arrayInternal[index]; }
			set { _arrayInternal[index] = value; }
		}
		#endregion

		#region ICollection Members

		/// <summary>Returns the amount of items in the store.</summary>
		/// <value>the Amount of items in the store</value>
		public int Count
		{
			get { return _arrayInternal.Count; }
		}

		/// <summary>Returns false.</summary>
		/// <value>returns False.</value>
		public bool IsSynchronized
		{
			get { return false; }
		}
		/// <summary>Returns the internal list as synchronization object.</summary>
		/// <value>the internal list</value>
		public object SyncRoot
		{
			// The internal list serves as the lock object.
			get { return _arrayInternal; }
		}

		/// <summary>Copies all elements of the collection to the specified array starting at index.</summary>
		/// <param name="array">Array to copy the elements to</param>
		/// <param name="index">index to start copying to</param>
		public void CopyTo(System.Array array, int index)
		{
			// The cast fails unless the target is ConfigUserEntity[].
			_arrayInternal.CopyTo((ConfigUserEntity[])array, index);
		}

		/// <summary>returns the enumerator for this list.</summary>
		/// <returns>an enumerator</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
		#endregion

		/// <summary>Adds a ConfigUserEntity instance to the collection store.</summary>
		/// <param name="pConfigUserEntity">entity instance to add to the collection</param>
		public void Add(ConfigUserEntity pConfigUserEntity)
		{
			// Nulls and duplicates are stored as given.
			_arrayInternal.Add(pConfigUserEntity);
		}

		/// <summary>Removes all elements from the collection</summary>
		public void Clear()
		{
			_arrayInternal.Clear();
		}

		/// <summary>Returns entities in this collection as an IList typed list.</summary>
		/// <returns>the list with the elements in the collection</returns>
		public IList<ConfigUserEntity> GetList()
		{
			// Hands out the internal list, not a copy.
			return _arrayInternal;
		}
	}
}
