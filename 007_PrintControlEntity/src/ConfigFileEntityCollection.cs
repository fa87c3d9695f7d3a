/*
 * Exposes a list of ConfigFileEntity objects through the non-generic ICollection and IEnumerable
 * interfaces, with a typed Add, indexer and GetList on top. The constructor keeps the given list
 * by reference, so Add and Clear here change the caller's list and GetList returns that same
 * instance. A null source becomes a new empty list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
	[Serializable]
	public class ConfigFileEntityCollection : IConfigFileEntityCollection, ICollection, IEnumerable
	{
		private IList<ConfigFileEntity> _arrayInternal;

        public ConfigFileEntityCollection()
        {
            _arrayInternal = new List<ConfigFileEntity>();
        }

        public ConfigFileEntityCollection(IList<ConfigFileEntity> pSource)
        {
            _arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<ConfigFileEntity>();
			}
        }
		public ConfigFileEntity this[int index] 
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
				return _arrayInternal;
			}
		}

		public void CopyTo(Array array, int index)
		{
			// The cast throws InvalidCastException unless the array can be treated as
			// ConfigFileEntity[].
			this._arrayInternal.CopyTo((ConfigFileEntity[])array,index);
		}

		public System.Collections.IEnumerator GetEnumerator() 
		{
			return _arrayInternal.GetEnumerator();
		}

	
		public void Add(ConfigFileEntity pConfigFileEntity)
		{
			this._arrayInternal.Add(pConfigFileEntity);
		}

		public void Clear()
		{
			this._arrayInternal.Clear();
		}

		public IList<ConfigFileEntity> GetList()
		{
			return _arrayInternal;
		}
	}
}
