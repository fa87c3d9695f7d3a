/*
 * Holds PrintCountInfoEntity items in a list that it wraps rather than copies, and adapts that
 * list to ICollection and IEnumerable. A list passed in stays shared with the caller. A null
 * argument is replaced by a new empty list, so Count, Add and enumeration never meet a null field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
	[Serializable]
	public class PrintCountInfoEntityCollection : IPrintCountInfoEntityCollection, ICollection, IEnumerable
	{
		private IList<PrintCountInfoEntity> _arrayInternal;

        public PrintCountInfoEntityCollection()
        {
            _arrayInternal = new List<PrintCountInfoEntity>();
        }

        public PrintCountInfoEntityCollection(IList<PrintCountInfoEntity> pSource)
        {
            _arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<PrintCountInfoEntity>();
			}
        }
		public PrintCountInfoEntity this[int index] 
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
			// Always reports false, and no member here takes a lock.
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
			// Throws InvalidCastException for an array that cannot be treated as
			// PrintCountInfoEntity[], such as a plain object[].
			this._arrayInternal.CopyTo((PrintCountInfoEntity[])array,index);
		}

		public System.Collections.IEnumerator GetEnumerator() 
		{
			return _arrayInternal.GetEnumerator();
		}

	
		public void Add(PrintCountInfoEntity pPrintCountInfoEntity)
		{
			this._arrayInternal.Add(pPrintCountInfoEntity);
		}

		public void Clear()
		{
			this._arrayInternal.Clear();
		}

		public IList<PrintCountInfoEntity> GetList()
		{
			return _arrayInternal;
		}
	}
}
