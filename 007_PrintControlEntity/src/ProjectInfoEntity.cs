/*
 * Holds one project row: string id, name, description, one-character status and deletion codes, a
 * user count, job, page and cost totals, a site id and the user, address text and time of the last
 * update. String setters reject text over their limit with ArgumentOutOfRangeException before
 * assigning, and every setter ORs a difference test into _bIsChanged. Two constructors fill fields
 * directly, one with every value and one with just the project id, so neither runs the length
 * checks or raises the flag.
 */
using System;

namespace PrintControl.Entity
{
    [Serializable]
    public class ProjectInfoEntity : IProjectInfoEntity
    {
        #region class members

        protected string _projectid;
        protected string _projectname;
        protected string _projectdesc;
        protected string _status;
        /// <summary>
        /// A string code of at most one character exposed through IsDeleted; it is separate from
        /// the bool _bIsDeleted below.
        /// </summary>
        protected string _isdeleted;
        protected int _userscount;
        protected decimal _totaljobs;
        protected decimal _totalpages;
        protected decimal _totalcost;
        protected string _siteid;
        protected string _updateby;
        protected string _updateip;
        protected DateTime _updatedttm;
        protected bool _bIsDeleted;
        /// <summary>
        /// Goes true on the first setter call that changes a value and is not cleared by any member
        /// here.
        /// </summary>
        protected bool _bIsChanged;
        #endregion

        #region constructors

        /// <summary>
        ///	Constructs a new ProjectInfoEntity instance.
        ///</summary>
        public ProjectInfoEntity()
        {
        }
        /// <summary>
        ///	Constructs a new ProjectInfoEntity instance.
        ///</summary>
        public ProjectInfoEntity(string pProjectID, string pProjectName, string pProjectDesc, string pStatus, string pIsDeleted, int pUsersCount, decimal pTotalJobs, decimal pTotalPages, decimal pTotalCost, string pSiteID, string pUpdateBy, string pUpdateIP, DateTime pUpdateDttm)
        {
            // Direct field writes: a 40-character pProjectID is kept even though the ProjectID
            // setter caps ids at 32.
            _projectid = pProjectID;
            _projectname = pProjectName;
            _projectdesc = pProjectDesc;
            _status = pStatus;
            _isdeleted = pIsDeleted;
            _userscount = pUsersCount;
            _totaljobs = pTotalJobs;
            _totalpages = pTotalPages;
            _totalcost = pTotalCost;
            _siteid = pSiteID;
            _updateby = pUpdateBy;
            _updateip = pUpdateIP;
            _updatedttm = pUpdateDttm;
        }
        /// <summary>
        ///	Constructs a new ProjectInfoEntity instance.
        ///</summary>
        public ProjectInfoEntity(string pProjectID)
        {
            // Only the id is set; other strings stay null, numbers stay zero, UpdateDttm stays
            // DateTime.MinValue and the change flag stays false.
            _projectid = pProjectID;
        }
        #endregion

        #region properties
        public virtual string ProjectID
        {
            get { return _projectid; }
            set
            {
                // A 32-character id is accepted, 33 throws; a rejected value leaves the old id and
                // the flag untouched.
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("ProjectID", "ProjectID value, cannot contain more than 32 characters");
                }
                _bIsChanged |= _projectid != value;
                _projectid = value;
            }
        }
        public virtual string ProjectName
        {
            get { return _projectname; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("ProjectName", "ProjectName value, cannot contain more than 255 characters");
                }
                _bIsChanged |= _projectname != value;
                _projectname = value;
            }
        }
        public virtual string ProjectDesc
        {
            get { return _projectdesc; }
            set
            {
                // The ceiling is 1073741823 characters, so any string below that size, including
                // empty, is accepted.
                if (value != null && value.Length > 1073741823)
                {
                    throw new ArgumentOutOfRangeException("ProjectDesc", "ProjectDesc value, cannot contain more than 1073741823 characters");
                }
                _bIsChanged |= _projectdesc != value;
                _projectdesc = value;
            }
        }
        public virtual string Status
        {
            get { return _status; }
            set
            {
                if (value != null && value.Length > 1)
                {
                    throw new ArgumentOutOfRangeException("Status", "Status value, cannot contain more than 1 characters");
                }
                _bIsChanged |= _status != value;
                _status = value;
            }
        }
        public virtual string IsDeleted
        {
            get { return _isdeleted; }
            set
            {
                if (value != null && value.Length > 1)
                {
                    throw new ArgumentOutOfRangeException("IsDeleted", "IsDeleted value, cannot contain more than 1 characters");
                }
                _bIsChanged |= _isdeleted != value;
                _isdeleted = value;
            }
        }
        public virtual int UsersCount
        {
            get { return _userscount; }
            set
            {
                // No range check, so a negative count is stored as given.
                _bIsChanged |= _userscount != value;
                _userscount = value;
            }
        }
        public virtual decimal TotalJobs
        {
            get { return _totaljobs; }
            set
            {
                _bIsChanged |= _totaljobs != value;
                _totaljobs = value;
            }
        }
        public virtual decimal TotalPages
        {
            get { return _totalpages; }
            set
            {
                _bIsChanged |= _totalpages != value;
                _totalpages = value;
            }
        }
        public virtual decimal TotalCost
        {
            get { return _totalcost; }
            set
            {
                _bIsChanged |= _totalcost != value;
                _totalcost = value;
            }
        }
        public virtual string SiteID
        {
            get { return _siteid; }
            set
            {
                if (value != null && value.Length > 32)
                {
                    throw new ArgumentOutOfRangeException("SiteID", "SiteID value, cannot contain more than 32 characters");
                }
                _bIsChanged |= _siteid != value;
                _siteid = value;
            }
        }
        public virtual string UpdateBy
        {
            get { return _updateby; }
            set
            {
                if (value != null && value.Length > 50)
                {
                    throw new ArgumentOutOfRangeException("UpdateBy", "UpdateBy value, cannot contain more than 50 characters");
                }
                _bIsChanged |= _updateby != value;
                _updateby = value;
            }
        }
        public virtual string UpdateIP
        {
            get { return _updateip; }
            set
            {
                // Capped at 20 characters; longer text throws before the field or flag changes.
                if (value != null && value.Length > 20)
                {
                    throw new ArgumentOutOfRangeException("UpdateIP", "UpdateIP value, cannot contain more than 20 characters");
                }
                _bIsChanged |= _updateip != value;
                _updateip = value;
            }
        }
        public virtual DateTime UpdateDttm
        {
            get { return _updatedttm; }
            set
            {
                // DateTime inequality looks at ticks only, so changing only the Kind of an equal
                // moment does not flag a change.
                _bIsChanged |= _updatedttm != value;
                _updatedttm = value;
            }
        }
        #endregion
    }
}
