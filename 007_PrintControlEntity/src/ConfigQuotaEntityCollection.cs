/*
 * Wraps an IList of ConfigQuotaEntity with a typed indexer, Count, Add, Clear and the non-generic
 * ICollection and enumeration members. Both constructors leave a non-null inner list. Each member
 * apart from IsSynchronized reads or changes that one list, which GetList hands out directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
	[Serializable]
	public class ConfigQuotaEntityCollection : IConfigQuotaEntityCollection, ICollection
	{
		#region Private members

		private IList<ConfigQuotaEntity> _arrayInternal;
		
		#endregion

		#region Constructors
		public ConfigQuotaEntityCollection()
		{
			_arrayInternal = new List<ConfigQuotaEntity>();
		}

		/// <summary>
		/// The passed list is adopted by reference, not copied, so the caller and the collection
		/// share its items; null is replaced by a new empty list.
		/// </summary>
		public ConfigQuotaEntityCollection(IList<ConfigQuotaEntity> pSource)
		{
			_arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<ConfigQuotaEntity>();
			}
		}
		#endregion

		#region Public properties

		public ConfigQuotaEntity this[int index]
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
			// Only a real ConfigQuotaEntity[] passes the cast; other array types throw
			// InvalidCastException before any copying.
			_arrayInternal.CopyTo((ConfigQuotaEntity[])array, index); 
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

		public void Add(ConfigQuotaEntity pConfigQuotaEntity)
		{
			_arrayInternal.Add(pConfigQuotaEntity);
		}
		#endregion
		
		#region Clear
		public void Clear()
		{
			_arrayInternal.Clear();
		}
		#endregion 

		#region GetList
		public IList<ConfigQuotaEntity> GetList()
		{
			return _arrayInternal;
		}
		#endregion 
	}
}
