/*
 * Holds one print-job log record as a serializable entity and wraps lists of such records in a
 * serializable collection. Both constructors copy their arguments straight into the protected
 * fields. Later writes go through the virtual properties, which reject over-long strings and raise
 * a shared change flag. The collection keeps a reference to an IList of entities and passes count,
 * indexing, enumeration, adding and clearing through to that list. Whatever list it was built over
 * is the list it changes and hands back.
 */
using System;
using System.Collections;
using PrintControl.Entity;
using System.Collections.Generic;

namespace PrintControl.Entity
{
	/// <summary>
	/// One print-job log row: printer and client identity, page, byte and copy counts, cost
	/// figures, a broken-down log timestamp, audit and transfer data, and ten free string slots.
	/// Every property setter compares the new value with the stored one and ORs the result into
	/// _bIsChanged. Each string setter that checks length does so before that comparison, so a
	/// rejected value leaves both the field and the flag untouched.
	/// </summary>
	[System.Serializable]
	public class PrintLogsEntity : IPrintLogsEntity
	{
		#region Private Variable
	
		/// <summary>
		/// Neither constructor assigns this field, so it stays 0 until the JobID setter is called.
		/// </summary>
		protected int _jobid;
		protected int _printerindex;
		protected string _printername;
		protected string _printerport;
		protected string _printerserver;
		protected string _printershare;
		protected string _computer;
		protected string _user;
		protected string _groupname;
		protected string _ip;
		protected string _mac;
		protected string _document;
		/// <summary>
		/// Byte, page and copy counts are decimal while the mono, colour and paper page counts
		/// below are int, so callers must convert between the two kinds themselves.
		/// </summary>
		protected decimal _totalbytes;
		protected decimal _totalpages;
		protected decimal _bytesprinted;
		protected decimal _pagesprinted;
		protected int _monopages;
		protected int _colorpages;
		protected int _papersprinted;
		protected decimal _copies;
		protected string _notifyname;
		protected string _datatype;
		protected string _printprocessor;
		protected string _parameters;
		protected string _drivername;
		protected int _priority;
		protected int _position;
		/// <summary>
		/// Start and until times are plain ints; this class attaches no unit or range to them and
		/// never checks them against each other.
		/// </summary>
		protected int _starttime;
		protected int _untiltime;
		/// <summary>
		/// Left at DateTime.MinValue by the default and the short constructor, since only the full
		/// constructor assigns it.
		/// </summary>
		protected DateTime _submittime;
		protected string _orientation;
		protected string _papersize;
		protected string _color;
		protected string _duplex;
		protected string _status;
		protected decimal _unitcost;
		protected decimal _monocost;
		protected decimal _colorcost;
		protected decimal _papercost;
		protected decimal _totalcost;
		protected string _resultcode;
		protected string _resultdesc;
		protected string _filetype;
		protected string _apptype;
		/// <summary>
		/// The log date is stored as separate year, quarter, month, day, hour, minute and second
		/// parts plus week and day counters. Nothing here derives them from _submittime or from
		/// each other, so keeping them consistent is up to whoever sets them.
		/// </summary>
		protected int _logyear;
		protected int _logquarter;
		protected int _logmonth;
		protected int _logday;
		protected int _loghour;
		protected int _logminute;
		protected int _logsecond;
		protected int _weekofyear;
		protected int _dayofyear;
		protected int _weekday;
		protected int _serverid;
		protected int _printerid;
		protected int _groupid;
		protected int _userid;
		protected string _imgfilename;
		protected string _rawfilename;
		protected string _userfullname;
		protected string _sitecode;
		protected string _transflag;
		protected DateTime _transdttm;
		protected string _auditby;
		protected string _auditip;
		protected DateTime _audittime;
		protected string _projectid;
		protected string _projectname;
		protected string _virtualgroupid;
		protected string _virtualgroupname;
		protected string _logtype;
		protected string _functionjobid;
		protected string _functionguid;
		/// <summary>
		/// Ten free-form string slots whose meaning this class does not define.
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
		protected bool _bIsDeleted;
		/// <summary>
		/// Change flag shared by every property setter. It only ever goes from false to true inside
		/// this class, because the setters use |=. Constructor assignments bypass it, so a newly
		/// built entity starts with it false.
		/// </summary>
		protected bool _bIsChanged;
		/// <summary>
		/// Optional in both parameterised constructors with a default of 0, so callers written
		/// before this argument existed still compile.
		/// </summary>
		protected int _xpsBannerConfPrinterID;

		#endregion

		#region Consturctor
		
		/// <summary>
		/// Leaves every field at its default: null strings, zero numbers, DateTime.MinValue dates
		/// and false flags. Callers fill it through the properties, which also sets the change
		/// flag.
		/// </summary>
		public PrintLogsEntity() { }

        /// <summary>
        /// Takes one argument for every field except the job id and the two flags, in field order.
        /// Because the fields are written directly, none of the property length limits are enforced
        /// here. A 300-character printer name is stored without error, while the PrinterName setter
        /// would throw for it.
        /// </summary>
        public PrintLogsEntity(int pPrinterIndex,
            string pPrinterName,
            string pPrinterPort,
            string pPrinterServer,
            string pPrinterShare,
            string pComputer,
            string pUser,
            string pGroupName,
            string pIP,
            string pMAC,
            string pDocument,
            decimal pTotalBytes,
            decimal pTotalPages,
            decimal pBytesPrinted,
            decimal pPagesPrinted,
            int pMonoPages,
            int pColorPages,
            int pPapersPrinted,
            decimal pCopies,
            string pNotifyName,
            string pDataType,
            string pPrintProcessor,
            string pParameters,
            string pDriverName,
            int pPriority,
            int pPosition,
            int pStartTime,
            int pUntilTime,
            DateTime pSubmitTime,
            string pOrientation,
			string pPaperSize,
            string pColor,
            string pDuplex,
			string pStatus,
            decimal pUnitCost,
            decimal pMonoCost,
            decimal pColorCost,
            decimal pPaperCost,
            decimal pTotalCost,
            string pResultCode,
            string pResultDesc,
			string pFileType,
			string pAppType,
			int pLogYear,
			int pLogQuarter,
			int pLogMonth,
			int pLogDay,
			int pLogHour,
			int pLogMinute,
			int pLogSecond,
			int pWeekOfYear,
			int pDayOfYear,
			int pWeekDay,
			int pServerID,
			int pPrinterID,
            int pGroupID,
            int pUserID,
            string pImgFileName,
            string pRawFileName, 
            string pUserFullName, 
            string pSiteCode, 
            string pTransFlag, 
            DateTime pTransDttm, 
            string pAuditBy, 
            string pAuditIP, 
            DateTime pAuditTime, 
            string pProjectID, 
            string pProjectName, 
            string pVirtualGroupID, 
            string pVirtualGroupName, 
            string pLogType, 
            string pFunctionJobId, 
            string pFunctionGuid,
            string pUda01, 
            string pUda02, 
            string pUda03, 
            string pUda04, 
            string pUda05, 
            string pUda06, 
            string pUda07, 
            string pUda08, 
            string pUda09, 
            string pUda10,
            int xpsBannerConfPrinterID=0
            ) 
		{
            // Direct field writes: no length checks and no change to _bIsChanged, so the object
            // does not count as changed right after construction.
            this._printerindex = pPrinterIndex;
			this._printername = pPrinterName;
			this._printerport = pPrinterPort;
			this._printerserver = pPrinterServer;
			this._printershare = pPrinterShare;
			this._computer = pComputer;
			this._user = pUser;
			this._groupname = pGroupName;
			this._ip = pIP;
			this._mac = pMAC;
			this._document = pDocument;
			this._totalbytes = pTotalBytes;
			this._totalpages = pTotalPages;
			this._bytesprinted = pBytesPrinted;
			this._pagesprinted = pPagesPrinted;
			this._monopages = pMonoPages;
			this._colorpages = pColorPages;
			this._papersprinted = pPapersPrinted;
			this._copies = pCopies;
			this._notifyname = pNotifyName;
			this._datatype = pDataType;
			this._printprocessor = pPrintProcessor;
			this._parameters = pParameters;
			this._drivername = pDriverName;
			this._priority = pPriority;
			this._position = pPosition;
			this._starttime = pStartTime;
			this._untiltime = pUntilTime;
			this._submittime = pSubmitTime;
			this._orientation = pOrientation;
			this._papersize = pPaperSize;
			this._color = pColor;
			this._duplex = pDuplex;
			this._status = pStatus;
			this._unitcost = pUnitCost;
			this._monocost = pMonoCost;
			this._colorcost = pColorCost;
			this._papercost = pPaperCost;
			this._totalcost = pTotalCost;
			this._resultcode = pResultCode;
			this._resultdesc = pResultDesc;
			this._filetype = pFileType;
			this._apptype = pAppType;
			this._logyear = pLogYear;
			this._logquarter = pLogQuarter;
			this._logmonth = pLogMonth;
			this._logday = pLogDay;
			this._loghour = pLogHour;
			this._logminute = pLogMinute;
			this._logsecond = pLogSecond;
			this._weekofyear = pWeekOfYear;
			this._dayofyear = pDayOfYear;
			this._weekday = pWeekDay;
			this._serverid = pServerID;
			this._printerid = pPrinterID;
            this._groupid = pGroupID;
            this._userid = pUserID;
            this._imgfilename = pImgFileName;
            this._rawfilename = pRawFileName;
            this._userfullname = pUserFullName;
            this._sitecode = pSiteCode;
            this._transflag = pTransFlag;
            this._transdttm = pTransDttm;
            this._auditby = pAuditBy;
            this._auditip = pAuditIP;
            this._audittime = pAuditTime;
            this._projectid = pProjectID;
            this._projectname = pProjectName;
            this._virtualgroupid = pVirtualGroupID;
            this._virtualgroupname = pVirtualGroupName;
            this._logtype = pLogType;
            this._functionjobid = pFunctionJobId;
            this._functionguid = pFunctionGuid;
            this._uda01 = pUda01;
            this._uda02 = pUda02;
            this._uda03 = pUda03;
            this._uda04 = pUda04;
            this._uda05 = pUda05;
            this._uda06 = pUda06;
            this._uda07 = pUda07;
            this._uda08 = pUda08;
            this._uda09 = pUda09;
            this._uda10 = pUda10;
            // The optional argument is lower-case, unlike the p-prefixed ones, so a named-argument
            // call must spell it exactly this way.
            this._xpsBannerConfPrinterID = xpsBannerConfPrinterID;
		}

        /// <summary>
        /// Sets only the file and app type, the broken-down log time, the server, printer, group
        /// and user ids, the image and raw file names, the full user name, site code, transfer flag
        /// and log type. Every printer, job, cost and audit field keeps its default, for example a
        /// null Document and zero TotalCost.
        /// </summary>
        public PrintLogsEntity(
            string pFileType, 
            string pAppType,
			int pLogYear,
			int pLogQuarter,
			int pLogMonth,
			int pLogDay,
			int pLogHour,
			int pLogMinute,
			int pLogSecond,
			int pWeekOfYear,
			int pDayOfYear,
			int pWeekDay,
			int pServerID,
			int pPrinterID,
            int pGroupID,
            int pUserID,
            string pImgFileName,
            string pRawFileName, 
            string pUserFullName, 
            string pSiteCode, 
            string pTransFlag,
            string pLogType,
            int xpsBannerConfPrinterID=0) 
		{
			// Same direct assignment as the full constructor: limits are skipped and the change
			// flag stays false.
			this._filetype = pFileType;
			this._apptype = pAppType;
			this._logyear = pLogYear;
			this._logquarter = pLogQuarter;
			this._logmonth = pLogMonth;
			this._logday = pLogDay;
			this._loghour = pLogHour;
			this._logminute = pLogMinute;
			this._logsecond = pLogSecond;
			this._weekofyear = pWeekOfYear;
			this._dayofyear = pDayOfYear;
			this._weekday = pWeekDay;
			this._serverid = pServerID;
			this._printerid = pPrinterID;
            this._groupid = pGroupID;
            this._userid = pUserID;
            this._imgfilename = pImgFileName;
            this._rawfilename = pRawFileName;
            this._userfullname = pUserFullName;
            this._sitecode = pSiteCode;
            this._transflag = pTransFlag;
            this._logtype = pLogType;
            this._xpsBannerConfPrinterID = xpsBannerConfPrinterID;
		}
		
		#endregion
	
		#region Public Properties

		/// <summary>
		/// Only way to set the job id, since neither constructor takes it.
		/// </summary>
		public virtual int JobID
		{
			get { return _jobid; }
			// The flag is sticky: setting 5 then back to the original 0 still leaves _bIsChanged
			// true, because the second write ORs false into an already true flag. Setting the same
			// value again leaves the flag as it was.
			set { this._bIsChanged |= (this._jobid != value); this._jobid = value; }
		}
		public virtual int PrinterIndex
		{
			get { return _printerindex; }
			set { this._bIsChanged |= (this._printerindex != value); this._printerindex = value; }
		}
		/// <summary>
		/// Up to 255 characters; null and the empty string both pass the check.
		/// </summary>
		public virtual string PrinterName
		{
			get { return _printername; }
			set
			{
				// The bound is inclusive: a 255-character name is stored, a 256-character one
				// throws ArgumentOutOfRangeException naming PrinterName. The check comes before
				// assignment, so the old value survives the exception.
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("PrinterName", "PrinterName value, cannot contain more than 255 characters");
				// String != compares contents, not references, so assigning an equal string built
				// elsewhere does not mark the entity changed. Going from null to "" does, because
				// null and the empty string are unequal.
				this._bIsChanged |= this._printername != value; this._printername = value;
			}
		}
		/// <summary>
		/// Shorter limit than the other printer fields: 100 characters.
		/// </summary>
		public virtual string PrinterPort
		{
			get { return _printerport; }
			set
			{
				if(value != null && value.Length > 100)
					throw new ArgumentOutOfRangeException("PrinterPort", "PrinterPort value, cannot contain more than 100 characters");
				this._bIsChanged |= this._printerport != value; this._printerport = value;
			}
		}
		public virtual string PrinterServer
		{
			get { return _printerserver; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("PrinterServer", "PrinterServer value, cannot contain more than 255 characters");
				this._bIsChanged |= this._printerserver != value; this._printerserver = value;
			}
		}
		public virtual string PrinterShare
		{
			get { return _printershare; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("PrinterShare", "PrinterShare value, cannot contain more than 255 characters");
				this._bIsChanged |= this._printershare != value; this._printershare = value;
			}
		}
		public virtual string Computer
		{
			get { return _computer; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("Computer", "Computer value, cannot contain more than 255 characters");
				this._bIsChanged |= this._computer != value; this._computer = value;
			}
		}
		/// <summary>
		/// User is capped at 100 characters while UserFullName allows 255.
		/// </summary>
		public virtual string User
		{
			get { return _user; }
			set
			{
				if(value != null && value.Length > 100)
					throw new ArgumentOutOfRangeException("User", "User value, cannot contain more than 100 characters");
				this._bIsChanged |= this._user != value; this._user = value;
			}
		}
		public virtual string GroupName
		{
			get { return _groupname; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("GroupName", "GroupName value, cannot contain more than 255 characters");
				this._bIsChanged |= this._groupname != value; this._groupname = value;
			}
		}
		/// <summary>
		/// Capped at 50 characters, unlike AuditIP further down, which allows only 15.
		/// </summary>
		public virtual string IP
		{
			get { return _ip; }
			set
			{
				if(value != null && value.Length > 50)
					throw new ArgumentOutOfRangeException("IP", "IP value, cannot contain more than 50 characters");
				this._bIsChanged |= this._ip != value; this._ip = value;
			}
		}
		public virtual string MAC
		{
			get { return _mac; }
			set
			{
				if(value != null && value.Length > 100)
					throw new ArgumentOutOfRangeException("MAC", "MAC value, cannot contain more than 100 characters");
				this._bIsChanged |= this._mac != value; this._mac = value;
			}
		}
		public virtual string Document
		{
			get { return _document; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("Document", "Document value, cannot contain more than 255 characters");
				this._bIsChanged |= this._document != value; this._document = value;
			}
		}
		/// <summary>
		/// Decimal comparison is by value, so replacing 10.0m with 10.00m does not raise the change
		/// flag even though the stored scale changes to two places.
		/// </summary>
		public virtual decimal TotalBytes
		{
			get { return _totalbytes; }
			set { this._bIsChanged |= (this._totalbytes != value); this._totalbytes = value; }
		}
		public virtual decimal TotalPages
		{
			get { return _totalpages; }
			set { this._bIsChanged |= (this._totalpages != value); this._totalpages = value; }
		}
		public virtual decimal BytesPrinted
		{
			get { return _bytesprinted; }
			set { this._bIsChanged |= (this._bytesprinted != value); this._bytesprinted = value; }
		}
		public virtual decimal PagesPrinted
		{
			get { return _pagesprinted; }
			set { this._bIsChanged |= (this._pagesprinted != value); this._pagesprinted = value; }
		}
		public virtual int MonoPages
		{
			get { return _monopages; }
			set { this._bIsChanged |= (this._monopages != value); this._monopages = value; }
		}
		public virtual int ColorPages
		{
			get { return _colorpages; }
			set { this._bIsChanged |= (this._colorpages != value); this._colorpages = value; }
		}
		public virtual int PapersPrinted
		{
			get { return _papersprinted; }
			set { this._bIsChanged |= (this._papersprinted != value); this._papersprinted = value; }
		}
		/// <summary>
		/// Decimal like the page totals, so fractional copy counts are accepted; nothing here
		/// rounds or rejects them.
		/// </summary>
		public virtual decimal Copies
		{
			get { return _copies; }
			set { this._bIsChanged |= (this._copies != value); this._copies = value; }
		}
		public virtual string NotifyName
		{
			get { return _notifyname; }
			set
			{
				if(value != null && value.Length > 100)
					throw new ArgumentOutOfRangeException("NotifyName", "NotifyName value, cannot contain more than 100 characters");
				this._bIsChanged |= this._notifyname != value; this._notifyname = value;
			}
		}
		public virtual string DataType
		{
			get { return _datatype; }
			set
			{
				if(value != null && value.Length > 100)
					throw new ArgumentOutOfRangeException("DataType", "DataType value, cannot contain more than 100 characters");
				this._bIsChanged |= this._datatype != value; this._datatype = value;
			}
		}
		public virtual string PrintProcessor
		{
			get { return _printprocessor; }
			set
			{
				if(value != null && value.Length > 100)
					throw new ArgumentOutOfRangeException("PrintProcessor", "PrintProcessor value, cannot contain more than 100 characters");
				this._bIsChanged |= this._printprocessor != value; this._printprocessor = value;
			}
		}
		public virtual string Parameters
		{
			get { return _parameters; }
			set
			{
				if(value != null && value.Length > 100)
					throw new ArgumentOutOfRangeException("Parameters", "Parameters value, cannot contain more than 100 characters");
				this._bIsChanged |= this._parameters != value; this._parameters = value;
			}
		}
		public virtual string DriverName
		{
			get { return _drivername; }
			set
			{
				if(value != null && value.Length > 100)
					throw new ArgumentOutOfRangeException("DriverName", "DriverName value, cannot contain more than 100 characters");
				this._bIsChanged |= this._drivername != value; this._drivername = value;
			}
		}
		public virtual int Priority
		{
			get { return _priority; }
			set { this._bIsChanged |= (this._priority != value); this._priority = value; }
		}
		public virtual int Position
		{
			get { return _position; }
			set { this._bIsChanged |= (this._position != value); this._position = value; }
		}
		public virtual int StartTime
		{
			get { return _starttime; }
			set { this._bIsChanged |= (this._starttime != value); this._starttime = value; }
		}
		public virtual int UntilTime
		{
			get { return _untiltime; }
			set { this._bIsChanged |= (this._untiltime != value); this._untiltime = value; }
		}
		/// <summary>
		/// DateTime != compares ticks only, so two values at the same instant but with different
		/// Kind count as equal and do not raise the flag.
		/// </summary>
		public virtual DateTime SubmitTime
		{
			get { return _submittime; }
			set { this._bIsChanged |= (this._submittime != value); this._submittime = value; }
		}
		/// <summary>
		/// Single-character code. "L" passes, "LS" throws before anything is stored; null and ""
		/// are accepted.
		/// </summary>
		public virtual string Orientation
		{
			get { return _orientation; }
			set
			{
				if(value != null && value.Length > 1)
					throw new ArgumentOutOfRangeException("Orientation", "Orientation value, cannot contain more than 1 characters");
				this._bIsChanged |= this._orientation != value; this._orientation = value;
			}
		}
		public virtual string PaperSize
		{
			get { return _papersize; }
			set
			{
				if(value != null && value.Length > 50)
					throw new ArgumentOutOfRangeException("PaperSize", "PaperSize value, cannot contain more than 50 characters");
				this._bIsChanged |= this._papersize != value; this._papersize = value;
			}
		}
		/// <summary>
		/// Color, Duplex and Status share the one-character limit and the same throw-before-store
		/// order.
		/// </summary>
		public virtual string Color
		{
			get { return _color; }
			set
			{
				if(value != null && value.Length > 1)
					throw new ArgumentOutOfRangeException("Color", "Color value, cannot contain more than 1 characters");
				this._bIsChanged |= this._color != value; this._color = value;
			}
		}
		public virtual string Duplex
		{
			get { return _duplex; }
			set
			{
				if(value != null && value.Length > 1)
					throw new ArgumentOutOfRangeException("Duplex", "Duplex value, cannot contain more than 1 characters");
				this._bIsChanged |= this._duplex != value; this._duplex = value;
			}
		}
		public virtual string Status
		{
			get { return _status; }
			set
			{
				if(value != null && value.Length > 1)
					throw new ArgumentOutOfRangeException("Status", "Status value, cannot contain more than 1 characters");
				this._bIsChanged |= this._status != value; this._status = value;
			}
		}
		/// <summary>
		/// The cost properties are stored independently; this class never computes TotalCost from
		/// the unit, mono, colour or paper cost, nor checks that they agree.
		/// </summary>
		public virtual decimal UnitCost
		{
			get { return _unitcost; }
			set { this._bIsChanged |= (this._unitcost != value); this._unitcost = value; }
		}
		public virtual decimal MonoCost
		{
			get { return _monocost; }
			set { this._bIsChanged |= (this._monocost != value); this._monocost = value; }
		}
		public virtual decimal ColorCost
		{
			get { return _colorcost; }
			set { this._bIsChanged |= (this._colorcost != value); this._colorcost = value; }
		}
		public virtual decimal PaperCost
		{
			get { return _papercost; }
			set { this._bIsChanged |= (this._papercost != value); this._papercost = value; }
		}
		public virtual decimal TotalCost
		{
			get { return _totalcost; }
			set { this._bIsChanged |= (this._totalcost != value); this._totalcost = value; }
		}
		/// <summary>
		/// ResultCode allows 100 characters and ResultDesc 250, both checked before the change
		/// comparison.
		/// </summary>
		public virtual string ResultCode
		{
			get { return _resultcode; }
			set
			{
				if(value != null && value.Length > 100)
					throw new ArgumentOutOfRangeException("ResultCode", "ResultCode value, cannot contain more than 100 characters");
				this._bIsChanged |= this._resultcode != value; this._resultcode = value;
			}
		}
		public virtual string ResultDesc
		{
			get { return _resultdesc; }
			set
			{
				if(value != null && value.Length > 250)
					throw new ArgumentOutOfRangeException("ResultDesc", "ResultDesc value, cannot contain more than 250 characters");
				this._bIsChanged |= this._resultdesc != value; this._resultdesc = value;
			}
		}
		public virtual string FileType
		{
			get { return _filetype; }
			set
			{
				if(value != null && value.Length > 50)
					throw new ArgumentOutOfRangeException("FileType", "FileType value, cannot contain more than 50 characters");
				this._bIsChanged |= this._filetype != value; this._filetype = value;
			}
		}
		public virtual string AppType
		{
			get { return _apptype; }
			set
			{
				if(value != null && value.Length > 250)
					throw new ArgumentOutOfRangeException("AppType", "AppType value, cannot contain more than 250 characters");
				this._bIsChanged |= this._apptype != value; this._apptype = value;
			}
		}
		/// <summary>
		/// Each date-part setter accepts any int; a month of 13 or a quarter of 0 is stored as
		/// given.
		/// </summary>
		public virtual int LogYear
		{
			get { return _logyear; }
			set { this._bIsChanged |= (this._logyear != value); this._logyear = value; }
		}
		public virtual int LogQuarter
		{
			get { return _logquarter; }
			set { this._bIsChanged |= (this._logquarter != value); this._logquarter = value; }
		}
		public virtual int LogMonth
		{
			get { return _logmonth; }
			set { this._bIsChanged |= (this._logmonth != value); this._logmonth = value; }
		}
		public virtual int LogDay
		{
			get { return _logday; }
			set { this._bIsChanged |= (this._logday != value); this._logday = value; }
		}
		public virtual int LogHour
		{
			get { return _loghour; }
			set { this._bIsChanged |= (this._loghour != value); this._loghour = value; }
		}
		public virtual int LogMinute
		{
			get { return _logminute; }
			set { this._bIsChanged |= (this._logminute != value); this._logminute = value; }
		}
		public virtual int LogSecond
		{
			get { return _logsecond; }
			set { this._bIsChanged |= (this._logsecond != value); this._logsecond = value; }
		}
		public virtual int WeekOfYear
		{
			get { return _weekofyear; }
			set { this._bIsChanged |= (this._weekofyear != value); this._weekofyear = value; }
		}
		public virtual int DayOfYear
		{
			get { return _dayofyear; }
			set { this._bIsChanged |= (this._dayofyear != value); this._dayofyear = value; }
		}
		public virtual int WeekDay
		{
			get { return _weekday; }
			set { this._bIsChanged |= (this._weekday != value); this._weekday = value; }
		}
		public virtual int ServerID
		{
			get { return _serverid; }
			set { this._bIsChanged |= (this._serverid != value); this._serverid = value; }
		}
		public virtual int PrinterID
		{
			get { return _printerid; }
			set { this._bIsChanged |= (this._printerid != value); this._printerid = value; }
		}
		public virtual int GroupID
		{
			get { return _groupid; }
			set { this._bIsChanged |= (this._groupid != value); this._groupid = value; }
		}
		public virtual int UserID
		{
			get { return _userid; }
			set { this._bIsChanged |= (this._userid != value); this._userid = value; }
		}
		/// <summary>
		/// Image and raw file names share the 255-character limit and are plain strings with no
		/// path checks.
		/// </summary>
		public virtual string ImgFileName
		{
			get { return _imgfilename; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("ImgFileName", "ImgFileName value, cannot contain more than 255 characters");
				this._bIsChanged |= this._imgfilename != value; this._imgfilename = value;
			}
		}
		public virtual string RawFileName
		{
			get { return _rawfilename; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("RawFileName", "RawFileName value, cannot contain more than 255 characters");
				this._bIsChanged |= this._rawfilename != value; this._rawfilename = value;
			}
		}
		public virtual string UserFullName
		{
			get { return _userfullname; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("UserFullName", "UserFullName value, cannot contain more than 255 characters");
				this._bIsChanged |= this._userfullname != value; this._userfullname = value;
			}
		}
		public virtual string SiteCode
		{
			get { return _sitecode; }
			set
			{
				if(value != null && value.Length > 50)
					throw new ArgumentOutOfRangeException("SiteCode", "SiteCode value, cannot contain more than 50 characters");
				this._bIsChanged |= this._sitecode != value; this._sitecode = value;
			}
		}
		/// <summary>
		/// Another one-character code, checked like Orientation.
		/// </summary>
		public virtual string TransFlag
		{
			get { return _transflag; }
			set
			{
				if(value != null && value.Length > 1)
					throw new ArgumentOutOfRangeException("TransFlag", "TransFlag value, cannot contain more than 1 characters");
				this._bIsChanged |= this._transflag != value; this._transflag = value;
			}
		}
		/// <summary>
		/// Compared by ticks like SubmitTime; defaults to DateTime.MinValue unless set here or by
		/// the full constructor.
		/// </summary>
		public virtual DateTime TransDttm
		{
			get { return _transdttm; }
			set { this._bIsChanged |= (this._transdttm != value); this._transdttm = value; }
		}
		public virtual string AuditBy
		{
			get { return _auditby; }
			set
			{
				if(value != null && value.Length > 50)
					throw new ArgumentOutOfRangeException("AuditBy", "AuditBy value, cannot contain more than 50 characters");
				this._bIsChanged |= this._auditby != value; this._auditby = value;
			}
		}
		public virtual string AuditIP
		{
			get { return _auditip; }
			set
			{
				if(value != null && value.Length > 15)
					throw new ArgumentOutOfRangeException("AuditIP", "AuditIP value, cannot contain more than 15 characters");
				this._bIsChanged |= this._auditip != value; this._auditip = value;
			}
		}
		public virtual DateTime AuditTime
		{
			get { return _audittime; }
			set { this._bIsChanged |= (this._audittime != value); this._audittime = value; }
		}
		/// <summary>
		/// Project and virtual group ids are limited to 32 characters, their names to 255.
		/// </summary>
		public virtual string ProjectID
		{
			get { return _projectid; }
			set
			{
				if(value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("ProjectID", "ProjectID value, cannot contain more than 32 characters");
				this._bIsChanged |= this._projectid != value; this._projectid = value;
			}
		}
		public virtual string ProjectName
		{
			get { return _projectname; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("ProjectName", "ProjectName value, cannot contain more than 255 characters");
				this._bIsChanged |= this._projectname != value; this._projectname = value;
			}
		}
		public virtual string VirtualGroupID
		{
			get { return _virtualgroupid; }
			set
			{
				if(value != null && value.Length > 32)
					throw new ArgumentOutOfRangeException("VirtualGroupID", "VirtualGroupID value, cannot contain more than 32 characters");
				this._bIsChanged |= this._virtualgroupid != value; this._virtualgroupid = value;
			}
		}
		public virtual string VirtualGroupName
		{
			get { return _virtualgroupname; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("VirtualGroupName", "VirtualGroupName value, cannot contain more than 255 characters");
				this._bIsChanged |= this._virtualgroupname != value; this._virtualgroupname = value;
			}
		}
		/// <summary>
		/// One-character code; the short constructor sets it directly and skips this check.
		/// </summary>
		public virtual string LogType
		{
			get { return _logtype; }
			set
			{
				if(value != null && value.Length > 1)
					throw new ArgumentOutOfRangeException("LogType", "LogType value, cannot contain more than 1 characters");
				this._bIsChanged |= this._logtype != value; this._logtype = value;
			}
		}
		/// <summary>
		/// Function job id and guid are free strings up to 255 characters; no format check is made.
		/// </summary>
		public virtual string FunctionJobId
		{
			get { return _functionjobid; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("FunctionJobId", "FunctionJobId value, cannot contain more than 255 characters");
				this._bIsChanged |= this._functionjobid != value; this._functionjobid = value;
			}
		}
		public virtual string FunctionGuid
		{
			get { return _functionguid; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("FunctionGuid", "FunctionGuid value, cannot contain more than 255 characters");
				this._bIsChanged |= this._functionguid != value; this._functionguid = value;
			}
		}
		/// <summary>
		/// Uda01, Uda03 and the later slots each reject values longer than 255 characters before
		/// touching the field or the flag.
		/// </summary>
		public virtual string Uda01
		{
			get { return _uda01; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("Uda01", "Uda01 value, cannot contain more than 255 characters");
				this._bIsChanged |= this._uda01 != value; this._uda01 = value;
			}
		}
		public virtual string Uda02
		{
			get { return _uda02; }
			set
			{
				this._bIsChanged |= this._uda02 != value; this._uda02 = value;
			}
		}
		public virtual string Uda03
		{
			get { return _uda03; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("Uda03", "Uda03 value, cannot contain more than 255 characters");
				this._bIsChanged |= this._uda03 != value; this._uda03 = value;
			}
		}
		public virtual string Uda04
		{
			get { return _uda04; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("Uda04", "Uda04 value, cannot contain more than 255 characters");
				this._bIsChanged |= this._uda04 != value; this._uda04 = value;
			}
		}
		public virtual string Uda05
		{
			get { return _uda05; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("Uda05", "Uda05 value, cannot contain more than 255 characters");
				this._bIsChanged |= this._uda05 != value; this._uda05 = value;
			}
		}
		public virtual string Uda06
		{
			get { return _uda06; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("Uda06", "Uda06 value, cannot contain more than 255 characters");
				this._bIsChanged |= this._uda06 != value; this._uda06 = value;
			}
		}
		public virtual string Uda07
		{
			get { return _uda07; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("Uda07", "Uda07 value, cannot contain more than 255 characters");
				this._bIsChanged |= this._uda07 != value; this._uda07 = value;
			}
		}
		public virtual string Uda08
		{
			get { return _uda08; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("Uda08", "Uda08 value, cannot contain more than 255 characters");
				this._bIsChanged |= this._uda08 != value; this._uda08 = value;
			}
		}
		public virtual string Uda09
		{
			get { return _uda09; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("Uda09", "Uda09 value, cannot contain more than 255 characters");
				this._bIsChanged |= this._uda09 != value; this._uda09 = value;
			}
		}
		public virtual string Uda10
		{
			get { return _uda10; }
			set
			{
				if(value != null && value.Length > 255)
					throw new ArgumentOutOfRangeException("Uda10", "Uda10 value, cannot contain more than 255 characters");
				this._bIsChanged |= this._uda10 != value; this._uda10 = value;
			}
		}
        /// <summary>
        /// The only int property after UserID; it joins the same sticky change flag as the rest.
        /// </summary>
        public virtual int XpsBannerConfPrinterID
        {
            get { return _xpsBannerConfPrinterID; }
            set { this._bIsChanged |= (this._xpsBannerConfPrinterID != value); this._xpsBannerConfPrinterID = value; }
        }

		#endregion
	}

	/// <summary>
	/// List wrapper for entities. Everything goes through _arrayInternal, so the behaviour on bad
	/// indexes, nulls or fixed-size lists is that of the list it wraps.
	/// </summary>
	[System.Serializable]
	public class PrintLogsEntityCollection : IPrintLogsEntityCollection, ICollection, IEnumerable
	{
		#region Private Member Variables
		/// <summary>
		/// Never null after either constructor runs; both replace a missing list with an empty
		/// List.
		/// </summary>
		private IList<PrintLogsEntity> _arrayInternal;
		#endregion

		#region ICollection Members
		/// <summary>
		/// Count, SyncRoot and enumeration all reflect the wrapped list at the moment of the call,
		/// including changes made through GetList or by the owner of a list passed to the
		/// constructor.
		/// </summary>
		public int Count { get { return _arrayInternal.Count; } }
		/// <summary>
		/// Reports false; reads and writes are not locked, and SyncRoot hands out the wrapped list
		/// itself as the object callers may lock on.
		/// </summary>
		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return _arrayInternal; } }
		/// <summary>
		/// The target must actually be a PrintLogsEntity[]; any other array type fails the cast
		/// with InvalidCastException before anything is copied.
		/// </summary>
		public void CopyTo(Array array, int index) { _arrayInternal.CopyTo((PrintLogsEntity[])array, index); }
		/// <summary>
		/// Non-generic enumerator over the wrapped list; changing a List while enumerating it makes
		/// the enumerator throw on its next move.
		/// </summary>
		public IEnumerator GetEnumerator() { return _arrayInternal.GetEnumerator(); }
		#endregion

		#region Default ( Empty ) Class Constructor
		/// <summary>
		/// Starts with a new empty List, so Add and Clear are always supported on this path.
		/// </summary>
		public PrintLogsEntityCollection()
		{
			_arrayInternal = new List<PrintLogsEntity>();
		}
		#endregion

		#region Class Constructor

		/// <summary>
		/// Create a PrintLogsEntityCollection with the specified list of PrintLogsEntity objects.
		/// </summary>
		public PrintLogsEntityCollection(IList<PrintLogsEntity> pSource)
		{
			// Stores the caller's list itself, not a copy, so Add, Clear and the indexer setter
			// change that same list. If it is an array or another fixed-size IList, Add and Clear
			// throw NotSupportedException.
			_arrayInternal = pSource;

			// A null source yields an empty collection instead of a null list that would fail on
			// the first Count.
			if (_arrayInternal == null)
			{
				_arrayInternal = new List<PrintLogsEntity>();
			}
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Index range is checked by the wrapped list; for a List, -1 or Count throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public PrintLogsEntity this[int index]
		{
			get { return _arrayInternal[index]; }
			// Replaces the slot in place with no null check, so a null entry can be stored and
			// later returned by the getter and the enumerator.
			set { _arrayInternal[index] = value; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Appends without checking for null or for an entity already present, so the same object
		/// can appear twice and be counted twice.
		/// </summary>
		public void Add(PrintLogsEntity pPrintLogsEntity) { _arrayInternal.Add(pPrintLogsEntity); }
		public void Clear() { _arrayInternal.Clear(); }
		/// <summary>
		/// Returns the internal list itself; changes made through the returned reference show up in
		/// this collection at once.
		/// </summary>
		public IList<PrintLogsEntity> GetList() { return _arrayInternal; }

		#endregion
	}
}
