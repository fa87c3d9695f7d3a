/*
 * Holds one weekly time slot record with per-property change tracking, plus a collection that
 * stores such slots in an IList. Each setter ORs "value differs" into _bIsChanged, which turns
 * true on the first real change and never goes back. The four-argument constructor assigns fields
 * directly. This bypasses both change tracking and the IsMonitored length check.
 */
using System;

namespace PrintControl.Entity
{
	[Serializable]
    public class ConfigTimeItemEntity : IConfigTimeItemEntity
	{	

	#region Protected Members
		
		protected Int32 _itemid;
		protected Int32 _configid;
        protected Int32 _weekday;
        protected Int32 _itemtime;
        protected String _ismonitored;
		
		protected bool _bIsDeleted;
		protected bool _bIsChanged;
			
	#endregion
	
	#region Constructors

        public ConfigTimeItemEntity()
		{
			
		}

        /// <summary>
        /// ItemID is not a parameter, so it stays 0 until its setter runs. Fields are assigned
        /// directly, so a pIsMonitored of two or more characters is stored here without the
        /// exception the setter would raise.
        /// </summary>
        public ConfigTimeItemEntity(Int32 pConfigID,
                Int32 pWeekDay,
                Int32 pItemTime,
                String pIsMonitored)
		{
			_configid = pConfigID;
            _weekday = pWeekDay;
			_itemtime = pItemTime;
			_ismonitored = pIsMonitored;
		}
	#endregion
	
		
		#region Public Properties
			
		public virtual Int32 ItemID
		{
			get { return _itemid; }
			set
			{ 
				// Int32.Equals compares values, so assigning the current ItemID again leaves
				// _bIsChanged untouched.
				_bIsChanged |= (!(_itemid.Equals(value))); 
				_itemid = value;
			}
		}
		public virtual Int32 ConfigID
		{
			get { return _configid; }
			set
			{ 
				_bIsChanged |= (!(_configid.Equals(value))); 
				_configid = value;
			}
		}
        public virtual Int32 WeekDay
		{
            get { return _weekday; }
			set
			{ 
                _bIsChanged |= (!(_weekday.Equals(value))); 
                _weekday = value;
			}
		}
        public virtual Int32 ItemTime
		{
            get { return _itemtime; }
			set
			{ 
                _bIsChanged |= (!(_itemtime.Equals(value))); 
                _itemtime = value;
			}
		}
        public virtual String IsMonitored
		{
            get { return _ismonitored; }
			set
			{
				// Null and "" pass; any string of two or more characters throws, leaving the old
				// value and the change flag unchanged.
				if((value != null) && (value.Length > 1))
				{
                    throw new ArgumentOutOfRangeException("IsMonitored", "IsMonitored value, cannot contain more than 1 characters");
				}
                // String == compares contents, so assigning an equal text held in a different
                // instance is not a change, while null to "" is one.
                _bIsChanged |= !(_ismonitored == value); 
                _ismonitored = value;
			}
		}
		#endregion
}

	[Serializable]
    public class ConfigTimeItemEntityCollection : IConfigTimeItemEntityCollection
	{	

	#region Protected Members

        private System.Collections.Generic.IList<ConfigTimeItemEntity> _arrayInternal;
		
	#endregion
		
		#region Public Properties

        /// <summary>
        /// Reads and writes go straight to the underlying list, with no validation or change
        /// tracking of their own.
        /// </summary>
        public ConfigTimeItemEntity this[int index]
		{
			get { return _arrayInternal[index]; }
			set { _arrayInternal[index] = value; }
		}

		#endregion

		#region Constructors

        public ConfigTimeItemEntityCollection()
		{
            _arrayInternal = new System.Collections.Generic.List<ConfigTimeItemEntity>();
		}

        public ConfigTimeItemEntityCollection(System.Collections.Generic.IList<ConfigTimeItemEntity> pSource)
		{
			// Shares the caller's list rather than copying it. If pSource is an array, Add and
			// Clear throw NotSupportedException because arrays are fixed-size.
			_arrayInternal = pSource; 
			if(_arrayInternal == null)
			{
                _arrayInternal = new System.Collections.Generic.List<ConfigTimeItemEntity>();
			}
		}
		
		#endregion
		
		#region Public Methods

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
			get { return _arrayInternal; }
		}

		public void CopyTo(Array array, int index) 
		{
            // array must be a ConfigTimeItemEntity[] at run time; any other element type fails the
            // cast with InvalidCastException.
            _arrayInternal.CopyTo((ConfigTimeItemEntity[])array, index);
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
		
		public void Add(ConfigTimeItemEntity pConfigTimeItemEntity)
		{
			_arrayInternal.Add(pConfigTimeItemEntity);
		}
		
		public void Clear()
		{
			_arrayInternal.Clear();
		}
		
        public System.Collections.Generic.IList<ConfigTimeItemEntity> GetList()
		{
			// Returns the live internal list, not a copy, so changes made through it show up in
			// Count and the indexer.
			return _arrayInternal;
		}
		
		#endregion
}

}
