#region Using Directives
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;
#endregion

namespace PrintControl.Entity
{	
	#region SecurityLevelEntity		
	/// <summary>
	/// Represents a single row of the SecurityLevel table.
	/// </summary>
	[Serializable]  	
    public class SecurityLevelEntity : ISecurityLevelEntity
	{		
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the SecurityLevelEntity class.
        /// </summary>
        public SecurityLevelEntity()
		{}
		
        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityLevelEntity"/> class.
        /// </summary>
        /// <param name="pLevelID">Value of level id</param>
        /// <param name="pLevelName">Value of level name</param>
        /// <param name="pSimilarity">Value of similar percent</param>
        /// <param name="pIsnoprint">Value of 'Is not printed'</param>
        /// <param name="pIsNeedDestroyed">Value of 'Is need destroyed'</param>
        /// <param name="pAuditLevel">Value of audit level</param>
        public SecurityLevelEntity(int pLevelID, string pLevelName, int pSimilarity, string pIsnoprint, string pIsNeedDestroyed, int pAuditLevel)
		{
			// Assigns fields directly, so the length checks on LevelName, IsNoPrint and
			// IsNeedDestroyed do not run and the entity starts unchanged.
			_levelid = pLevelID;	
			_levelname = pLevelName;	
			_similarity = pSimilarity;	
			_isnoprint = pIsnoprint;
            _isNeedDestroyed = pIsNeedDestroyed;
            _auditLevel = pAuditLevel;	
		}
		#endregion Constructors
		
        #region Public Properties
	
        /// <summary>
        /// Level id.
        /// </summary>
        public virtual int LevelID
		{
			#region Getters and Setters
			get{ return _levelid; }
			set
			{
				_bIsChanged |= ( _levelid != value ); _levelid = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Level name.
        /// </summary>
        public virtual string LevelName
		{
			#region Getters and Setters
			get{ return _levelname; }
			set
			{
				if( value != null )
				{
					if(value.Length > 255)
						throw new ArgumentOutOfRangeException("LevelName", "LevelName value, cannot contain more than 255 characters");
				}

				_bIsChanged |= ( _levelname != value ); _levelname = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Similar percent.
        /// </summary>
        public virtual int Similarity
		{
			#region Getters and Setters
			get{ return _similarity; }
			set
			{
				// Similarity is documented as a percent, but no 0 to 100 range check is applied;
				// any int is stored.
				_bIsChanged |= ( _similarity != value ); _similarity = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Is not printed.(Y/N)
        /// </summary>
        public virtual string IsNoPrint
		{
			#region Getters and Setters
			get{ return _isnoprint; }
			set
			{
				if( value != null )
				{
					// Only the length is checked; null, the empty string and any single character
					// are accepted.
					if(value.Length > 1)
						throw new ArgumentOutOfRangeException("IsNoPrint", "IsNoPrint value, cannot contain more than 1 characters");
				}

				_bIsChanged |= ( _isnoprint != value ); _isnoprint = value;
			}
			#endregion
		}

        /// <summary>
        /// Is contain single destory securit level word.
        /// </summary>
        public virtual string IsNeedDestroyed
        {
            #region Getters and Setters
            get { return _isNeedDestroyed; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 1)
                        throw new ArgumentOutOfRangeException("IsNeedDestroyed", "IsNeedDestroyed value, cannot contain more than 1 characters");
                }

                _bIsChanged |= (_isNeedDestroyed != value); _isNeedDestroyed = value;
            }
            #endregion
        }

        /// <summary>
        /// The audit level.
        /// </summary>
        public virtual int AuditLevel
        {
            #region Getters and Setters
            get { return _auditLevel; }
            set
            {
                // As with the other setters, the changed flag only ever becomes true and is never
                // reset by this class.
                _bIsChanged |= (_auditLevel != value); _auditLevel = value;
            }
            #endregion
        }
		#endregion
		 		
		#region Data Members
	
		#region _levelid
		///<summary>
		/// Level id.
		///</summary>

        protected int _levelid;
		#endregion
		
		#region _levelname
		///<summary>
		/// Level name.
		///</summary>
		protected string _levelname;
		#endregion
		
		#region _similarity
		///<summary>
		/// Similar percent.
		///</summary>
		protected int _similarity;
		#endregion
		
		#region _isnoprint
		///<summary>
		/// Is not printed.(Y/N)
		///</summary>
		protected string _isnoprint;
		#endregion

        #region _isNeedDestroyed
        /// <summary>
        /// Is contain single destory securit level word.
        /// </summary>
        protected string _isNeedDestroyed;
        #endregion

        #region _auditLevel
        ///<summary>
        /// The audit level.
        ///</summary>
        protected int _auditLevel;
        #endregion

        #region _bIsDeleted
        ///<summary>
        /// Save Entity is deleted or not
        /// </summary>
        protected bool _bIsDeleted;
        #endregion

        #region _bIsChanged
        ///<summary>
        /// Save Entity is changed or not
        /// </summary>
        protected bool _bIsChanged;
		#endregion

		#endregion

	} // End of Entity SecurityLevelEntity.	
    #endregion
    #region SecurityLevelEntityCollection		
	/// <summary>
    /// Represents a collection of SecurityLevelEntityy objects.
    /// </summary>
    [Serializable]
    public class SecurityLevelEntityCollection : ISecurityLevelEntityCollection, ICollection, IEnumerable
	{			
		#region Data Member
        /// <summary>
        /// Private instance of an internal list to contain the items of this collection.
        /// </summary>
        private IList<SecurityLevelEntity> _arrayInternal;
		#endregion	

		#region Constructors
		/// <summary> 
        /// Default constructor.
        /// </summary>
        public SecurityLevelEntityCollection()
		{
			_arrayInternal = new List<SecurityLevelEntity>();
		}
        /// <summary> 
        /// Constructor that takes another instance.
        /// </summary>
        public SecurityLevelEntityCollection(IList<SecurityLevelEntity> pSource)
		{
			// The source list is shared rather than copied, and a null source gives an empty list.
			_arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<SecurityLevelEntity>();
			}
		}

		#endregion		
		#region Public Properties	
        /// <summary>
        /// Gets or sets the <see cref="SecurityLevelEntity"/> at the specified index.
        /// </summary>
		public SecurityLevelEntity this[int index]
		{
			get { return ((SecurityLevelEntity)_arrayInternal[index]); }
			set { _arrayInternal[index] = ((SecurityLevelEntity)value); }
		}	
        /// <summary>
        /// Gets the number of elements actually contained in the SecurityLevelEntityCollection.
        /// </summary>
        public int Count
        {
            get { return _arrayInternal.Count; }
        }
        /// <summary>
        /// Gets a value indicating whether access to the SecurityLevelEntityCollection is synchronized (thread safe).
        /// </summary>
        public bool IsSynchronized
        {
            get { return false; }
        }
        /// <summary>
        /// Gets an object that can be used to synchronize access to the SecurityLevelEntityCollection.
        /// </summary>
        public object SyncRoot
        {
            get { return _arrayInternal; }
        }
		#endregion
	
		#region Public Methods
		/// <summary>
        /// Copies the entire SecurityLevelEntityCollection to a compatible one-dimensional System.Array, starting at the specified index of the target array.
        /// </summary>
		/// <param name="array">An System.Array that represents the collection.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(System.Array array, int index)
        {
            // Only a SecurityLevelEntity[] target works; any other array type throws
            // InvalidCastException at the cast.
            _arrayInternal.CopyTo((SecurityLevelEntity[])array, index);
        }
        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns>The enumerator.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator(); 
		}
		#endregion		
		
		#region Casting Methods
        /// <summary>
        /// Add an SecurityLevelEntity item to the SecurityLevelEntityCollection.
        /// </summary>
        /// <param name="pSecurityLevelEntity">The SecurityLevelEntity item to add.</param>
		public void Add(SecurityLevelEntity pSecurityLevelEntity)
		{
			_arrayInternal.Add((SecurityLevelEntity)(pSecurityLevelEntity));
		}

        /// <summary>
        /// Clear the SecurityLevelEntityCollection.
        /// </summary>
        public void Clear()
        {
            _arrayInternal.Clear();
        }

        /// <summary>
        /// Returns the list.
        /// </summary>
        public IList<SecurityLevelEntity> GetList()
        {
            // This hands out the live internal list, so callers can change the collection through
            // it.
            return _arrayInternal;
        }
		#endregion
				
	} // End of Entity SecurityLevelEntityCollection.
    #endregion
}
