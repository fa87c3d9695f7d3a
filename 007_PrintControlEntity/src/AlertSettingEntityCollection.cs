/*
 * Wraps an IList of AlertSettingEntity so callers get a typed indexer, Count, Add, Clear and the
 * non-generic ICollection and enumeration members. Both constructors leave the inner list
 * non-null. All members except IsSynchronized read or change that one list, which GetList also
 * hands out directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
	[Serializable]
	public class AlertSettingEntityCollection : IAlertSettingEntityCollection, ICollection
	{
		#region Private members

		private IList<AlertSettingEntity> _arrayInternal;
		
		#endregion

		#region Constructors
		public AlertSettingEntityCollection()
		{
			_arrayInternal = new List<AlertSettingEntity>();
		}

		/// <summary>
		/// The given list is kept as is, not copied, so later Add or Clear calls change the
		/// caller's list and the reverse; a null source is replaced by a new empty list.
		/// </summary>
		public AlertSettingEntityCollection(IList<AlertSettingEntity> pSource)
		{
			_arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<AlertSettingEntity>();
			}
		}
		#endregion

		#region Public properties

		public AlertSettingEntity this[int index]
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
			get { return _arrayInternal; }
		}
		
		// Method is implemented for ICollection compatibility.
		public void CopyTo(Array array , int index ) 
		{ 
			// The Array is cast to AlertSettingEntity[]; an array of any other element type, such
			// as object[], makes the cast throw InvalidCastException before anything is copied.
			_arrayInternal.CopyTo((AlertSettingEntity[])array, index); 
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

		public void Add(AlertSettingEntity pAlertSettingEntity)
		{
			_arrayInternal.Add(pAlertSettingEntity);
		}
		#endregion
		
		#region Clear
		public void Clear()
		{
			_arrayInternal.Clear();
		}
		#endregion 

		#region GetList
		public IList<AlertSettingEntity> GetList()
		{
			// Returns the live inner list, so edits made through it show up at once in Count and
			// the indexer.
			return _arrayInternal;
		}
		#endregion 
	}
}
