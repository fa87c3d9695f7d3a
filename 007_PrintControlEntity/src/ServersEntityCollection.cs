/*
 * Lets a list of ServersEntity objects be used through ICollection and IEnumerable while keeping
 * typed access by index. It stores the constructor's list reference without copying, so the caller
 * and this wrapper see each other's changes. A null source gives an empty list instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
	[Serializable]
	public class ServersEntityCollection : IServersEntityCollection, ICollection, IEnumerable
	{
		private IList<ServersEntity> _arrayInternal;

        public ServersEntityCollection()
        {
            _arrayInternal = new List<ServersEntity>();
        }

        public ServersEntityCollection(IList<ServersEntity> pSource)
        {
            _arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<ServersEntity>();
			}
        }
		public ServersEntity this[int index] 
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
			this._arrayInternal.CopyTo((ServersEntity[])array,index);
		}

		public System.Collections.IEnumerator GetEnumerator() 
		{
			// The enumerator comes from the wrapped list, so when that list is a List<T>, changing
			// it during enumeration throws InvalidOperationException.
			return _arrayInternal.GetEnumerator();
		}

	
		public void Add(ServersEntity pServersEntity)
		{
			this._arrayInternal.Add(pServersEntity);
		}

		public void Clear()
		{
			this._arrayInternal.Clear();
		}

		public IList<ServersEntity> GetList()
		{
			return _arrayInternal;
		}
	}
}
