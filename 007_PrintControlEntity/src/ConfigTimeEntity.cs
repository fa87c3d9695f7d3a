/*
 * Holds one time-rule record with change tracking, plus a list-backed collection of such records.
 * Each setter compares the new value with the stored one and ORs the result into _bIsChanged, so
 * the flag only moves from false to true. Constructors write fields directly and leave it false.
 * The collection wraps a caller's IList without copying it.
 */
using System;

namespace PrintControl.Entity
{
	[Serializable]
    public class ConfigTimeEntity : IConfigTimeEntity
	{	

	#region Protected Members
		
		protected Int32 _configid;
        protected String _noprintflag;
		
		protected bool _bIsDeleted;
		/// <summary>
		/// Once any setter stores a differing value this stays true; setting ConfigID from 5 to 7
		/// and back to 5 still leaves it set.
		/// </summary>
		protected bool _bIsChanged;
			
	#endregion
	
	#region Constructors

        public ConfigTimeEntity()
		{
			
		}

        public ConfigTimeEntity(Int32 pConfigID,
                String pNoPrintFlag)
		{
			_configid = pConfigID;
			_noprintflag = pNoPrintFlag;
		}

        /// <summary>
        /// NoPrintFlag is left null here, a value the setter would also accept.
        /// </summary>
        public ConfigTimeEntity(Int32 pConfigID)
        {
            _configid = pConfigID;
        }
	#endregion
	
		
		#region Public Properties
			
		public virtual Int32 ConfigID
		{
			get { return _configid; }
			set
			{ 
				_bIsChanged |= (!(_configid.Equals(value))); 
				_configid = value;
			}
		}
		public virtual String NoPrintFlag
		{
			get { return _noprintflag; }
			set
			{
				// Null and the empty string pass, "N" passes and "NO" throws. The throw comes
				// before any assignment, so a rejected value leaves both the field and _bIsChanged
				// as they were.
				if((value != null) && (value.Length > 1))
				{
					throw new ArgumentOutOfRangeException("NoPrintFlag", "NoPrintFlag value, cannot contain more than 1 characters");
				}
				_bIsChanged |= !(_noprintflag == value); 
				_noprintflag = value;
			}
		}
		#endregion
}

	[Serializable]
    public class ConfigTimeEntityCollection : IConfigTimeEntityCollection
	{	

	#region Protected Members

        private System.Collections.Generic.IList<ConfigTimeEntity> _arrayInternal;
		
	#endregion
		
		#region Public Properties

        public ConfigTimeEntity this[int index]
		{
			get { return _arrayInternal[index]; }
			set { _arrayInternal[index] = value; }
		}

		#endregion

		#region Constructors

        public ConfigTimeEntityCollection()
		{
            _arrayInternal = new System.Collections.Generic.List<ConfigTimeEntity>();
		}

        public ConfigTimeEntityCollection(System.Collections.Generic.IList<ConfigTimeEntity> pSource)
		{
			// The caller's list is kept by reference, so items added here also appear in pSource
			// and the reverse. Only a null source falls back to a new empty List.
			_arrayInternal = pSource; 
			if(_arrayInternal == null)
			{
                _arrayInternal = new System.Collections.Generic.List<ConfigTimeEntity>();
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
			// The array must be a ConfigTimeEntity[] at run time; an object[] fails the cast with
			// InvalidCastException, even though ICollection.CopyTo accepts any Array.
			_arrayInternal.CopyTo((ConfigTimeEntity[])array, index);
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
		
        public void Add(ConfigTimeEntity pConfigTimeEntity)
		{
            _arrayInternal.Add(pConfigTimeEntity);
		}
		
		public void Clear()
		{
			_arrayInternal.Clear();
		}
		
        public System.Collections.Generic.IList<ConfigTimeEntity> GetList()
		{
			return _arrayInternal;
		}
		
		#endregion
}

}
