/*
 * Keeps SysLogsEntity items in a wrapped list exposed as ICollection and IEnumerable. The wrapper
 * holds the caller's list reference rather than a copy and replaces a null source with a new empty
 * list. Add does no duplicate check of its own, so two entries with the same SysLogid can both be
 * stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
	[Serializable]
	public class SysLogsEntityCollection : ISysLogsEntityCollection, ICollection, IEnumerable
	{
		private IList<SysLogsEntity> _arrayInternal;

        public SysLogsEntityCollection()
        {
            _arrayInternal = new List<SysLogsEntity>();
        }

        public SysLogsEntityCollection(IList<SysLogsEntity> pSource)
        {
            _arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<SysLogsEntity>();
			}
        }
		public SysLogsEntity this[int index] 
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
			this._arrayInternal.CopyTo((SysLogsEntity[])array,index);
		}

		public System.Collections.IEnumerator GetEnumerator() 
		{
			return _arrayInternal.GetEnumerator();
		}

	
		public void Add(SysLogsEntity pSysLogsEntity)
		{
			this._arrayInternal.Add(pSysLogsEntity);
		}

		public void Clear()
		{
			this._arrayInternal.Clear();
		}

		public IList<SysLogsEntity> GetList()
		{
			// Returns the live internal list, so changes made through it show up in Count and the
			// indexer here.
			return _arrayInternal;
		}
	}
}
