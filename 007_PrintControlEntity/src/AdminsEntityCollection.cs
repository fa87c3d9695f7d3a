using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{	
	/// Represents the entity collection class for the 'Admins' table.
	/// This is a collection class implements ICollection, IEnumerable interfaces.
	[System.Serializable]
	public class AdminsEntityCollection : IAdminsEntityCollection, ICollection, IEnumerable
	{
		/// <summary>
		/// Every member delegates to this list.
		/// </summary>
		private IList<AdminsEntity> _arrayInternal;

		/// <summary>
		/// Construtor
		/// </summary>
		public AdminsEntityCollection()
		{
			_arrayInternal = new List<AdminsEntity>();
		}

		public AdminsEntityCollection(IList<AdminsEntity> pSource)
		{
			// The caller's list is wrapped by reference, not copied.
			_arrayInternal = pSource;
			// A null source is replaced with an empty list.
			if(_arrayInternal == null){
					_arrayInternal = new List<AdminsEntity>();
			}
		}
			
		/// <summary>
		/// Indexer, gets or sets the object at the specified index
		/// </summary>
		public AdminsEntity this[int index]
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
			// Always false; callers must lock SyncRoot themselves.
			get { return false; }
		}
				
		/// <summary>
		/// Gets an object that can be used to synchronize access to the Collection.
		/// </summary>
		public object SyncRoot
		{
			get  { return _arrayInternal; }
		}
		
		/// <summary>
		/// Copy Collection elements to a one-dimensional Array instance beginning at the specified index
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			// Only an AdminsEntity[] target is accepted by the cast.
			_arrayInternal.CopyTo((AdminsEntity[])array,index);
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
		/// Adds an instance of type AdminsEntity to the Collection
		/// </summary>
		/// <param name="pAdminsEntity">The AdminsEntity instance to be added.</param>
		public void Add(AdminsEntity pAdminsEntity)
		{
			_arrayInternal.Add(pAdminsEntity);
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
		public IList<AdminsEntity> GetList()
		{
			// The live list is returned, so edits through it change this collection.
			return _arrayInternal;			
		}
		
	} // End of Class
}
