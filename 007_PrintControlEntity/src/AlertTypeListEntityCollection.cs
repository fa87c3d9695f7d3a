/*
 * Gives AlertTypeListEntity items a typed list wrapper with an indexer, Count, Add, Clear and the
 * non-generic ICollection and enumeration members. The inner list is never null after
 * construction. Every member but IsSynchronized works on that single list, which GetList exposes
 * without copying.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
	[Serializable]
	public class AlertTypeListEntityCollection : IAlertTypeListEntityCollection, ICollection
	{
		#region Private members

		private IList<AlertTypeListEntity> _arrayInternal;
		
		#endregion

		#region Constructors
		public AlertTypeListEntityCollection()
		{
			_arrayInternal = new List<AlertTypeListEntity>();
		}

		/// <summary>
		/// pSource is stored by reference, so the collection and whoever passed the list share the
		/// same items; passing null gives an empty collection instead of a null inner list.
		/// </summary>
		public AlertTypeListEntityCollection(IList<AlertTypeListEntity> pSource)
		{
			_arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<AlertTypeListEntity>();
			}
		}
		#endregion

		#region Public properties

		public AlertTypeListEntity this[int index]
		{
			get { return _arrayInternal[index]; }
			set { _arrayInternal[index] = value; }
		}
		
		public int Count
		{
			get { return _arrayInternal.Count; }
		}

		#endregion

		#region ICollection methods
				
		// Is always false. Method is implemented for ICollection compatibility.
		public bool IsSynchronized 
		{
			get { return false; }
		}

		// Method is implemented for ICollection compatibility			
		public object SyncRoot 
		{
			// Locking on SyncRoot locks the inner list object itself, the same object GetList
			// returns and a caller-supplied source refers to.
			get { return _arrayInternal; }
		}
		
		// Method is implemented for ICollection compatibility.
		public void CopyTo(Array array , int index ) 
		{ 
			// The cast to AlertTypeListEntity[] throws InvalidCastException for an array of
			// another element type, so a plain object[] cannot be used as the target.
			_arrayInternal.CopyTo((AlertTypeListEntity[])array, index); 
		}
		
		#endregion

		#region IEnumerable methods

		/// Returns an enumerator for collection.
		/// An <see cref="IEnumerator"/> object.
		public IEnumerator GetEnumerator() 
		{ 
			return _arrayInternal.GetEnumerator(); 
		}
		#endregion

		#region Public Methods

		public void Add(AlertTypeListEntity pAlertTypeListEntity)
		{
			_arrayInternal.Add(pAlertTypeListEntity);
		}
		#endregion
		
		#region Clear
		public void Clear()
		{
			_arrayInternal.Clear();
		}
		#endregion 

		#region GetList
		public IList<AlertTypeListEntity> GetList()
		{
			return _arrayInternal;
		}
		#endregion 
	}
}
