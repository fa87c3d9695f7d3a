/*
 * Gives PaperTypesEntity items a typed list wrapper with an indexer, Count, Add, Clear and the
 * non-generic ICollection and enumeration members. The inner list always exists after
 * construction. Apart from IsSynchronized, each member works on that single list, which GetList
 * exposes without copying.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
	[Serializable]
	public class PaperTypesEntityCollection : IPaperTypesEntityCollection, ICollection
	{
		#region Private members

		private IList<PaperTypesEntity> _arrayInternal;
		
		#endregion

		#region Constructors
		public PaperTypesEntityCollection()
		{
			_arrayInternal = new List<PaperTypesEntity>();
		}

		/// <summary>
		/// pSource becomes the inner list itself, so edits on either side are shared; a null
		/// pSource yields an empty list.
		/// </summary>
		public PaperTypesEntityCollection(IList<PaperTypesEntity> pSource)
		{
			_arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<PaperTypesEntity>();
			}
		}
		#endregion

		#region Public properties

		public PaperTypesEntity this[int index]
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
			// An array whose element type is not PaperTypesEntity fails this cast with
			// InvalidCastException.
			_arrayInternal.CopyTo((PaperTypesEntity[])array, index); 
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

		public void Add(PaperTypesEntity pPaperTypesEntity)
		{
			_arrayInternal.Add(pPaperTypesEntity);
		}
		#endregion
		
		#region Clear
		public void Clear()
		{
			_arrayInternal.Clear();
		}
		#endregion 

		#region GetList
		public IList<PaperTypesEntity> GetList()
		{
			return _arrayInternal;
		}
		#endregion 
	}
}
