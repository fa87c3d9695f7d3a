using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
    /// <summary>
    /// This object represents the properties and methods of a SuppliesSettingEntity.
    /// </summary>
    [Serializable]
    public class SuppliesSettingEntity : ISuppliesSettingEntity
    {
		#region Protected Variables
		/// <summary>
		/// Private variable idSuppliesSetting for SuppliesSettingEntity
		/// </summary>
		protected int _suppliesSettingID;		
		/// <summary>
		/// Private variable iGetDataDuration for SuppliesSettingEntity
		/// </summary>
		protected int _getDataDuration;		
		/// <summary>
		/// Private variable iThreshold for SuppliesSettingEntity
		/// </summary>
		protected int _threshold;		
		/// <summary>
		/// Private variable iDeliverReportType for SuppliesSettingEntity
		/// </summary>
		protected int _deliverReportType;
		#endregion
        #region Default ( Empty ) Class Constructor
		/// <summary>
		/// default constructor
		/// </summary>
        public SuppliesSettingEntity()
		{
		}
		#endregion
		#region Required Fields Only Constructor
		/// <summary>
		/// required (not null) fields only constructor
		/// </summary>
        public SuppliesSettingEntity(int getDataDuration, int threshold, int deliverReportType)
		{
			// SuppliesSettingID is left at zero here. It is only set through its property.
			_getDataDuration = getDataDuration;
			_threshold = threshold;
			_deliverReportType = deliverReportType;
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// Public property for idSuppliesSetting of type int
		/// </summary>
		public virtual int SuppliesSettingID
		{
			// Unlike the other records, this type keeps no change flag and no range checks, so any
			// int, negative included, is stored as given.
			get { return _suppliesSettingID; }
			set	{ _suppliesSettingID = value; }
		}
		
		/// <summary>
		/// Public property for iGetDataDuration of type int
		/// </summary>
		public virtual int GetDataDuration
		{
			get { return _getDataDuration; }
			set	{ _getDataDuration = value; }
		}
		
		/// <summary>
		/// Public property for iThreshold of type int
		/// </summary>
		public virtual int Threshold
		{
			get { return _threshold; }
			set	{ _threshold = value; }
		}
		
		/// <summary>
		/// Public property for iDeliverReportType of type int
		/// </summary>
		public virtual int DeliverReportType
		{
			get { return _deliverReportType; }
			set	{ _deliverReportType = value; }
		}
		#endregion
    }
    
    /// <summary>
    /// This object represents a collection of SuppliesSettingEntity.
    /// </summary>
    [Serializable]
    public class SuppliesSettingEntityCollection : ISuppliesSettingEntityCollection, ICollection
    {
		#region Private Variables
		/// <summary>
		/// Same wrapper pattern as the other collections. The source list is shared, not copied.
		/// </summary>
		private System.Collections.Generic.IList<SuppliesSettingEntity> _arrayInternal;
		#endregion
		#region Class Constructors
		/// <summary>
		/// default constructor
		/// </summary>
		public SuppliesSettingEntityCollection()
		{
			_arrayInternal = new System.Collections.Generic.List<SuppliesSettingEntity>();
		}
		/// <summary>
		/// constructor accepting an initial array list
		/// </summary>
		/// <param name="pSource">SuppliesSettingEntity list</param>
		public SuppliesSettingEntityCollection(IList<SuppliesSettingEntity> pSource)
		{
			_arrayInternal=pSource;
            // A null source falls back to an empty list, so the collection is never backed by
            // null.
            if (_arrayInternal == null)
            {
                _arrayInternal = new System.Collections.Generic.List<SuppliesSettingEntity>();
            }
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// indexer for array - get/set
		/// </summary>
		public SuppliesSettingEntity this[int index] 
		{
			get { return (SuppliesSettingEntity) _arrayInternal[index]; }
			set { _arrayInternal[index] = value; }
		}

		/// <summary>
		/// returns the number of items
		/// </summary>
		public int Count 
		{
			get { return _arrayInternal.Count; }
		}
		
		/// <summary>
		/// Gets a value indicating whether access to the collection is synchronized (thread-safe).
		/// </summary>
		public bool IsSynchronized
		{
			// Always false. Callers must lock on SyncRoot themselves when threads share one
			// collection.
			get { return false; }
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the collection.
		/// </summary>
		public object SyncRoot
		{
			get{ return _arrayInternal; }
		}

		/// <summary>
		/// Copies the elements of the array to an System.Array, starting at a particular System.Array index.
		/// </summary>
		/// <param name="array">The one-dimensional System.Array that is the destination of the elements copied from the c# CollectionBase . The System.Array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo(Array array, int index)
		{
			// Copies element by element, so any destination array that accepts SuppliesSettingEntity works.
			for (int i = 0; i < _arrayInternal.Count; i++)
			{
				array.SetValue(_arrayInternal[i], index + i);
			}
		}

		/// <summary>
		/// Returns an enumerator that can iterate through a collection.
		/// </summary>
		/// <returns>An System.Collections.IEnumerator that can be used to iterate through a collection.</returns>
		public IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}

		/// <summary>
		/// The cast is a no-op on an already typed argument. Null is added as a null entry.
		/// </summary>
		public void Add(SuppliesSettingEntity pSuppliesSettingEntity)
		{
			_arrayInternal.Add(pSuppliesSettingEntity);
		}
        
		/// <summary>
		/// Removes all objects from the ArrayList.
		/// </summary>
		public void Clear()
		{
				_arrayInternal.Clear();
		}
		#endregion
		/// <summary>
		/// returns ArrayList for enumeration etc
		/// </summary>
		public IList<SuppliesSettingEntity> GetList()
		{
			// Returns the backing list itself, not a copy.
			return _arrayInternal;
        }
    }
}
