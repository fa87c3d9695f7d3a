using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{	
	/// Represents the entity collection class for the 'FileTypes' table.
	/// This is a collection class implements ICollection, IEnumerable interfaces.
	[System.Serializable]
	public class FileTypesEntityCollection : IFileTypesEntityCollection, ICollection, IEnumerable
	{
		/// <summary>
		/// Every member delegates to this list.
		/// </summary>
		private IList<FileTypesEntity> _arrayInternal;

		/// <summary>
		/// Construtor
		/// </summary>
		public FileTypesEntityCollection()
		{
			_arrayInternal = new List<FileTypesEntity>();
		}

		public FileTypesEntityCollection(IList<FileTypesEntity> pSource)
		{
			// The caller's list is wrapped by reference, so later changes through either one are
			// visible in both.
			_arrayInternal = pSource;
			// Null input yields an empty list so the other members never have to check for null.
			if(_arrayInternal == null){
					_arrayInternal = new List<FileTypesEntity>();
			}
		}
			
		/// <summary>
		/// Indexer, gets or sets the object at the specified index
		/// </summary>
		public FileTypesEntity this[int index]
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
			// Always false; synchronizing access is left to the caller through SyncRoot.
			get { return false; }
		}
				
		/// <summary>
		/// Gets an object that can be used to synchronize access to the Collection.
		/// </summary>
		public object SyncRoot
		{
			// Returns the inner list itself, so locking on it covers anyone else holding that same
			// list.
			get  { return _arrayInternal; }
		}
		
		/// <summary>
		/// Copy Collection elements to a one-dimensional Array instance beginning at the specified index
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			// Throws InvalidCastException when the target is not a FileTypesEntity[].
			_arrayInternal.CopyTo((FileTypesEntity[])array,index);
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
		/// Adds an instance of type FileTypesEntity to the Collection
		/// </summary>
		/// <param name="pFileTypesEntity">The FileTypesEntity instance to be added.</param>
		public void Add(FileTypesEntity pFileTypesEntity)
		{
			_arrayInternal.Add(pFileTypesEntity);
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
		public IList<FileTypesEntity> GetList()
		{
			// The live list is returned, not a copy.
			return _arrayInternal;			
		}
		
	} // End of Class
}
