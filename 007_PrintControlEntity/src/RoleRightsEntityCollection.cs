using System.Collections.Generic;

namespace PrintControl.Entity 
{
	/// <summary>Collection class for type RoleRightsEntity. </summary>
	[System.Serializable()]
	public class RoleRightsEntityCollection : IRoleRightsEntityCollection, System.Collections.ICollection
	{
		/// <summary>
		/// Never null: both constructors replace a null source with an empty list.
		/// </summary>
		private IList<RoleRightsEntity> _arrayInternal;

		/// <summary>CTor</summary>
		public RoleRightsEntityCollection()
		{
			_arrayInternal = new List<RoleRightsEntity>();
		}

		/// <summary>CTor, fills the collection with the given list of entities</summary>
		/// <param name="pSource">List of entities to add to this collection</param>
		public RoleRightsEntityCollection(IList<RoleRightsEntity> pSource)
		{
			// The caller's list is kept by reference, not copied, so later changes made through
			// either side are seen by both.
			_arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<RoleRightsEntity>();
			}
		}

		#region Indexer
		/// <summary>indexer, gets the element with the index passed in</summary>
		public RoleRightsEntity this[int index] 
		{ 
			// Out-of-range indexes throw from the underlying list; no bounds check is done here.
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
			// Callers that lock on SyncRoot lock the internal list itself, which may be the list
			// passed to the constructor.
			get { return _arrayInternal; }
		}

		/// <summary>Copies all elements of the collection to the specified array starting at index.</summary>
		/// <param name="array">Array to copy the elements to</param>
		/// <param name="index">index to start copying to</param>
		public void CopyTo(System.Array array, int index)
		{
			// The cast throws InvalidCastException unless the target is a RoleRightsEntity array
			// (or a subtype array); a multidimensional or object array is rejected.
			_arrayInternal.CopyTo((RoleRightsEntity[])array, index);
		}

		/// <summary>returns the enumerator for this list.</summary>
		/// <returns>an enumerator</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
		#endregion

		/// <summary>Adds a RoleRightsEntity instance to the collection store.</summary>
		/// <param name="pRoleRightsEntity">entity instance to add to the collection</param>
		public void Add(RoleRightsEntity pRoleRightsEntity)
		{
			// Null entries and duplicates are accepted.
			_arrayInternal.Add(pRoleRightsEntity);
		}

		/// <summary>Removes all elements from the collection</summary>
		public void Clear()
		{
			_arrayInternal.Clear();
		}

		/// <summary>Returns entities in this collection as an IList typed list.</summary>
		/// <returns>the list with the elements in the collection</returns>
		public IList<RoleRightsEntity> GetList()
		{
			// Returns the live internal list, not a copy; edits to it change this collection.
			return _arrayInternal;
		}
	}
}
