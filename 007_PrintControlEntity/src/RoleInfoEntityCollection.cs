using System.Collections.Generic;

namespace PrintControl.Entity 
{
	/// <summary>Collection class for type RoleInfoEntity. </summary>
	[System.Serializable()]
	public class RoleInfoEntityCollection : IRoleInfoEntityCollection, System.Collections.ICollection
	{
		/// <summary>
		/// Never null once constructed.
		/// </summary>
		private IList<RoleInfoEntity> _arrayInternal;

		/// <summary>CTor</summary>
		public RoleInfoEntityCollection()
		{
			_arrayInternal = new List<RoleInfoEntity>();
		}

		/// <summary>CTor, fills the collection with the given list of entities</summary>
		/// <param name="pSource">List of entities to add to this collection</param>
		public RoleInfoEntityCollection(IList<RoleInfoEntity> pSource)
		{
			// The passed list is shared rather than copied.
			_arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<RoleInfoEntity>();
			}
		}

		#region Indexer
		/// <summary>indexer, gets the element with the index passed in</summary>
		public RoleInfoEntity this[int index] 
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
			// The internal list is exposed as the lock object.
			get { return _arrayInternal; }
		}

		/// <summary>Copies all elements of the collection to the specified array starting at index.</summary>
		/// <param name="array">Array to copy the elements to</param>
		/// <param name="index">index to start copying to</param>
		public void CopyTo(System.Array array, int index)
		{
			// Throws InvalidCastException for any array other than RoleInfoEntity[].
			_arrayInternal.CopyTo((RoleInfoEntity[])array, index);
		}

		/// <summary>returns the enumerator for this list.</summary>
		/// <returns>an enumerator</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
		#endregion

		/// <summary>Adds a RoleInfoEntity instance to the collection store.</summary>
		/// <param name="pRoleInfoEntity">entity instance to add to the collection</param>
		public void Add(RoleInfoEntity pRoleInfoEntity)
		{
			// Null entries and duplicates are accepted.
			_arrayInternal.Add(pRoleInfoEntity);
		}

		/// <summary>Removes all elements from the collection</summary>
		public void Clear()
		{
			_arrayInternal.Clear();
		}

		/// <summary>Returns entities in this collection as an IList typed list.</summary>
		/// <returns>the list with the elements in the collection</returns>
		public IList<RoleInfoEntity> GetList()
		{
			// Returns the internal list itself.
			return _arrayInternal;
		}
	}
}
