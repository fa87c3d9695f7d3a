/*
 * Represents one user record as more than fifty protected fields behind virtual properties. Each
 * string setter rejects values longer than its own cap with ArgumentOutOfRangeException, and every
 * setter ORs _bIsChanged when the new value differs from the stored one. Three timestamp getters
 * raise any value earlier than year 1900 to a year-1900 floor, while the other two dates are
 * returned raw. The constructors assign fields directly, so values passed to them skip the caps
 * and leave the change flag false; only later property assignments are checked and tracked.
 */
using System;


namespace PrintControl.Entity
{
    /// <summary>
    /// An instance of this class will represent an entire row
    ///  in the <see cref="Users">Users</see> table contained in the
    /// database.
    ///
    /// </summary>
    /// <remarks>
    /// None.
    ///
    /// </remarks>
    [System.Serializable()]
	public class UsersEntity : IUsersEntity
    {
        #region Private members.
        /// <summary>
        /// No constructor assigns this field, so it stays 0 until UserID is set. Setting it to any
        /// nonzero value then marks the entity as changed.
        /// </summary>
        protected int _userid;
        /// <summary>
        /// The group and config identifiers are plain ints, and their setters make no range check,
        /// so negative values are accepted as given.
        /// </summary>
        protected int _groupid;
        protected string _username;
        /// <summary>
        /// Capped at 5 characters by the UserType setter, the same cap MFPLoginID has. The long
        /// constructor can still store a longer value here.
        /// </summary>
        protected string _usertype;
        protected string _useremail;
        /// <summary>
        /// AddDate and UpdateDate are read back exactly as stored, with no year-1900 floor.
        /// </summary>
        protected System.DateTime _adddate;
        protected System.DateTime _updatedate;
        /// <summary>
        /// Totals are decimal, so change detection compares numeric value rather than
        /// representation: replacing 5m with 5.00m leaves the change flag untouched.
        /// </summary>
        protected decimal _totaljobs;
        protected decimal _totalpages;
        protected decimal _totalcost;
        /// <summary>
        /// The overall quota is a separate field from the four per-mode quotas below, and no setter
        /// keeps them consistent with each other.
        /// </summary>
        protected decimal _currentquota;
        /// <summary>
        /// May hold a value earlier than year 1900, for example DateTime.MinValue when never
        /// assigned. The QuotaLastUpdate getter hides such values behind the floor.
        /// </summary>
        protected System.DateTime _quotalastupdate;
        /// <summary>
        /// IsDeleted and the other one-character text flags are strings, not bools. Their setters
        /// allow null, an empty string or a single character.
        /// </summary>
        protected string _isdeleted;
        protected string _ismonitored;
        protected int _configid;
        protected string _userfullname;
        protected string _issaveimg;
        protected string _ismanualaudit;
        protected string _clientlanguage;
        /// <summary>
        /// Capped at 32 characters by the UserPassword setter, but the constructor path can store a
        /// longer value.
        /// </summary>
        protected string _userpassword;
        protected string _isclientaudit;
        /// <summary>
        /// A plain counter with no range check. The LoginTimes setter accepts negative values and
        /// flags a change only when the number differs.
        /// </summary>
        protected int _logintimes;
        protected string _loginip;
        /// <summary>
        /// Like _quotalastupdate and _updatedttm, this timestamp is raised to the year-1900 floor
        /// when read but stored unclamped.
        /// </summary>
        protected System.DateTime _logindttm;
        protected string _siteid;
        protected string _updateby;
        protected string _updateip;
        /// <summary>
        /// Distinct from _updatedate. This field is raised to the floor when read through
        /// UpdateDttm, whereas UpdateDate returns its field unmodified.
        /// </summary>
        protected System.DateTime _updatedttm;
        /// <summary>
        /// CardID is text capped at 50 characters, while IDNumber is an unchecked int. The two are
        /// stored and tracked independently.
        /// </summary>
        protected string _cardid;
        protected int _idnumber;
        protected string _mfploginid;
        /// <summary>
        /// Four independent quota balances, one for each colour/mono and print/copy pairing. Each
        /// setter flags a change only on a numeric difference.
        /// </summary>
        protected decimal _currentcolorprintquota;
        protected decimal _currentmonoprintquota;
        protected decimal _currentcolorcopyquota;
        protected decimal _currentmonocopyquota;
        /// <summary>
        /// The notification and audit flags are one-character strings, and their setters check only
        /// the length.
        /// </summary>
        protected string _isreceivenotify;
        protected string _iscardaudit;
        protected string _isfollowme;
        protected string _isaudit;
        /// <summary>
        /// Ten generic text slots, each capped at 255 characters by its setter. Nothing in this
        /// class gives them a meaning.
        /// </summary>
        protected string _uda01;
        protected string _uda02;
        protected string _uda03;
        protected string _uda04;
        protected string _uda05;
        protected string _uda06;
        protected string _uda07;
        protected string _uda08;
        protected string _uda09;
        protected string _uda10;
        /// <summary>
        /// ClientIP has the same 20-character cap as LoginIP and UpdateIP.
        /// </summary>
        protected string _clientip;
        protected string _clienthostname;
        protected string _clientloginstatus;
        protected bool  _bIsDeleted;
        /// <summary>
        /// Starts false and is only ORed by the setters in this class. Once any property changes,
        /// it stays true even if the old value is put back.
        /// </summary>
        protected bool  _bIsChanged;
        /// <summary>
        /// The last two fields come from the long constructor's final two parameters. Their setters
        /// cap them at 50 and 1 characters.
        /// </summary>
        protected string _pINCode;
        protected string _isUniversalDriverUserAudit;

        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="UsersEntity"></see> class.
        /// </summary>
        /// <remarks>
        /// None.
        /// </remarks>
	    public UsersEntity()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UsersEntity"></see> class with the given column values.
        /// </summary>
        /// <remarks>
        /// The user id is not set by this constructor.
        /// </remarks>
	    public UsersEntity(int pGroupID, string pUserName, string pUserType, string pUserEmail, DateTime pAddDate, DateTime pUpdateDate, decimal pTotalJobs, decimal pTotalPages, decimal pTotalCost, decimal pCurrentQuota, DateTime pQuotaLastUpdate, string pIsDeleted, string pIsMonitored, int pConfigID, string pUserFullName, string pIsSaveImg, string pIsManualAudit, string pClientLanguage, string pUserPassword, string pIsClientAudit, int pLoginTimes, string pLoginIP, DateTime pLoginDttm, string pSiteID, string pUpdateBy, string pUpdateIP, DateTime pUpdateDttm, string pCardID, int pIDNumber, string pMFPLoginID, decimal pCurrentColorPrintQuota, decimal pCurrentMonoPrintQuota, decimal pCurrentColorCopyQuota, decimal pCurrentMonoCopyQuota, string pIsReceiveNotify, string pIsCardAudit, string pIsFollowMe, string pIsAudit, String pUda01, String pUda02, String pUda03, String pUda04, String pUda05, String pUda06, String pUda07, String pUda08, String pUda09, String pUda10, string pClientip, string pClientHostName, string pClientLoginStatus, string pPINCode, string pIsUniversalDriverUserAudit)
        {
            // Each parameter is copied straight into its field, skipping every length check and
            // leaving _bIsChanged false. For example, a six-character pUserType is stored here
            // even though the UserType setter would throw for it.
            _groupid = pGroupID;
            _username = pUserName;
            _usertype = pUserType;
            _useremail = pUserEmail;
            _adddate = pAddDate;
            _updatedate = pUpdateDate;
            _totaljobs = pTotalJobs;
            _totalpages = pTotalPages;
            _totalcost = pTotalCost;
            _currentquota = pCurrentQuota;
            // pQuotaLastUpdate is stored even if it is earlier than year 1900. The getter will
            // then report the floor instead of the value passed in.
            _quotalastupdate = pQuotaLastUpdate;
            _isdeleted = pIsDeleted;
            _ismonitored = pIsMonitored;
            _configid = pConfigID;
            _userfullname = pUserFullName;
            _issaveimg = pIsSaveImg;
            _ismanualaudit = pIsManualAudit;
            _clientlanguage = pClientLanguage;
            // pUserPassword is stored without the 32-character check that the property enforces.
            _userpassword = pUserPassword;
            _isclientaudit = pIsClientAudit;
            _logintimes = pLoginTimes;
            _loginip = pLoginIP;
            _logindttm = pLoginDttm;
            _siteid = pSiteID;
            _updateby = pUpdateBy;
            _updateip = pUpdateIP;
            _updatedttm = pUpdateDttm;
            _cardid = pCardID;
            _idnumber = pIDNumber;
            _mfploginid = pMFPLoginID;
            _currentcolorprintquota = pCurrentColorPrintQuota;
            _currentmonoprintquota = pCurrentMonoPrintQuota;
            _currentcolorcopyquota = pCurrentColorCopyQuota;
            _currentmonocopyquota = pCurrentMonoCopyQuota;
            _isreceivenotify = pIsReceiveNotify;
            _iscardaudit = pIsCardAudit;
            _isfollowme = pIsFollowMe;
            _isaudit = pIsAudit;
            // The ten Uda values are stored without the 255-character cap their setters apply.
            _uda01 = pUda01;
            _uda02 = pUda02;
            _uda03 = pUda03;
            _uda04 = pUda04;
            _uda05 = pUda05;
            _uda06 = pUda06;
            _uda07 = pUda07;
            _uda08 = pUda08;
            _uda09 = pUda09;
            _uda10 = pUda10;
            _clientip = pClientip;
            _clienthostname = pClientHostName;
            _clientloginstatus = pClientLoginStatus;
            // Set last, from the last two parameters. Argument order must match the signature
            // exactly: many neighbouring parameters are strings, so a swap would still compile.
            _pINCode = pPINCode;
            _isUniversalDriverUserAudit = pIsUniversalDriverUserAudit;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UsersEntity"></see> class.
        /// </summary>
        /// <remarks>
        /// None.
        /// </remarks>
	    public UsersEntity(string pUserFullName, string pIsSaveImg, string pIsManualAudit)
        {
            // Only these three fields are set. Every other string stays null, numbers stay 0 and
            // dates stay DateTime.MinValue, so the three clamped date getters report the year-1900
            // floor.
            _userfullname = pUserFullName;
            _issaveimg = pIsSaveImg;
            _ismanualaudit = pIsManualAudit;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets and sets UserID.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual int UserID
        {
            get{return _userid;}
            set
            {
                // An int comparison: changing from 0 to 7 sets the flag, while assigning 7 again
                // leaves the flag as it was.
                _bIsChanged |= (_userid != value);
                _userid = value;
            }
        }
        /// <summary>
        /// Gets and sets GroupID.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual int GroupID
        {
            get{return _groupid;}
            set
            {
                // Moving a user from group 2 to group 3 sets the flag. The setter does not check
                // that the group exists.
                _bIsChanged |= (_groupid != value);
                _groupid = value;
            }
        }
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
                // A 255-character name is accepted and a 256-character one throws before anything
                // is stored. Null is allowed because the length is read only for non-null values.
                if(value!=null && value.Length>255)
                {
                    throw new System.ArgumentOutOfRangeException("UserName", "UserName value, cannot contain more than 255 characters");
                }
                _bIsChanged |= (_username != value);
                _username = value;
            }
        }
        /// <summary>
        /// Gets and sets UserType.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string UserType
        {
            get{return _usertype;}
            set
            {
                // With the 5-character cap, a 5-character type is accepted and a 6-character one
                // throws ArgumentOutOfRangeException naming UserType.
                if(value!=null && value.Length>5)
                {
                    throw new System.ArgumentOutOfRangeException("UserType", "UserType value, cannot contain more than 5 characters");
                }
                _bIsChanged |= (_usertype != value);
                _usertype = value;
            }
        }
        /// <summary>
        /// Gets and sets UserEmail.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string UserEmail
        {
            get{return _useremail;}
            set
            {
                // The email cap is 50 characters. Only length is checked, not format, so any text
                // of 50 characters or fewer is accepted.
                if(value!=null && value.Length>50)
                {
                    throw new System.ArgumentOutOfRangeException("UserEmail", "UserEmail value, cannot contain more than 50 characters");
                }
                // Assigning null over a stored address counts as a change, because null differs
                // from any string.
                _bIsChanged |= (_useremail != value);
                _useremail = value;
            }
        }
        /// <summary>
        /// Gets and sets AddDate.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual System.DateTime AddDate
        {
            get{return _adddate;}
            set
            {
                // AddDate has no floor, so an entity whose date was never set returns
                // DateTime.MinValue here.
                _bIsChanged |= (_adddate != value);
                _adddate = value;
            }
        }
        /// <summary>
        /// Gets and sets UpdateDate.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual System.DateTime UpdateDate
        {
            get{return _updatedate;}
            set
            {
                // Also returned unclamped, unlike UpdateDttm. The two update timestamps are
                // independent fields.
                _bIsChanged |= (_updatedate != value);
                _updatedate = value;
            }
        }
        /// <summary>
        /// Gets and sets TotalJobs.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual decimal TotalJobs
        {
            get{return _totaljobs;}
            set
            {
                _bIsChanged |= (_totaljobs != value);
                _totaljobs = value;
            }
        }
        /// <summary>
        /// Gets and sets TotalPages.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual decimal TotalPages
        {
            get{return _totalpages;}
            set
            {
                // Decimal inequality ignores trailing zeros, so 12.0m and 12m count as the same
                // page total.
                _bIsChanged |= (_totalpages != value);
                _totalpages = value;
            }
        }
        /// <summary>
        /// Gets and sets TotalCost.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual decimal TotalCost
        {
            get{return _totalcost;}
            set
            {
                // No sign or range check: a negative cost is stored and tracked like any other
                // value.
                _bIsChanged |= (_totalcost != value);
                _totalcost = value;
            }
        }
        /// <summary>
        /// Gets and sets CurrentQuota.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual decimal CurrentQuota
        {
            get{return _currentquota;}
            set
            {
                // Replacing an overall quota of 100m with 80m sets the flag, and the per-mode
                // quotas keep their own values.
                _bIsChanged |= (_currentquota != value);
                _currentquota = value;
            }
        }
        /// <summary>
        /// Gets and sets QuotaLastUpdate.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual System.DateTime QuotaLastUpdate
        {
            get
            {
                // Worked case: after the parameterless constructor the field holds
                // DateTime.MinValue, which is below the floor, so the getter returns a new
                // year-1900 value. Any later value is returned unchanged.
                return (_quotalastupdate >= new System.DateTime(1900,1,1))? _quotalastupdate : new System.DateTime(1900,1,1);
            }
            set
            {
                // The comparison uses the raw field, not the clamped getter value. Assigning the
                // floor to an unset field therefore marks a change, even though the getter already
                // returned the floor.
                _bIsChanged |= (_quotalastupdate != value);
                _quotalastupdate = value;
            }
        }
        /// <summary>
        /// Gets and sets IsDeleted.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string IsDeleted
        {
            get{return _isdeleted;}
            set
            {
                // The one-character cap admits null, an empty string or a single character. Two
                // characters throw before the flag or the field changes.
                if(value!=null && value.Length>1)
                {
                    throw new System.ArgumentOutOfRangeException("IsDeleted", "IsDeleted value, cannot contain more than 1 characters");
                }
                _bIsChanged |= (_isdeleted != value);
                _isdeleted = value;
            }
        }
        /// <summary>
        /// Gets and sets IsMonitored.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string IsMonitored
        {
            get{return _ismonitored;}
            set
            {
                if(value!=null && value.Length>1)
                {
                    throw new System.ArgumentOutOfRangeException("IsMonitored", "IsMonitored value, cannot contain more than 1 characters");
                }
                _bIsChanged |= (_ismonitored != value);
                _ismonitored = value;
            }
        }
        /// <summary>
        /// Gets and sets ConfigID.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual int ConfigID
        {
            get{return _configid;}
            set
            {
                // ConfigID is an int with no check, and only a differing value raises the flag.
                _bIsChanged |= (_configid != value);
                _configid = value;
            }
        }
        /// <summary>
        /// Gets and sets UserFullName.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string UserFullName
        {
            get{return _userfullname;}
            set
            {
                // The full name uses the same 255-character cap as UserName.
                if(value!=null && value.Length>255)
                {
                    throw new System.ArgumentOutOfRangeException("UserFullName", "UserFullName value, cannot contain more than 255 characters");
                }
                _bIsChanged |= (_userfullname != value);
                _userfullname = value;
            }
        }
        /// <summary>
        /// Gets and sets IsSaveImg.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string IsSaveImg
        {
            get{return _issaveimg;}
            set
            {
                if(value!=null && value.Length>1)
                {
                    throw new System.ArgumentOutOfRangeException("IsSaveImg", "IsSaveImg value, cannot contain more than 1 characters");
                }
                _bIsChanged |= (_issaveimg != value);
                _issaveimg = value;
            }
        }
        /// <summary>
        /// Gets and sets IsManualAudit.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string IsManualAudit
        {
            get{return _ismanualaudit;}
            set
            {
                if(value!=null && value.Length>1)
                {
                    throw new System.ArgumentOutOfRangeException("IsManualAudit", "IsManualAudit value, cannot contain more than 1 characters");
                }
                _bIsChanged |= (_ismanualaudit != value);
                _ismanualaudit = value;
            }
        }
        /// <summary>
        /// Gets and sets ClientLanguage.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string ClientLanguage
        {
            get{return _clientlanguage;}
            set
            {
                // The language code is capped at 3 characters: a 3-character code passes and a
                // 4-character one throws.
                if(value!=null && value.Length>3)
                {
                    throw new System.ArgumentOutOfRangeException("ClientLanguage", "ClientLanguage value, cannot contain more than 3 characters");
                }
                _bIsChanged |= (_clientlanguage != value);
                _clientlanguage = value;
            }
        }
        /// <summary>
        /// Gets and sets UserPassword.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string UserPassword
        {
            get{return _userpassword;}
            set
            {
                // Length is the only rule: any value of up to 32 characters is accepted, including
                // null and an empty string.
                if(value!=null && value.Length>32)
                {
                    throw new System.ArgumentOutOfRangeException("UserPassword", "UserPassword value, cannot contain more than 32 characters");
                }
                _bIsChanged |= (_userpassword != value);
                _userpassword = value;
            }
        }
        /// <summary>
        /// Gets and sets IsClientAudit.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string IsClientAudit
        {
            get{return _isclientaudit;}
            set
            {
                if(value!=null && value.Length>1)
                {
                    throw new System.ArgumentOutOfRangeException("IsClientAudit", "IsClientAudit value, cannot contain more than 1 characters");
                }
                _bIsChanged |= (_isclientaudit != value);
                _isclientaudit = value;
            }
        }
        /// <summary>
        /// Gets and sets LoginTimes.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual int LoginTimes
        {
            get{return _logintimes;}
            set
            {
                // Going from 3 to 4 marks the entity changed; setting the same count again does
                // not.
                _bIsChanged |= (_logintimes != value);
                _logintimes = value;
            }
        }
        /// <summary>
        /// Gets and sets LoginIP.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string LoginIP
        {
            get{return _loginip;}
            set
            {
                // Addresses are held as text of up to 20 characters. A 21-character value throws
                // and leaves the previous value in place.
                if(value!=null && value.Length>20)
                {
                    throw new System.ArgumentOutOfRangeException("LoginIP", "LoginIP value, cannot contain more than 20 characters");
                }
                _bIsChanged |= (_loginip != value);
                _loginip = value;
            }
        }
        /// <summary>
        /// Gets and sets LoginDttm.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual System.DateTime LoginDttm
        {
            get
            {
                // Same floor rule as QuotaLastUpdate: a stored value earlier than year 1900 is
                // reported as the floor, and later values come back unchanged.
                return (_logindttm >= new System.DateTime(1900,1,1))? _logindttm : new System.DateTime(1900,1,1);
            }
            set
            {
                // The comparison again uses the raw field. Reading the getter and writing the
                // result back can still flag a change when the field was below the floor.
                _bIsChanged |= (_logindttm != value);
                _logindttm = value;
            }
        }
        /// <summary>
        /// Gets and sets SiteID.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string SiteID
        {
            get{return _siteid;}
            set
            {
                // SiteID has the same 32-character cap as UserPassword.
                if(value!=null && value.Length>32)
                {
                    throw new System.ArgumentOutOfRangeException("SiteID", "SiteID value, cannot contain more than 32 characters");
                }
                _bIsChanged |= (_siteid != value);
                _siteid = value;
            }
        }
        /// <summary>
        /// Gets and sets UpdateBy.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string UpdateBy
        {
            get{return _updateby;}
            set
            {
                // UpdateBy allows up to 50 characters; longer input throws
                // ArgumentOutOfRangeException naming UpdateBy.
                if(value!=null && value.Length>50)
                {
                    throw new System.ArgumentOutOfRangeException("UpdateBy", "UpdateBy value, cannot contain more than 50 characters");
                }
                _bIsChanged |= (_updateby != value);
                _updateby = value;
            }
        }
        /// <summary>
        /// Gets and sets UpdateIP.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string UpdateIP
        {
            get{return _updateip;}
            set
            {
                if(value!=null && value.Length>20)
                {
                    throw new System.ArgumentOutOfRangeException("UpdateIP", "UpdateIP value, cannot contain more than 20 characters");
                }
                // The update IP text has the same 20-character cap as LoginIP and ClientIP.
                _bIsChanged |= (_updateip != value);
                _updateip = value;
            }
        }
        /// <summary>
        /// Gets and sets UpdateDttm.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual System.DateTime UpdateDttm
        {
            get
            {
                // Raised to the floor on read like LoginDttm, while the separate UpdateDate
                // property is not. Code that reads both can see different minimum values for an
                // unset entity.
                return (_updatedttm >= new System.DateTime(1900,1,1))? _updatedttm : new System.DateTime(1900,1,1);
            }
            set
            {
                _bIsChanged |= (_updatedttm != value);
                _updatedttm = value;
            }
        }
        /// <summary>
        /// Gets and sets CardID.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string CardID
        {
            get{return _cardid;}
            set
            {
                // Card identifiers are text of up to 50 characters, so leading zeros are kept,
                // unlike in the numeric IDNumber.
                if(value!=null && value.Length>50)
                {
                    throw new System.ArgumentOutOfRangeException("CardID", "CardID value, cannot contain more than 50 characters");
                }
                _bIsChanged |= (_cardid != value);
                _cardid = value;
            }
        }
        /// <summary>
        /// Gets and sets IDNumber.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual int IDNumber
        {
            get{return _idnumber;}
            set
            {
                // No range check. 0 is both the default and a storable value, so this property
                // cannot tell an unset number from an explicit 0.
                _bIsChanged |= (_idnumber != value);
                _idnumber = value;
            }
        }
        /// <summary>
        /// Gets and sets MFPLoginID.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string MFPLoginID
        {
            get{return _mfploginid;}
            set
            {
                // MFP login identifiers are capped at 5 characters; a 6-character value throws.
                if(value!=null && value.Length>5)
                {
                    throw new System.ArgumentOutOfRangeException("MFPLoginID", "MFPLoginID value, cannot contain more than 5 characters");
                }
                _bIsChanged |= (_mfploginid != value);
                _mfploginid = value;
            }
        }
        /// <summary>
        /// Gets and sets CurrentColorPrintQuota.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual decimal CurrentColorPrintQuota
        {
            get{return _currentcolorprintquota;}
            set
            {
                // Quota setters track changes per field only. Lowering the colour print quota does
                // not touch CurrentQuota or the other three balances.
                _bIsChanged |= (_currentcolorprintquota != value);
                _currentcolorprintquota = value;
            }
        }
        /// <summary>
        /// Gets and sets CurrentMonoPrintQuota.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual decimal CurrentMonoPrintQuota
        {
            get{return _currentmonoprintquota;}
            set
            {
                _bIsChanged |= (_currentmonoprintquota != value);
                _currentmonoprintquota = value;
            }
        }
        /// <summary>
        /// Gets and sets CurrentColorCopyQuota.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual decimal CurrentColorCopyQuota
        {
            get{return _currentcolorcopyquota;}
            set
            {
                _bIsChanged |= (_currentcolorcopyquota != value);
                _currentcolorcopyquota = value;
            }
        }
        /// <summary>
        /// Gets and sets CurrentMonoCopyQuota.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual decimal CurrentMonoCopyQuota
        {
            get{return _currentmonocopyquota;}
            set
            {
                // The last of the four quota setters; like the others, it accepts negative values.
                _bIsChanged |= (_currentmonocopyquota != value);
                _currentmonocopyquota = value;
            }
        }
        /// <summary>
        /// Gets and sets IsReceiveNotify.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string IsReceiveNotify
        {
            get{return _isreceivenotify;}
            set
            {
                // Another one-character flag: null, empty or one character passes, and anything
                // longer throws.
                if(value!=null && value.Length>1)
                {
                    throw new System.ArgumentOutOfRangeException("IsReceiveNotify", "IsReceiveNotify value, cannot contain more than 1 characters");
                }
                _bIsChanged |= (_isreceivenotify != value);
                _isreceivenotify = value;
            }
        }
        /// <summary>
        /// Gets and sets IsCardAudit.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string IsCardAudit
        {
            get{return _iscardaudit;}
            set
            {
                if(value!=null && value.Length>1)
                {
                    throw new System.ArgumentOutOfRangeException("IsCardAudit", "IsCardAudit value, cannot contain more than 1 characters");
                }
                _bIsChanged |= (_iscardaudit != value);
                _iscardaudit = value;
            }
        }
        /// <summary>
        /// Gets and sets IsFollowMe.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string IsFollowMe
        {
            get{return _isfollowme;}
            set
            {
                if(value!=null && value.Length>1)
                {
                    throw new System.ArgumentOutOfRangeException("IsFollowMe", "IsFollowMe value, cannot contain more than 1 characters");
                }
                // IsFollowMe is tracked like the other flags: setting the same single character
                // again leaves _bIsChanged as it was.
                _bIsChanged |= (_isfollowme != value);
                _isfollowme = value;
            }
        }
        /// <summary>
        /// Gets and sets IsAudit.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string IsAudit
        {
            get{return _isaudit;}
            set
            {
                // IsAudit follows the same one-character rule as the other audit flags in this
                // class.
                if(value!=null && value.Length>1)
                {
                    throw new System.ArgumentOutOfRangeException("IsAudit", "IsAudit value, cannot contain more than 1 characters");
                }
                _bIsChanged |= (_isaudit != value);
                _isaudit = value;
            }
        }
        /// <summary>
        /// Gets and sets Uda01.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual String Uda01
        {
            get{return _uda01;}
            set
            {
                // Each Uda property repeats this 255-character check with its own name in the
                // exception, so a 256-character value reports Uda01 here.
                if(value!=null && value.Length>255)
                {
                    throw new System.ArgumentOutOfRangeException("Uda01", "Uda01 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= (_uda01 != value);
                _uda01 = value;
            }
        }
        /// <summary>
        /// Gets and sets Uda02.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual String Uda02
        {
            get{return _uda02;}
            set
            {
                if(value!=null && value.Length>255)
                {
                    throw new System.ArgumentOutOfRangeException("Uda02", "Uda02 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= (_uda02 != value);
                _uda02 = value;
            }
        }
        /// <summary>
        /// Gets and sets Uda03.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual String Uda03
        {
            get{return _uda03;}
            set
            {
                if(value!=null && value.Length>255)
                {
                    throw new System.ArgumentOutOfRangeException("Uda03", "Uda03 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= (_uda03 != value);
                _uda03 = value;
            }
        }
        /// <summary>
        /// Gets and sets Uda04.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual String Uda04
        {
            get{return _uda04;}
            set
            {
                if(value!=null && value.Length>255)
                {
                    throw new System.ArgumentOutOfRangeException("Uda04", "Uda04 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= (_uda04 != value);
                _uda04 = value;
            }
        }
        /// <summary>
        /// Gets and sets Uda05.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual String Uda05
        {
            get{return _uda05;}
            set
            {
                if(value!=null && value.Length>255)
                {
                    throw new System.ArgumentOutOfRangeException("Uda05", "Uda05 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= (_uda05 != value);
                _uda05 = value;
            }
        }
        /// <summary>
        /// Gets and sets Uda06.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual String Uda06
        {
            get{return _uda06;}
            set
            {
                if(value!=null && value.Length>255)
                {
                    throw new System.ArgumentOutOfRangeException("Uda06", "Uda06 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= (_uda06 != value);
                _uda06 = value;
            }
        }
        /// <summary>
        /// Gets and sets Uda07.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual String Uda07
        {
            get{return _uda07;}
            set
            {
                if(value!=null && value.Length>255)
                {
                    throw new System.ArgumentOutOfRangeException("Uda07", "Uda07 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= (_uda07 != value);
                _uda07 = value;
            }
        }
        /// <summary>
        /// Gets and sets Uda08.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual String Uda08
        {
            get{return _uda08;}
            set
            {
                if(value!=null && value.Length>255)
                {
                    throw new System.ArgumentOutOfRangeException("Uda08", "Uda08 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= (_uda08 != value);
                _uda08 = value;
            }
        }
        /// <summary>
        /// Gets and sets Uda09.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual String Uda09
        {
            get{return _uda09;}
            set
            {
                if(value!=null && value.Length>255)
                {
                    throw new System.ArgumentOutOfRangeException("Uda09", "Uda09 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= (_uda09 != value);
                _uda09 = value;
            }
        }
        /// <summary>
        /// Gets and sets Uda10.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual String Uda10
        {
            get{return _uda10;}
            set
            {
                // The last generic slot; its cap and change tracking match Uda01 through Uda09.
                if(value!=null && value.Length>255)
                {
                    throw new System.ArgumentOutOfRangeException("Uda10", "Uda10 value, cannot contain more than 255 characters");
                }
                _bIsChanged |= (_uda10 != value);
                _uda10 = value;
            }
        }
        /// <summary>
        /// Gets and sets ClientIP.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string ClientIP
        {
            get{return _clientip;}
            set
            {
                // Client address text is capped at 20 characters like LoginIP. The two are
                // separate fields and are not kept in step.
                if(value!=null && value.Length>20)
                {
                    throw new System.ArgumentOutOfRangeException("ClientIP", "ClientIP value, cannot contain more than 20 characters");
                }
                _bIsChanged |= (_clientip != value);
                _clientip = value;
            }
        }
        /// <summary>
        /// Gets and sets ClientHostName.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string ClientHostName
        {
            get{return _clienthostname;}
            set
            {
                // Host names may run to 255 characters before the setter throws.
                if(value!=null && value.Length>255)
                {
                    throw new System.ArgumentOutOfRangeException("ClientHostName", "ClientHostName value, cannot contain more than 255 characters");
                }
                _bIsChanged |= (_clienthostname != value);
                _clienthostname = value;
            }
        }
        /// <summary>
        /// Gets and sets ClientLoginStatus.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string ClientLoginStatus
        {
            get{return _clientloginstatus;}
            set
            {
                // Login status is a single-character code. The setter checks only the length, so
                // any one character is accepted.
                if(value!=null && value.Length>1)
                {
                    throw new System.ArgumentOutOfRangeException("ClientLoginStatus", "ClientLoginStatus value, cannot contain more than 1 characters");
                }
                _bIsChanged |= (_clientloginstatus != value);
                _clientloginstatus = value;
            }
        }
        /// <summary>
        /// Gets and sets PINCode.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string PINCode
        {
            get{return _pINCode;}
            set
            {
                // The PIN code is checked only for length, up to 50 characters; it is not required
                // to be digits.
                if(value!=null && value.Length>50)
                {
                    throw new System.ArgumentOutOfRangeException("PINCode", "PINCode value, cannot contain more than 50 characters");
                }
                _bIsChanged |= (_pINCode != value);
                _pINCode = value;
            }
        }
        /// <summary>
        /// Gets and sets IsUniversalDriverUserAudit.
        /// </summary>
        /// <remarks>
        /// None
        /// </remarks>
        public virtual string IsUniversalDriverUserAudit
        {
            get{return _isUniversalDriverUserAudit;}
            set
            {
                // The universal-driver audit flag is at most one character, matching the other
                // flag setters.
                if(value!=null && value.Length>1)
                {
                    throw new System.ArgumentOutOfRangeException("IsUniversalDriverUserAudit", "IsUniversalDriverUserAudit value, cannot contain more than 1 characters");
                }
                // Like the other setters here, this one sets _bIsChanged only when the stored
                // value differs.
                _bIsChanged |= (_isUniversalDriverUserAudit != value);
                _isUniversalDriverUserAudit = value;
            }
        }
        #endregion
    }
}
