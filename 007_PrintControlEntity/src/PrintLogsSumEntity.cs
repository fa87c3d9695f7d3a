/*
 * Holds one record of user, group and printer identifiers and names, one-character color and
 * log-type codes, a paper size, a month stamp and page and cost totals. Each string setter throws
 * ArgumentOutOfRangeException for text over its limit before touching the field, so a rejected
 * assignment leaves both the value and the change flag as they were, while null is accepted
 * everywhere. Every setter ORs a difference test into _bIsChanged. The fourteen-argument
 * constructor writes the fields directly, skipping the length checks and leaving the flag false.
 */
using System;

namespace PrintControl.Entity
{
    [Serializable]
    public class PrintLogsSumEntity : IPrintLogsSumEntity
    {
        #region class members

        protected string _printlogsumid;
        protected int _userid;
        protected string _username;
        protected string _userfullname;
        protected int _groupid;
        protected string _groupname;
        protected int _printerid;
        protected string _printername;
        protected string _color;
        protected string _logtype;
        protected string _papersize;
        protected DateTime _submitmonth;
        protected decimal _totalpages;
        protected decimal _totalcost;
        protected bool _bIsDeleted;
        /// <summary>
        /// Raised by any setter whose new value differs from the stored one; no member here resets
        /// it.
        /// </summary>
        protected bool _bIsChanged;
        #endregion

        #region constructors

        /// <summary>
        ///	Constructs a new PrintLogsSumEntity instance.
        ///</summary>
        public PrintLogsSumEntity()
        {
        }
        /// <summary>
        ///	Constructs a new PrintLogsSumEntity instance.
        ///</summary>
        public PrintLogsSumEntity(string pPrintLogSumid, int pUserid, string pUserName, string pUserFullName, int pGroupid, string pGroupName, int pPrinterid, string pPrinterName, string pColor, string pLogType, string pPaperSize, DateTime pSubmitMonth, decimal pTotalPages, decimal pTotalCost)
        {
            // Setter limits do not apply on this path: a 60-character pUserName is stored even
            // though the UserName setter would throw.
            _printlogsumid = pPrintLogSumid;
            _userid = pUserid;
            _username = pUserName;
            _userfullname = pUserFullName;
            _groupid = pGroupid;
            _groupname = pGroupName;
            _printerid = pPrinterid;
            _printername = pPrinterName;
            _color = pColor;
            _logtype = pLogType;
            _papersize = pPaperSize;
            _submitmonth = pSubmitMonth;
            _totalpages = pTotalPages;
            _totalcost = pTotalCost;
        }
        #endregion

        #region properties
        public virtual string PrintLogSumid
        {
            get { return _printlogsumid; }
            set
            {
                // Length 50 passes and 51 throws; the empty string passes too, and null skips the
                // check entirely.
                if (value != null && value.Length > 50)
                {
                    throw new ArgumentOutOfRangeException("PrintLogSumid", "PrintLogSumid value, cannot contain more than 50 characters");
                }
                // String inequality compares contents, so an equal string from a different
                // instance does not flag a change, while null against an empty string does.
                _bIsChanged |= _printlogsumid != value;
                _printlogsumid = value;
            }
        }
        public virtual int Userid
        {
            get { return _userid; }
            set
            {
                _bIsChanged |= _userid != value;
                _userid = value;
            }
        }
        public virtual string UserName
        {
            get { return _username; }
            set
            {
                if (value != null && value.Length > 50)
                {
                    throw new ArgumentOutOfRangeException("UserName", "UserName value, cannot contain more than 50 characters");
                }
                _bIsChanged |= _username != value;
                _username = value;
            }
        }
        public virtual string UserFullName
        {
            get { return _userfullname; }
            set
            {
                if (value != null && value.Length > 255)
                {
                    throw new ArgumentOutOfRangeException("UserFullName", "UserFullName value, cannot contain more than 255 characters");
                }
                _bIsChanged |= _userfullname != value;
                _userfullname = value;
            }
        }
        public virtual int Groupid
        {
            get { return _groupid; }
            set
            {
                _bIsChanged |= _groupid != value;
                _groupid = value;
            }
        }
        public virtual string GroupName
        {
            get { return _groupname; }
            set
            {
                if (value != null && value.Length > 50)
                {
                    throw new ArgumentOutOfRangeException("GroupName", "GroupName value, cannot contain more than 50 characters");
                }
                _bIsChanged |= _groupname != value;
                _groupname = value;
            }
        }
        public virtual int Printerid
        {
            get { return _printerid; }
            set
            {
                _bIsChanged |= _printerid != value;
                _printerid = value;
            }
        }
        public virtual string PrinterName
        {
            get { return _printername; }
            set
            {
                if (value != null && value.Length > 50)
                {
                    throw new ArgumentOutOfRangeException("PrinterName", "PrinterName value, cannot contain more than 50 characters");
                }
                _bIsChanged |= _printername != value;
                _printername = value;
            }
        }
        public virtual string Color
        {
            get { return _color; }
            set
            {
                // Only zero or one character is allowed: an empty string or a single letter
                // passes, "AB" throws.
                if (value != null && value.Length > 1)
                {
                    throw new ArgumentOutOfRangeException("Color", "Color value, cannot contain more than 1 characters");
                }
                _bIsChanged |= _color != value;
                _color = value;
            }
        }
        public virtual string LogType
        {
            get { return _logtype; }
            set
            {
                // Same one-character ceiling as Color, with the parameter name LogType in the
                // exception.
                if (value != null && value.Length > 1)
                {
                    throw new ArgumentOutOfRangeException("LogType", "LogType value, cannot contain more than 1 characters");
                }
                _bIsChanged |= _logtype != value;
                _logtype = value;
            }
        }
        public virtual string PaperSize
        {
            get { return _papersize; }
            set
            {
                if (value != null && value.Length > 50)
                {
                    throw new ArgumentOutOfRangeException("PaperSize", "PaperSize value, cannot contain more than 50 characters");
                }
                _bIsChanged |= _papersize != value;
                _papersize = value;
            }
        }
        public virtual DateTime SubmitMonth
        {
            get { return _submitmonth; }
            set
            {
                // DateTime inequality compares ticks only, so a value that differs only in Kind
                // counts as unchanged.
                _bIsChanged |= _submitmonth != value;
                _submitmonth = value;
            }
        }
        public virtual decimal TotalPages
        {
            get { return _totalpages; }
            set
            {
                // Decimal type, so fractional values are stored; no sign or range check applies.
                _bIsChanged |= _totalpages != value;
                _totalpages = value;
            }
        }
        public virtual decimal TotalCost
        {
            get { return _totalcost; }
            set
            {
                // The total is stored as given; nothing here derives it from TotalPages or any
                // other field.
                _bIsChanged |= _totalcost != value;
                _totalcost = value;
            }
        }
        #endregion
    }
}
