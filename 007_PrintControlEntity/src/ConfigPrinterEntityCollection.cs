/*
 * Gives ConfigPrinterEntity items a typed wrapper over an IList with an indexer, Count, Add, Clear
 * and the non-generic ICollection and enumeration members. The inner list is never null after
 * either constructor runs. Everything except IsSynchronized goes straight to that list, which
 * GetList returns as is.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
	[Serializable]
	public class ConfigPrinterEntityCollection : IConfigPrinterEntityCollection, ICollection
	{
		#region Private members

		private IList<ConfigPrinterEntity> _arrayInternal;
		
		#endregion

		#region Constructors
		public ConfigPrinterEntityCollection()
		{
			_arrayInternal = new List<ConfigPrinterEntity>();
		}

		/// <summary>
		/// Shares the passed list rather than copying it, so both sides see every Add, Clear or
		/// index assignment; null yields a fresh empty list.
		/// </summary>
		public ConfigPrinterEntityCollection(IList<ConfigPrinterEntity> pSource)
		{
			_arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<ConfigPrinterEntity>();
			}
		}
		#endregion

		#region Public properties

		public ConfigPrinterEntity this[int index]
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
			// Casting to ConfigPrinterEntity[] means any other array type, object[] included,
			// throws InvalidCastException here.
			_arrayInternal.CopyTo((ConfigPrinterEntity[])array, index); 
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

		public void Add(ConfigPrinterEntity pConfigPrinterEntity)
		{
			_arrayInternal.Add(pConfigPrinterEntity);
		}
		#endregion
		
		#region Clear
		public void Clear()
		{
			_arrayInternal.Clear();
		}
		#endregion 

		#region GetList
		public IList<ConfigPrinterEntity> GetList()
		{
			// The returned list is the live inner list, not a snapshot.
			return _arrayInternal;
		}
		#endregion 
	}
}
