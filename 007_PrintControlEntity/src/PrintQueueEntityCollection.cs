/*
 * Wraps an IList<PrintQueueEntity> behind a typed indexer and the non-generic ICollection members,
 * passing each call straight to that list. The list-taking constructor keeps the caller's list
 * reference, so items added or removed through either side are seen by both. GetList hands back
 * that same reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
	/// <summary>
	/// Typed collection of PrintQueueEntity objects.
	/// </summary>
	[Serializable()]
	public class PrintQueueEntityCollection : IPrintQueueEntityCollection, ICollection, IEnumerable
	{
		public PrintQueueEntityCollection() 
		{
			this._arrayInternal = new List<PrintQueueEntity>();
		}
		

		/// <summary>
		/// Create collection and initialize with list of PrintQueueEntity objects.
		/// </summary>
		public PrintQueueEntityCollection(IList<PrintQueueEntity> pSource) 
		{
            // A null source is replaced by a new empty list, so Count then reports 0.
            this._arrayInternal = pSource;
            if (this._arrayInternal == null)
            {
                this._arrayInternal = new List<PrintQueueEntity>();
            }
        }
		

		public PrintQueueEntity this[int index] 
		{
			get { return this._arrayInternal[index]; }
			set { this._arrayInternal[index] = value; }
		}

		
		#region ICollection Members

		public int Count
		{
			get { return this._arrayInternal.Count; }
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public object SyncRoot
		{
			get { return this._arrayInternal; }
		}

		public void CopyTo( Array array, int index ) 
		{
			// The cast throws InvalidCastException unless the array's runtime type is
			// PrintQueueEntity[] or an array of a derived type.
			this._arrayInternal.CopyTo( (PrintQueueEntity[]) array, index );
		}

		public IEnumerator GetEnumerator()
		{
			return this._arrayInternal.GetEnumerator();
		}

		public void Add(PrintQueueEntity pPrintQueueEntity)
		{
			this._arrayInternal.Add(pPrintQueueEntity);
		}
		
		public void Clear()
		{
			this._arrayInternal.Clear();
		}

        public IList<PrintQueueEntity> GetList()
		{
			return this._arrayInternal;
		}

		#endregion
		
		#region Protected Members
		
		/// <summary>
		/// Collection to hold the entities.
		/// </summary>
        private IList<PrintQueueEntity> _arrayInternal;
		
		#endregion

	}
}
