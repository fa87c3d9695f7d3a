using System;


namespace PrintControl.Entity
{
    /// <summary>
    /// An instance of this class will represent an entire row
    ///  in the <see cref="UserCostCenter">UserCostCenter</see> table contained in the
    /// database.
    ///
    /// </summary>
    /// <remarks>
    /// None.
    ///
    /// </remarks>
    [System.Serializable()]
	public class UserCostCenterEntity : IUserCostCenterEntity
    {
        #region Private members.
        /// <summary>
        /// Unlike UsersEntity.UserName, this field is limited to 50 characters.
        /// </summary>
        protected string _username;
        protected string _costcenter;
        protected bool  _bIsDeleted;
        /// <summary>
        /// Only the setters raise this flag, and it is never reset in this class.
        /// </summary>
        protected bool  _bIsChanged;


        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="UserCostCenterEntity"></see> class.
        /// </summary>
        /// <remarks>
        /// None.
        /// </remarks>
	    public UserCostCenterEntity()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserCostCenterEntity"></see> class with the given column values.
        /// </summary>
        /// <remarks>
        /// None.
        /// </remarks>
	    public UserCostCenterEntity(String pUserName, String pCostCenter)
        {
            // The constructor bypasses the 50-character checks and leaves _bIsChanged false.
            _username = pUserName;
            _costcenter = pCostCenter;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets and sets UserName.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string UserName
        {
            get{return _username;}
            set
            {
                // A rejected value throws before either the field or the change flag is touched.
                if(value!=null && value.Length>50)
                {
                    throw new System.ArgumentOutOfRangeException("UserName", "UserName value, cannot contain more than 50 characters");
                }
                // This is a value comparison, so null to "" counts as a change. The flag stays
                // true once set.
                _bIsChanged |= (_username != value);
                _username = value;
            }
        }
        /// <summary>
        /// Gets and sets CostCenter.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string CostCenter
        {
            get{return _costcenter;}
            set
            {
                if(value!=null && value.Length>50)
                {
                    throw new System.ArgumentOutOfRangeException("CostCenter", "CostCenter value, cannot contain more than 50 characters");
                }
                // A cost center of exactly 50 characters is accepted; 51 throws.
                _bIsChanged |= (_costcenter != value);
                _costcenter = value;
            }
        }
        #endregion
    }
}
