/*
 * Wraps a list of ConfigUserItemEntity objects so it can be passed where ICollection or
 * IEnumerable is expected. No copy is made: the constructor stores the given list reference and
 * uses a new empty list only when that reference is null. Every member forwards to that list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
	[Serializable]
	public class ConfigUserItemEntityCollection : IConfigUserItemEntityCollection, ICollection, IEnumerable
	{
		private IList<ConfigUserItemEntity> _arrayInternal;

        public ConfigUserItemEntityCollection()
        {
            _arrayInternal = new List<ConfigUserItemEntity>();
        }

        public ConfigUserItemEntityCollection(IList<ConfigUserItemEntity> pSource)
        {
            _arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<ConfigUserItemEntity>();
			}
        }
		public ConfigUserItemEntity this[int index] 
		{
			get 
			{
				return _arrayInternal[index];
			}
			set 
			{
				_arrayInternal[index] = value;
			}
		}

		public int Count 
		{
			get { return _arrayInternal.Count; }

		}

		public bool IsSynchronized 
		{ 
			get { return false; } 
		}

		public object SyncRoot 
		{ 
			get
			{ 
				// SyncRoot is the wrapped list itself, so a lock on it is shared with anyone else
				// holding that list.
				return _arrayInternal;
			}
		}

		public void CopyTo(Array array, int index)
		{
			this._arrayInternal.CopyTo((ConfigUserItemEntity[])array,index);
		}

		public System.Collections.IEnumerator GetEnumerator() 
		{
			return _arrayInternal.GetEnumerator();
		}

	
		public void Add(ConfigUserItemEntity pConfigUserItemEntity)
		{
			this._arrayInternal.Add(pConfigUserItemEntity);
		}

		public void Clear()
		{
			this._arrayInternal.Clear();
		}

		public IList<ConfigUserItemEntity> GetList()
		{
			return _arrayInternal;
		}
	}
}
