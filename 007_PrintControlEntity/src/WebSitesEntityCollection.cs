using System.Collections.Generic;

namespace PrintControl.Entity 
{
	/// <summary>Collection class for type WebSitesEntity. </summary>
	[System.Serializable()]
	public class WebSitesEntityCollection : IWebSitesEntityCollection, System.Collections.ICollection
	{
		/// <summary>
		/// Always non-null: the constructors fall back to an empty list.
		/// </summary>
		private IList<WebSitesEntity> _arrayInternal;

		/// <summary>CTor</summary>
		public WebSitesEntityCollection()
		{
			_arrayInternal = new List<WebSitesEntity>();
		}

		/// <summary>CTor, fills the collection with the given list of entities</summary>
		/// <param name="pSource">List of entities to add to this collection</param>
		public WebSitesEntityCollection(IList<WebSitesEntity> pSource)
		{
			// Shares the caller's list instead of copying it.
			_arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<WebSitesEntity>();
			}
		}

		#region Indexer
		/// <summary>indexer, gets the element with the index passed in</summary>
		public WebSitesEntity this[int index] 
		{ 
			// Out-of-range indexes throw from the underlying list.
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
			// Locking on SyncRoot locks the internal list, which may be shared.
			get { return _arrayInternal; }
		}

		/// <summary>Copies all elements of the collection to the specified array starting at index.</summary>
		/// <param name="array">Array to copy the elements to</param>
		/// <param name="index">index to start copying to</param>
		public void CopyTo(System.Array array, int index)
		{
			// Throws InvalidCastException unless the target array is WebSitesEntity[].
			_arrayInternal.CopyTo((WebSitesEntity[])array, index);
		}

		/// <summary>returns the enumerator for this list.</summary>
		/// <returns>an enumerator</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
		#endregion

		/// <summary>Adds a WebSitesEntity instance to the collection store.</summary>
		/// <param name="pWebSitesEntity">entity instance to add to the collection</param>
		public void Add(WebSitesEntity pWebSitesEntity)
		{
			// Null entries and duplicates are stored as given.
			_arrayInternal.Add(pWebSitesEntity);
		}

		/// <summary>Removes all elements from the collection</summary>
		public void Clear()
		{
			_arrayInternal.Clear();
		}

		/// <summary>Returns entities in this collection as an IList typed list.</summary>
		/// <returns>the list with the elements in the collection</returns>
		public IList<WebSitesEntity> GetList()
		{
			// Callers get the live internal list; changes affect this collection.
			return _arrayInternal;
		}
	}
}
