using System.Collections.Generic;

namespace PrintControl.Entity 
{
	/// <summary>Collection class for type PrintCountEntity. </summary>
	[System.Serializable()]
	public class PrintCountEntityCollection : IPrintCountEntityCollection, System.Collections.ICollection
	{
		/// <summary>
		/// Always non-null after construction.
		/// </summary>
		private IList<PrintCountEntity> _arrayInternal;

		/// <summary>CTor</summary>
		public PrintCountEntityCollection()
		{
			_arrayInternal = new List<PrintCountEntity>();
		}

		/// <summary>CTor, fills the collection with the given list of entities</summary>
		/// <param name="pSource">List of entities to add to this collection</param>
		public PrintCountEntityCollection(IList<PrintCountEntity> pSource)
		{
			// Shares the caller's list; a null argument becomes a new empty list.
			_arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<PrintCountEntity>();
			}
		}

		#region Indexer
		/// <summary>indexer, gets the element with the index passed in</summary>
		public PrintCountEntity this[int index] 
		{ 
			// Out-of-range indexes throw from the list.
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
			// Locking on SyncRoot locks the internal, possibly shared, list.
			get { return _arrayInternal; }
		}

		/// <summary>Copies all elements of the collection to the specified array starting at index.</summary>
		/// <param name="array">Array to copy the elements to</param>
		/// <param name="index">index to start copying to</param>
		public void CopyTo(System.Array array, int index)
		{
			// Only PrintCountEntity[] targets pass the cast.
			_arrayInternal.CopyTo((PrintCountEntity[])array, index);
		}

		/// <summary>returns the enumerator for this list.</summary>
		/// <returns>an enumerator</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
		#endregion

		/// <summary>Adds a PrintCountEntity instance to the collection store.</summary>
		/// <param name="pAlertSettingEntity">entity instance to add to the collection</param>
		public void Add(PrintCountEntity pAlertSettingEntity)
		{
			// Adds without checking for null or duplicates.
			_arrayInternal.Add(pAlertSettingEntity);
		}

		/// <summary>Removes all elements from the collection</summary>
		public void Clear()
		{
			_arrayInternal.Clear();
		}

		/// <summary>Returns entities in this collection as an IList typed list.</summary>
		/// <returns>the list with the elements in the collection</returns>
		public IList<PrintCountEntity> GetList()
		{
			// Gives out the live internal list.
			return _arrayInternal;
		}
	}
}
