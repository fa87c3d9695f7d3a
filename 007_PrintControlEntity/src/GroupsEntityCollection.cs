using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{	
	/// Represents the entity collection class for the 'Groups' table.
	/// This is a collection class implements ICollection, IEnumerable interfaces.
	[System.Serializable]
	public class GroupsEntityCollection : IGroupsEntityCollection, ICollection, IEnumerable
	{
		/// <summary>
		/// This list is the only store; every member delegates to it.
		/// </summary>
		private IList<GroupsEntity> _arrayInternal;

		/// <summary>
		/// Construtor
		/// </summary>
		public GroupsEntityCollection()
		{
			_arrayInternal = new List<GroupsEntity>();
		}

		public GroupsEntityCollection(IList<GroupsEntity> pSource)
		{
			// The supplied list is kept by reference, not copied, so changes made through either
			// side are seen by both.
			_arrayInternal = pSource;
			// A null source is replaced with an empty list so Count and Add never meet a null
			// store.
			if(_arrayInternal == null){
					_arrayInternal = new List<GroupsEntity>();
			}
		}
			
		/// <summary>
		/// Indexer, gets or sets the object at the specified index
		/// </summary>
		public GroupsEntity this[int index]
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
			// Always false; callers that share the collection across threads must lock SyncRoot
			// themselves.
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
			// The cast throws InvalidCastException when the array is not a GroupsEntity[], even if
			// its elements would fit.
			_arrayInternal.CopyTo((GroupsEntity[])array,index);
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
		/// Adds an instance of type GroupsEntity to the Collection
		/// </summary>
		/// <param name="pGroupsEntity">The GroupsEntity instance to be added.</param>
		public void Add(GroupsEntity pGroupsEntity)
		{
			_arrayInternal.Add(pGroupsEntity);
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
		public IList<GroupsEntity> GetList()
		{
			// Returns the live inner list, so edits made through it change this collection.
			return _arrayInternal;			
		}
		
	} // End of Class
}
