/*
 * Wraps an IList of PrinterCostCenterEntity behind a typed indexer, Count, Add, Clear and the
 * non-generic ICollection and enumeration members. Both constructors guarantee a non-null inner
 * list. Every member except IsSynchronized forwards to that one list, which GetList also returns
 * directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
	[Serializable]
	public class PrinterCostCenterEntityCollection : IPrinterCostCenterEntityCollection, ICollection
	{
		#region Private members

		private IList<PrinterCostCenterEntity> _arrayInternal;
		
		#endregion

		#region Constructors
		public PrinterCostCenterEntityCollection()
		{
			_arrayInternal = new List<PrinterCostCenterEntity>();
		}

		/// <summary>
		/// The source list is kept by reference rather than copied, so later changes appear both
		/// here and in the caller's list; null falls back to a new empty list.
		/// </summary>
		public PrinterCostCenterEntityCollection(IList<PrinterCostCenterEntity> pSource)
		{
			_arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<PrinterCostCenterEntity>();
			}
		}
		#endregion

		#region Public properties

		public PrinterCostCenterEntity this[int index]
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
			// Requires the target to be a PrinterCostCenterEntity[]; other array types throw
			// InvalidCastException at the cast.
			_arrayInternal.CopyTo((PrinterCostCenterEntity[])array, index); 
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

		public void Add(PrinterCostCenterEntity pPrinterCostCenterEntity)
		{
			_arrayInternal.Add(pPrinterCostCenterEntity);
		}
		#endregion
		
		#region Clear
		public void Clear()
		{
			_arrayInternal.Clear();
		}
		#endregion 

		#region GetList
		public IList<PrinterCostCenterEntity> GetList()
		{
			// Returns the same list object the collection uses, so changes through it are changes
			// to this collection.
			return _arrayInternal;
		}
		#endregion 
	}
}
