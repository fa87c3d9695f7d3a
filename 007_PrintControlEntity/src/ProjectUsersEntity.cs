using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
  /// <summary>
  /// Serializable record linking a user to a project and a site. Setters enforce the column length
  /// limits and raise _bIsChanged once any value really changes. The flag is never cleared inside
  /// this class.
  /// </summary>
  [Serializable]
  public class ProjectUsersEntity : IProjectUsersEntity
  {		
		#region Protected Variables
		///<summary>
		/// Protected variable CProjectUserID for ProjectUsersEntity
		///</summary>
		protected string _projectuserid;		
		///<summary>
		/// Protected variable CProjectID for ProjectUsersEntity
		///</summary>
		protected string _projectid;		
		///<summary>
		/// Protected variable IUserID for ProjectUsersEntity
		///</summary>
		protected int _userid;		
		///<summary>
		/// Protected variable CSiteID for ProjectUsersEntity
		///</summary>
		protected string _siteid;		
		///<summary>
		/// Protected variable CUpdateBy for ProjectUsersEntity
		///</summary>
		protected string _updateby;		
		///<summary>
		/// Protected variable CUpdateIP for ProjectUsersEntity
		///</summary>
		protected string _updateip;		
		///<summary>
		/// Protected variable DUpdateDttm for ProjectUsersEntity
		///</summary>
		protected DateTime _updatedttm;		
		///<summary>
		/// Protected variable _bIsDeleted for ProjectUsersEntity
		///</summary>
		protected bool _bIsDeleted;		
		///<summary>
		/// Protected variable _isChanged for ProjectUsersEntity
		///</summary>
		protected bool _bIsChanged;
		#endregion
		#region Default ( Empty ) Class Constructor		
		///<summary>
		/// default constructor
		///</summary>
		public ProjectUsersEntity()
		{}
		#endregion
		#region Required Fields Only Constructor		
		///<summary>
		/// required (not null) fields only constructor
		///</summary>
		public ProjectUsersEntity
		(
			string pProjectUserID,
			string pProjectID,
            int pUserID,
            string pSiteID,
            string pUpdateBy,
            string pUpdateIP,
            DateTime pUpdateDttm
        )
		{
			// Fields are assigned directly, so this constructor skips the length checks and leaves
			// _bIsChanged false however long the inputs are.
			_projectuserid = pProjectUserID;
			_projectid = pProjectID;
			_userid = pUserID;
			_siteid = pSiteID;
			_updateby = pUpdateBy;
			_updateip = pUpdateIP;
			_updatedttm = pUpdateDttm;
		}
	
		#endregion
		#region PrimaryKey Fields Only Constructor		
		///<summary>
		/// PrimaryKey Fields  only constructor
		///</summary>
		public ProjectUsersEntity
		(
			string pProjectUserID
		)
		{
			// Only the key is set. Every other field keeps its default: null strings, zero UserID
			// and DateTime.MinValue.
			_projectuserid = pProjectUserID;
		}
	
		#endregion
		#region Public Properties
		/// <summary>
		/// Public property for CProjectUserID of type string and Maximum Length 32
		/// </summary>
		public virtual string ProjectUserID
		{ 
			get
			{
				return _projectuserid;
			}
			set
			{
				// Null is accepted and clears the value. Only a non-null string longer than 32
				// characters throws.
				if (value != null)
				{
					if (value.Length > 32)
					{
						throw new ArgumentOutOfRangeException("ProjectUserID", "ProjectUserID value, cannot contain more than 32 characters");
					}
				}
				// The OR keeps the flag set once it is true. Assigning back the old value does not
				// reset it, and assigning an equal string leaves it false because string !=
				// compares content.
				_bIsChanged= _bIsChanged || _projectuserid != value; 
				_projectuserid = value;
			}
		}
		
		/// <summary>
		/// Public property for CProjectID of type string and Maximum Length 32
		/// </summary>
		public virtual string ProjectID
		{ 
			get
			{
				return _projectid;
			}
			set
			{
				if (value != null)
				{
					if (value.Length > 32)
					{
						throw new ArgumentOutOfRangeException("ProjectID", "ProjectID value, cannot contain more than 32 characters");
					}
				}
				_bIsChanged= _bIsChanged || _projectid != value; 
				_projectid = value;
			}
		}
		
		/// <summary>
		/// Public property for IUserID of type int 
		/// </summary>
		public virtual int UserID
		{ 
			get
			{
				return _userid;
			}
			set
			{
				// Integers have no range check, so zero or a negative id is accepted and only
				// raises the change flag.
				_bIsChanged= _bIsChanged || _userid != value; 
				_userid = value;
			}
		}
		
		/// <summary>
		/// Public property for CSiteID of type string and Maximum Length 50
		/// </summary>
		public virtual string SiteID
		{ 
			get
			{
				return _siteid;
			}
			set
			{
				if (value != null)
				{
					if (value.Length > 50)
					{
						throw new ArgumentOutOfRangeException("SiteID", "SiteID value, cannot contain more than 50 characters");
					}
				}
				_bIsChanged= _bIsChanged || _siteid != value; 
				_siteid = value;
			}
		}
		
		/// <summary>
		/// Public property for CUpdateBy of type string and Maximum Length 50
		/// </summary>
		public virtual string UpdateBy
		{ 
			get
			{
				return _updateby;
			}
			set
			{
				if (value != null)
				{
					if (value.Length > 50)
					{
						throw new ArgumentOutOfRangeException("UpdateBy", "UpdateBy value, cannot contain more than 50 characters");
					}
				}
				_bIsChanged= _bIsChanged || _updateby != value; 
				_updateby = value;
			}
		}
		
		/// <summary>
		/// Public property for CUpdateIP of type string and Maximum Length 20
		/// </summary>
		public virtual string UpdateIP
		{ 
			get
			{
				return _updateip;
			}
			set
			{
				if (value != null)
				{
					if (value.Length > 20)
					{
						throw new ArgumentOutOfRangeException("UpdateIP", "UpdateIP value, cannot contain more than 20 characters");
					}
				}
				_bIsChanged= _bIsChanged || _updateip != value; 
				_updateip = value;
			}
		}
		
		/// <summary>
		/// Public property for DUpdateDttm of type System.DateTime 
		/// </summary>
		public virtual System.DateTime UpdateDttm
		{ 
			get
			{
				return _updatedttm;
			}
			set
			{
				// DateTime equality compares ticks only. A value that differs only in Kind counts
				// as unchanged.
				_bIsChanged= _bIsChanged || _updatedttm != value; 
				_updatedttm = value;
			}
		}
		
		#endregion
  }
	
  /// <summary>
  /// Typed wrapper over an IList that also exposes the non-generic ICollection.
  /// </summary>
  [Serializable]
  public class ProjectUsersEntityCollection : IProjectUsersEntityCollection, ICollection
  {
		#region Private Variables
		private System.Collections.Generic.IList<ProjectUsersEntity> _arrayInternal;
		#endregion
		#region Class Constructors
		///<summary>
		/// default constuctor
		///</summary>
		public ProjectUsersEntityCollection()
		{
			_arrayInternal = new System.Collections.Generic.List<ProjectUsersEntity>();
		}
		///<summary>
		/// constuctor accepting an initial array list
		///</summary>
		/// <param name="pSource">ProjectUsersEntity list</param>
		public ProjectUsersEntityCollection(IList<ProjectUsersEntity> pSource)
		{
			// The caller's list is kept, not copied. Later changes through either reference are
			// seen by both.
			_arrayInternal = pSource;
            // A null source becomes an empty list, so Count and enumeration never fail on a null
            // list.
            if (_arrayInternal == null)
            {
                _arrayInternal = new System.Collections.Generic.List<ProjectUsersEntity>();
            }
		}
		#endregion
		#region Public Methods
		///<summary>
		/// indexer for array - get/set
		///</summary>
		public ProjectUsersEntity this[int index] 
		{
			get { return (ProjectUsersEntity)_arrayInternal[index]; }
			// The indexer keeps the list's own rules: an index outside 0..Count-1 throws, and null
			// entries are stored as given.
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
			get { return false; }
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the collection.
		/// </summary>
		public object SyncRoot
		{
			// The wrapped list doubles as the lock object, so callers sharing the same source list
			// share one lock.
			get{ return _arrayInternal; }
		}

		/// <summary>
		/// Copies the elements of the array to an System.Array, starting at a particular System.Array index.
		/// </summary>
		/// <param name="array">The one-dimensional System.Array that is the destination of the elements copied from the c# CollectionBase . The System.Array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo(Array array, int index)
		{
			// The cast throws InvalidCastException unless the target is a ProjectUsersEntity[],
			// even though the signature accepts any Array.
			_arrayInternal.CopyTo((ProjectUsersEntity[]) array, index);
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
		/// Adds an entity to the collection.
		/// </summary>
		public void Add(ProjectUsersEntity pProjectUsersEntity)
		{
			_arrayInternal.Add(pProjectUsersEntity);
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
		public IList<ProjectUsersEntity> GetList()
		{
			// This returns the live list itself. Adding to or clearing it changes this collection.
			return _arrayInternal;
        }
    }
}
