using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{	
	/// Represents the entity collection class for the 'AdminsRole' table.
	/// This is a collection class implements ICollection, IEnumerable interfaces.
	[System.Serializable]
	public class AdminsRoleEntityCollection : IAdminsRoleEntityCollection, ICollection, IEnumerable
	{
		/// <summary>
		/// Every member delegates to this list.
		/// </summary>
		private IList<AdminsRoleEntity> _arrayInternal;

		/// <summary>
		/// Construtor
		/// </summary>
		public AdminsRoleEntityCollection()
		{
			_arrayInternal = new List<AdminsRoleEntity>();
		}

		public AdminsRoleEntityCollection(IList<AdminsRoleEntity> pSource)
		{
			// The given list is kept by reference, so changes made through either side are seen by
			// both.
			_arrayInternal = pSource;
			// Null input becomes an empty list so later calls never meet a null store.
			if(_arrayInternal == null){
					_arrayInternal = new List<AdminsRoleEntity>();
			}
		}
			
		/// <summary>
		/// Indexer, gets or sets the object at the specified index
		/// </summary>
		public AdminsRoleEntity this[int index]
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
			// Always false; callers must synchronize through SyncRoot.
			get { return false; }
		}
				
		/// <summary>
		/// Gets an object that can be used to synchronize access to the Collection.
		/// </summary>
		public object SyncRoot
		{
			// Returns the inner list itself, not a separate lock object.
			get  { return _arrayInternal; }
		}
		
		/// <summary>
		/// Copy Collection elements to a one-dimensional Array instance beginning at the specified index
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			// Throws InvalidCastException unless the array is an AdminsRoleEntity[].
			_arrayInternal.CopyTo((AdminsRoleEntity[])array,index);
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
		/// Adds an instance of type AdminsRoleEntity to the Collection
		/// </summary>
		/// <param name="pAdminsRoleEntity">The AdminsRoleEntity instance to be added.</param>
		public void Add(AdminsRoleEntity pAdminsRoleEntity)
		{
			_arrayInternal.Add(pAdminsRoleEntity);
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
		public IList<AdminsRoleEntity> GetList()
		{
			// The returned list is the same instance this collection uses.
			return _arrayInternal;			
		}
		
	} // End of Class
}
