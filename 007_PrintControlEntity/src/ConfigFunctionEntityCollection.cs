/*
 * Wraps an IList of ConfigFunctionEntity behind a typed indexer, Count, Add, Clear and the
 * non-generic ICollection and enumeration members. The constructors ensure the inner list exists.
 * Apart from IsSynchronized, which is a fixed false, each member reads or changes that one list,
 * also reachable through GetList.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
	[Serializable]
	public class ConfigFunctionEntityCollection : IConfigFunctionEntityCollection, ICollection
	{
		#region Private members

		private IList<ConfigFunctionEntity> _arrayInternal;
		
		#endregion

		#region Constructors
		public ConfigFunctionEntityCollection()
		{
			_arrayInternal = new List<ConfigFunctionEntity>();
		}

		/// <summary>
		/// No copy is made: the caller's list becomes the inner list, so changes flow both ways. A
		/// null argument falls back to a new empty list.
		/// </summary>
		public ConfigFunctionEntityCollection(IList<ConfigFunctionEntity> pSource)
		{
			_arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<ConfigFunctionEntity>();
			}
		}
		#endregion

		#region Public properties

		public ConfigFunctionEntity this[int index]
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
			// The target Array must really be a ConfigFunctionEntity[]; any other array type fails
			// the cast with InvalidCastException.
			_arrayInternal.CopyTo((ConfigFunctionEntity[])array, index); 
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

		public void Add(ConfigFunctionEntity pConfigFunctionEntity)
		{
			_arrayInternal.Add(pConfigFunctionEntity);
		}
		#endregion
		
		#region Clear
		public void Clear()
		{
			_arrayInternal.Clear();
		}
		#endregion 

		#region GetList
		public IList<ConfigFunctionEntity> GetList()
		{
			// Hands out the inner list itself, so adding or removing through it changes this
			// collection too.
			return _arrayInternal;
		}
		#endregion 
	}
}
