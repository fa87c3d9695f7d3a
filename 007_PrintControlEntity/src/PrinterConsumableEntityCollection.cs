using System.Collections.Generic;

namespace PrintControl.Entity 
{
	/// <summary>Collection class for type PrinterConsumableEntity. </summary>
	[System.Serializable()]
	public class PrinterConsumableEntityCollection : IPrinterConsumableEntityCollection, System.Collections.ICollection
	{
		/// <summary>
		/// Never null after construction; a null source becomes a new empty list.
		/// </summary>
		private IList<PrinterConsumableEntity> _arrayInternal;

		/// <summary>CTor</summary>
		public PrinterConsumableEntityCollection()
		{
			_arrayInternal = new List<PrinterConsumableEntity>();
		}

		/// <summary>CTor, fills the collection with the given list of entities</summary>
		/// <param name="pSource">List of entities to add to this collection</param>
		public PrinterConsumableEntityCollection(IList<PrinterConsumableEntity> pSource)
		{
			// The given list is shared, not copied, with this collection.
			_arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<PrinterConsumableEntity>();
			}
		}

		#region Indexer
		/// <summary>indexer, gets the element with the index passed in</summary>
		public PrinterConsumableEntity this[int index] 
		{ 
			// Indexes outside 0..Count-1 throw from the underlying list.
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
			// The lock object is the internal list, possibly shared with whoever supplied it.
			get { return _arrayInternal; }
		}

		/// <summary>Copies all elements of the collection to the specified array starting at index.</summary>
		/// <param name="array">Array to copy the elements to</param>
		/// <param name="index">index to start copying to</param>
		public void CopyTo(System.Array array, int index)
		{
			// Only PrinterConsumableEntity arrays are accepted; any other array type fails the
			// cast with InvalidCastException.
			_arrayInternal.CopyTo((PrinterConsumableEntity[])array, index);
		}

		/// <summary>returns the enumerator for this list.</summary>
		/// <returns>an enumerator</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
		#endregion

		/// <summary>Adds a PrinterConsumableEntity instance to the collection store.</summary>
		/// <param name="pPrinterConsumableEntity">entity instance to add to the collection</param>
		public void Add(PrinterConsumableEntity pPrinterConsumableEntity)
		{
			// No null or duplicate check.
			_arrayInternal.Add(pPrinterConsumableEntity);
		}

		/// <summary>Removes all elements from the collection</summary>
		public void Clear()
		{
			_arrayInternal.Clear();
		}

		/// <summary>Returns entities in this collection as an IList typed list.</summary>
		/// <returns>the list with the elements in the collection</returns>
		public IList<PrinterConsumableEntity> GetList()
		{
			// The returned list is the internal store itself.
			return _arrayInternal;
		}
	}
}
