/*
 * Holds one print-queue record as a serializable object: job and printer ids, user and machine
 * details, job settings, audit data, ten free-text Uda slots, project data and page-layout
 * numbers. Values get in through the three constructors, which write the protected fields
 * directly, or through the virtual properties. The string setters throw
 * ArgumentOutOfRangeException when a non-null value is longer than a fixed limit. Every setter
 * compares the new value with the stored one and ORs the result into the shared _bIsChanged field,
 * so after construction the flag can only rise, and no code here lowers it. Both flags are
 * protected, so only derived classes can read them.
 */
using System;

namespace PrintControl.Entity
{
    /// <summary>
    /// A strongly-typed entity corresponding to the underlying database table.
    /// </summary>
    [Serializable()]
    public class PrintQueueEntity : IPrintQueueEntity
    {
        #region Protected Variables

        /// <summary>The QUEUE_ID object's protected data</summary>
        protected string _queue_id;

        /// <summary>The PRINT_SERVER object's protected data</summary>
        protected string _print_server;

        /// <summary>The JOB_ID object's protected data</summary>
        protected int _job_id;

        /// <summary>The PRINTER_INDEX object's protected data</summary>
        protected int _printer_index;

        /// <summary>The PRINTERID object's protected data</summary>
        protected int _printerid;

        /// <summary>The PRINTER_NAME object's protected data</summary>
        protected string _printer_name;

        /// <summary>The COMPUTER object's protected data</summary>
        protected string _computer;

        /// <summary>The USERID object's protected data</summary>
        protected int _userid;

        /// <summary>The USER_NAME object's protected data</summary>
        protected string _user_name;

        /// <summary>The IP object's protected data</summary>
        protected string _ip;

        /// <summary>The MAC object's protected data</summary>
        protected string _mac;

        /// <summary>The DOCUMENT_TITLE object's protected data</summary>
        protected string _document_title;

        /// <summary>The TOTAL_PAGES object's protected data</summary>
        protected int _total_pages;

        /// <summary>The COPIES object's protected data</summary>
        protected int _copies;

        /// <summary>The NOTIFY_NAME object's protected data</summary>
        protected string _notify_name;

        /// <summary>The PRINT_PROCESSOR object's protected data</summary>
        protected string _print_processor;

        /// <summary>The DATA_TYPE object's protected data</summary>
        protected string _data_type;

        /// <summary>The DRIVER_NAME object's protected data</summary>
        protected string _driver_name;

        /// <summary>The SUBMIT_TIME object's protected data</summary>
        protected DateTime _submit_time;

        /// <summary>The ORIENTATION object's protected data</summary>
        protected string _orientation;

        /// <summary>The PAPER_SIZE object's protected data</summary>
        protected string _paper_size;

        /// <summary>The COLOR object's protected data</summary>
        protected string _color;

        /// <summary>The DUPLEX object's protected data</summary>
        protected string _duplex;

        /// <summary>The QUEUE_STATUS object's protected data</summary>
        protected string _queue_status;

        /// <summary>The IMGFILENAME object's protected data</summary>
        protected string _imgfilename;

        /// <summary>The RAWFILENAME object's protected data</summary>
        protected string _rawfilename;

        /// <summary>The AUDIT_BY object's protected data</summary>
        protected string _audit_by;

        /// <summary>The AUDIT_IP object's protected data</summary>
        protected string _audit_ip;

        /// <summary>The AUDIT_NOTES object's protected data</summary>
        protected string _audit_notes;

        /// <summary>The AUDIT_DTTM object's protected data</summary>
        protected DateTime _audit_dttm;

        /// <summary>The UDA01 object's protected data</summary>
        protected string _uda01;

        /// <summary>The UDA02 object's protected data</summary>
        protected string _uda02;

        /// <summary>The UDA03 object's protected data</summary>
        protected string _uda03;

        /// <summary>The UDA04 object's protected data</summary>
        protected string _uda04;

        /// <summary>The UDA05 object's protected data</summary>
        protected string _uda05;

        /// <summary>The UDA06 object's protected data</summary>
        protected string _uda06;

        /// <summary>The UDA07 object's protected data</summary>
        protected string _uda07;

        /// <summary>The UDA08 object's protected data</summary>
        protected string _uda08;

        /// <summary>The UDA09 object's protected data</summary>
        protected string _uda09;

        /// <summary>The UDA10 object's protected data</summary>
        protected string _uda10;

        /// <summary>The PROJECT_ID object's protected data</summary>
        protected string _project_id;

        /// <summary>The CLIENT_IP object's protected data</summary>
        protected string _client_ip;

        /// <summary>The PROJECT_NAME object's protected data</summary>
        protected string _project_name;

        /// <summary>The Deleted object's protected data</summary>
        protected bool _bIsDeleted;

        /// <summary>The Changed object's protected data</summary>
        protected bool _bIsChanged;

        // <summary>The AUDIT_LEVEL object's protected data</summary>
        protected int _AuditLevel;

        // <summary>The Current AUDIT_LEVEL object's protected data</summary>
        protected int _CurrentAuditLevel;

        /// <summary>
        /// The HasNInOne object's protected data
        /// </summary>
        protected int _hasNInOne;

        /// <summary>
        /// The PaperSource object's protected data
        /// </summary>
        protected int _paperSource;

        /// <summary>
        /// The NInOne object's protected data
        /// </summary>
        protected int _NInOne;

        /// <summary>
        /// The PageHeight object's protected data
        /// </summary>
        protected int _pageHeight;

        /// <summary>
        /// The PageWidth object's protected data
        /// </summary>
        protected int _pageWidth;

        /// <summary>
        /// The ActualCopies object's protected data
        /// </summary>
        protected int _actualCopies;

        /// <summary>
        /// The ActualDuplex object's protected data
        /// </summary>
        protected int _actualDuplex;

        /// <summary>
        /// The XpsBannerConfPrinterID object's protected data
        /// </summary>
        protected int _xpsBannerConfPrinterID;
        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every field at its type default: strings null, numbers zero, both DateTime fields
        /// DateTime.MinValue and both flags false. A fresh entity therefore reports no change until
        /// a setter sees a different value.
        /// </summary>
        public PrintQueueEntity()
        {
        }

        /// <summary>
        /// Fills every field in one pass by writing the backing fields directly, so no property
        /// length limit is checked and the changed flag stays false whatever values are given. A
        /// 40-character queue id, for example, is stored here although the QUEUE_ID setter would
        /// throw for it. The last two parameters are optional, so callers may omit the client
        /// address and the banner printer id.
        /// </summary>
        public PrintQueueEntity(string pQUEUEID, 
			string pPRINTSERVER,
			int pJOBID,
			int pPRINTERINDEX,
			int pPRINTERID,
			string pPRINTERNAME,
			string pCOMPUTER,
			int pUSERID,
			string pUSERNAME,
			string pIP,
			string pMAC,
			string pDOCUMENTTITLE,
			int pTOTALPAGES,
			int pCOPIES,
			string pNOTIFYNAME,
			string pPRINTPROCESSOR,
			string pDATATYPE,
			string pDRIVERNAME,
			DateTime pSUBMITTIME,
			string pORIENTATION,
			string pPAPERSIZE,
			string pCOLOR,
			string pDUPLEX,
			string pQUEUESTATUS,
			string pImgFileName,
			string pRawFileName,
			string pAUDITBY,
			string pAUDITIP,
			string pAUDITNOTES,
			DateTime pAUDITDTTM,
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
			string pPROJECTID,
			string pPROJECTNAME,
			int pAUDITlEVEL,
			int pCURRENTAUDITLEVEL,
            int hasNInOne, 
            int PaperSource,
            string nInOne,
            int pageHeight, 
            int pageWidth, 
            int actualCopies, 
            int actualDuplex, 
            string pClientIp = null, 
            int xpsBannerConfPrinterID = 0
            )

        {
            this._queue_id	= pQUEUEID;
			this._print_server	= pPRINTSERVER;
			this._job_id	= pJOBID;
			this._printer_index	= pPRINTERINDEX;
			this._printerid	= pPRINTERID;
			this._printer_name	= pPRINTERNAME;
			this._computer	= pCOMPUTER;
			this._userid	= pUSERID;
			this._user_name	= pUSERNAME;
			this._ip	= pIP;
			this._mac	= pMAC;
			this._document_title	= pDOCUMENTTITLE;
			this._total_pages	= pTOTALPAGES;
			this._copies	= pCOPIES;
			this._notify_name	= pNOTIFYNAME;
			this._print_processor	= pPRINTPROCESSOR;
			this._data_type	= pDATATYPE;
			this._driver_name	= pDRIVERNAME;
			this._submit_time	= pSUBMITTIME;
			this._orientation	= pORIENTATION;
			this._paper_size	= pPAPERSIZE;
			this._color	= pCOLOR;
			this._duplex	= pDUPLEX;
			this._queue_status	= pQUEUESTATUS;
			this._imgfilename	= pImgFileName;
			this._rawfilename	= pRawFileName;
			this._audit_by	= pAUDITBY;
			this._audit_ip	= pAUDITIP;
			this._audit_notes	= pAUDITNOTES;
			this._audit_dttm	= pAUDITDTTM;
			this._AuditLevel	= pAUDITlEVEL;
			this._CurrentAuditLevel	= pCURRENTAUDITLEVEL;
			this._uda01	= pUda01;
			this._uda02	= pUda02;
			this._uda03	= pUda03;
			this._uda04	= pUda04;
			this._uda05	= pUda05;
			this._uda06	= pUda06;
			this._uda07	= pUda07;
			this._uda08	= pUda08;
			this._uda09	= pUda09;
			this._uda10	= pUda10;
			this._project_id	= pPROJECTID;
			this._project_name	= pPROJECTNAME;
            // Stays null when the caller omits pClientIp, because that parameter defaults to null.
            this._client_ip = pClientIp;
            this._hasNInOne = hasNInOne;
            this._paperSource = PaperSource;
            // The n-in-one count arrives as text and is parsed here. TryParse writes 0 when the
            // text is null, empty, not an integer or outside the int range, so "4" stores 4 while
            // "4x" stores 0, and no exception is raised either way. The success result is not
            // kept, so a stored 0 looks the same whether the text was "0" or unparsable.
            int.TryParse(nInOne, out this._NInOne);
            this._pageHeight = pageHeight;
            this._pageWidth = pageWidth;
            this._actualCopies = actualCopies;
            this._actualDuplex = actualDuplex;
            // Defaults to 0 when omitted, the same value the other two constructors leave in this
            // field.
            this._xpsBannerConfPrinterID = xpsBannerConfPrinterID;
        }

        /// <summary>
        /// Builds a minimal entity holding only the queue id and status, both written without the
        /// setters' checks. Every other field keeps its type default, including NInOne and
        /// XpsBannerConfPrinterID at 0.
        /// </summary>
        public PrintQueueEntity(
            string pQUEUEID,
            string pQUEUESTATUS)
        {
            this._queue_id = pQUEUEID;
            this._queue_status = pQUEUESTATUS;
        }
        #endregion

        // implementation of IPrintQueueEntity
        #region public override properties
        public virtual string	QUEUE_ID
		{
			get { return _queue_id; }			
			// Null passes the check and is stored. A string longer than 32 characters throws
			// before the assignment, so the field and the changed flag keep their old values.
			// Every length-checked string setter below follows this pattern with its own limit.
			set
			{ 
				if (value != null && value.Length > 32)
				{
					throw new ArgumentOutOfRangeException("QUEUE_ID", "QUEUE_ID value, cannot contain more than 32 characters");
				}
				// The |= keeps the changed flag sticky: a differing value sets it to true, and a
				// later equal value cannot reset it. String != compares contents, so assigning an
				// equal string held in another instance is not counted as a change, while
				// switching between null and an empty string is.
				_bIsChanged |= this._queue_id != value; this._queue_id = value; 
			}
		}
	

        public virtual string	PRINT_SERVER
		{
			get { return _print_server; }			
			set
			{ 
				// With a 100-character limit, a 100-character server name is stored and a
				// 101-character one throws an exception naming PRINT_SERVER.
				if (value != null && value.Length > 100)
				{
					throw new ArgumentOutOfRangeException("PRINT_SERVER", "PRINT_SERVER value, cannot contain more than 100 characters");
				}
				_bIsChanged |= this._print_server != value; this._print_server = value; 
			}
		}
	

        public virtual int	JOB_ID
		{
			get { return _job_id; }			
			set
			{ 
				// Int Equals compares values, so writing the same job id again leaves the flag
				// untouched. No range check applies, and negative numbers are stored as given.
				_bIsChanged |= !this._job_id.Equals(value); this._job_id = value; 
			}
		}
	

        public virtual int	PRINTER_INDEX
		{
			get { return _printer_index; }			
			set
			{ 
				_bIsChanged |= !this._printer_index.Equals(value); this._printer_index = value; 
			}
		}
	

        public virtual int	PRINTERID
		{
			get { return _printerid; }			
			set
			{ 
				_bIsChanged |= !this._printerid.Equals(value); this._printerid = value; 
			}
		}
	

        public virtual string	PRINTER_NAME
		{
			get { return _printer_name; }			
			set
			{ 
				if (value != null && value.Length > 100)
				{
					throw new ArgumentOutOfRangeException("PRINTER_NAME", "PRINTER_NAME value, cannot contain more than 100 characters");
				}
				_bIsChanged |= this._printer_name != value; this._printer_name = value; 
			}
		}
	

        public virtual string	COMPUTER
		{
			get { return _computer; }			
			set
			{ 
				if (value != null && value.Length > 50)
				{
					throw new ArgumentOutOfRangeException("COMPUTER", "COMPUTER value, cannot contain more than 50 characters");
				}
				_bIsChanged |= this._computer != value; this._computer = value; 
			}
		}
	

        public virtual int	USERID
		{
			get { return _userid; }			
			set
			{ 
				// The user id and USER_NAME are set independently; nothing here checks that they
				// describe the same user.
				_bIsChanged |= !this._userid.Equals(value); this._userid = value; 
			}
		}
	

        public virtual string	USER_NAME
		{
			get { return _user_name; }			
			set
			{ 
				if (value != null && value.Length > 100)
				{
					throw new ArgumentOutOfRangeException("USER_NAME", "USER_NAME value, cannot contain more than 100 characters");
				}
				_bIsChanged |= this._user_name != value; this._user_name = value; 
			}
		}
	

        public virtual string	IP
		{
			get { return _ip; }			
			set
			{ 
				if (value != null && value.Length > 50)
				{
					throw new ArgumentOutOfRangeException("IP", "IP value, cannot contain more than 50 characters");
				}
				_bIsChanged |= this._ip != value; this._ip = value; 
			}
		}
	

        public virtual string	MAC
		{
			get { return _mac; }			
			set
			{ 
				// MAC text is capped at 100 characters, double the 50 allowed for IP.
				if (value != null && value.Length > 100)
				{
					throw new ArgumentOutOfRangeException("MAC", "MAC value, cannot contain more than 100 characters");
				}
				_bIsChanged |= this._mac != value; this._mac = value; 
			}
		}
	

        public virtual string	DOCUMENT_TITLE
		{
			get { return _document_title; }			
			set
			{ 
				if (value != null && value.Length > 255)
				{
					throw new ArgumentOutOfRangeException("DOCUMENT_TITLE", "DOCUMENT_TITLE value, cannot contain more than 255 characters");
				}
				_bIsChanged |= this._document_title != value; this._document_title = value; 
			}
		}
	

        public virtual int	TOTAL_PAGES
		{
			get { return _total_pages; }			
			set
			{ 
				// Accepts any int, including zero and negatives; nothing ties this value to COPIES
				// or ActualCopies.
				_bIsChanged |= !this._total_pages.Equals(value); this._total_pages = value; 
			}
		}
	

        public virtual int	COPIES
		{
			get { return _copies; }			
			set
			{ 
				_bIsChanged |= !this._copies.Equals(value); this._copies = value; 
			}
		}
	

        public virtual string	NOTIFY_NAME
		{
			get { return _notify_name; }			
			set
			{ 
				if (value != null && value.Length > 100)
				{
					throw new ArgumentOutOfRangeException("NOTIFY_NAME", "NOTIFY_NAME value, cannot contain more than 100 characters");
				}
				_bIsChanged |= this._notify_name != value; this._notify_name = value; 
			}
		}
	

        public virtual string	PRINT_PROCESSOR
		{
			get { return _print_processor; }			
			set
			{ 
				if (value != null && value.Length > 50)
				{
					throw new ArgumentOutOfRangeException("PRINT_PROCESSOR", "PRINT_PROCESSOR value, cannot contain more than 50 characters");
				}
				_bIsChanged |= this._print_processor != value; this._print_processor = value; 
			}
		}
	

        public virtual string	DATA_TYPE
		{
			get { return _data_type; }			
			set
			{ 
				// The 30-character limit here is narrower than the 50 or 100 used by most
				// neighbouring text fields, so a value accepted elsewhere may throw here.
				if (value != null && value.Length > 30)
				{
					throw new ArgumentOutOfRangeException("DATA_TYPE", "DATA_TYPE value, cannot contain more than 30 characters");
				}
				_bIsChanged |= this._data_type != value; this._data_type = value; 
			}
		}
	

        public virtual string	DRIVER_NAME
		{
			get { return _driver_name; }			
			set
			{ 
				if (value != null && value.Length > 100)
				{
					throw new ArgumentOutOfRangeException("DRIVER_NAME", "DRIVER_NAME value, cannot contain more than 100 characters");
				}
				_bIsChanged |= this._driver_name != value; this._driver_name = value; 
			}
		}
	

        public virtual DateTime	SUBMIT_TIME
		{
			get { return _submit_time; }			
			set
			{ 
				// DateTime.Equals compares ticks only, so a value with the same ticks but a
				// different Kind (local versus UTC) counts as unchanged. It is still stored,
				// carrying its new Kind, without raising the flag.
				_bIsChanged |= !this._submit_time.Equals(value); this._submit_time = value; 
			}
		}
	

        public virtual string	ORIENTATION
		{
			get { return _orientation; }			
			set
			{ 
				// Only null, an empty string or a single character pass: "L" is stored while "LP"
				// throws. This property and Orientation below read and write the same field.
				if (value != null && value.Length > 1)
				{
					throw new ArgumentOutOfRangeException("ORIENTATION", "ORIENTATION value, cannot contain more than 1 characters");
				}
				_bIsChanged |= this._orientation != value; this._orientation = value; 
			}
		}
	

        public virtual string	PAPER_SIZE
		{
			get { return _paper_size; }			
			set
			{ 
				if (value != null && value.Length > 50)
				{
					throw new ArgumentOutOfRangeException("PAPER_SIZE", "PAPER_SIZE value, cannot contain more than 50 characters");
				}
				_bIsChanged |= this._paper_size != value; this._paper_size = value; 
			}
		}
	

        public virtual string	COLOR
		{
			get { return _color; }			
			set
			{ 
				// Same one-character limit as ORIENTATION: only null, an empty string or one
				// character.
				if (value != null && value.Length > 1)
				{
					throw new ArgumentOutOfRangeException("COLOR", "COLOR value, cannot contain more than 1 characters");
				}
				_bIsChanged |= this._color != value; this._color = value; 
			}
		}
	

        public virtual string	DUPLEX
		{
			get { return _duplex; }			
			set
			{ 
				// Also limited to one character. This text value is stored apart from the integer
				// ActualDuplex, and neither setter updates the other.
				if (value != null && value.Length > 1)
				{
					throw new ArgumentOutOfRangeException("DUPLEX", "DUPLEX value, cannot contain more than 1 characters");
				}
				_bIsChanged |= this._duplex != value; this._duplex = value; 
			}
		}
	

        public virtual string	QUEUE_STATUS
		{
			get { return _queue_status; }			
			set
			{ 
				// Status text is capped at 50 characters; the two-argument constructor also sets
				// this field, but without this check.
				if (value != null && value.Length > 50)
				{
					throw new ArgumentOutOfRangeException("QUEUE_STATUS", "QUEUE_STATUS value, cannot contain more than 50 characters");
				}
				_bIsChanged |= this._queue_status != value; this._queue_status = value; 
			}
		}
	

        public virtual string	ImgFileName
		{
			get { return _imgfilename; }			
			set
			{ 
				// Both file name properties cap at 255 characters counted over the whole string
				// passed in, and each tracks changes on its own field.
				if (value != null && value.Length > 255)
				{
					throw new ArgumentOutOfRangeException("ImgFileName", "ImgFileName value, cannot contain more than 255 characters");
				}
				_bIsChanged |= this._imgfilename != value; this._imgfilename = value; 
			}
		}
	

        public virtual string	RawFileName
		{
			get { return _rawfilename; }			
			set
			{ 
				if (value != null && value.Length > 255)
				{
					throw new ArgumentOutOfRangeException("RawFileName", "RawFileName value, cannot contain more than 255 characters");
				}
				_bIsChanged |= this._rawfilename != value; this._rawfilename = value; 
			}
		}
	

        public virtual string	AUDIT_BY
		{
			get { return _audit_by; }			
			set
			{ 
				if (value != null && value.Length > 50)
				{
					throw new ArgumentOutOfRangeException("AUDIT_BY", "AUDIT_BY value, cannot contain more than 50 characters");
				}
				_bIsChanged |= this._audit_by != value; this._audit_by = value; 
			}
		}
	

        public virtual string	AUDIT_IP
		{
			get { return _audit_ip; }			
			set
			{ 
				if (value != null && value.Length > 15)
				{
					throw new ArgumentOutOfRangeException("AUDIT_IP", "AUDIT_IP value, cannot contain more than 15 characters");
				}
				_bIsChanged |= this._audit_ip != value; this._audit_ip = value; 
			}
		}
	

        public virtual string	AUDIT_NOTES
		{
			get { return _audit_notes; }			
			set
			{ 
				if (value != null && value.Length > 255)
				{
					throw new ArgumentOutOfRangeException("AUDIT_NOTES", "AUDIT_NOTES value, cannot contain more than 255 characters");
				}
				_bIsChanged |= this._audit_notes != value; this._audit_notes = value; 
			}
		}
	

        public virtual DateTime	AUDIT_DTTM
		{
			get { return _audit_dttm; }			
			set
			{ 
				// Uses the same tick-only comparison as SUBMIT_TIME. The full constructor may set
				// this value, and the default constructor leaves it at DateTime.MinValue.
				_bIsChanged |= !this._audit_dttm.Equals(value); this._audit_dttm = value; 
			}
		}

		public virtual int AUDIT_LEVEL
		{
			get { return _AuditLevel; }
			set
			{
				// No bounds are applied to either audit level, and nothing here keeps
				// CURRENT_AUDIT_LEVEL at or below AUDIT_LEVEL. Both are compared by value for the
				// changed flag.
				_bIsChanged |= !this._AuditLevel.Equals(value); this._AuditLevel = value;
			}
		}

		public virtual int CURRENT_AUDIT_LEVEL
		{
			get { return _CurrentAuditLevel; }
			set
			{
				_bIsChanged |= !this._CurrentAuditLevel.Equals(value); this._CurrentAuditLevel = value;
			}
		}

        public virtual string	Uda01
		{
			get { return _uda01; }			
			set
			{ 
				// Each of the ten Uda properties has the same 255-character limit and the same
				// sticky change tracking; they differ only in their backing field.
				if (value != null && value.Length > 255)
				{
					throw new ArgumentOutOfRangeException("Uda01", "Uda01 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= this._uda01 != value; this._uda01 = value; 
			}
		}
	

        public virtual string	Uda02
		{
			get { return _uda02; }			
			set
			{ 
				if (value != null && value.Length > 255)
				{
					throw new ArgumentOutOfRangeException("Uda02", "Uda02 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= this._uda02 != value; this._uda02 = value; 
			}
		}


        public virtual string Uda03
		{
			get { return _uda03; }			
			set
			{ 
				if (value != null && value.Length > 255)
				{
					throw new ArgumentOutOfRangeException("Uda03", "Uda03 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= this._uda03 != value; this._uda03 = value; 
			}
		}
	

        public virtual string	Uda04
		{
			get { return _uda04; }			
			set
			{ 
				if (value != null && value.Length > 255)
				{
					throw new ArgumentOutOfRangeException("Uda04", "Uda04 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= this._uda04 != value; this._uda04 = value; 
			}
		}
	

        public virtual string	Uda05
		{
			get { return _uda05; }			
			set
			{ 
				if (value != null && value.Length > 255)
				{
					throw new ArgumentOutOfRangeException("Uda05", "Uda05 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= this._uda05 != value; this._uda05 = value; 
			}
		}
	

        public virtual string	Uda06
		{
			get { return _uda06; }			
			set
			{ 
				if (value != null && value.Length > 255)
				{
					throw new ArgumentOutOfRangeException("Uda06", "Uda06 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= this._uda06 != value; this._uda06 = value; 
			}
		}
	

        public virtual string	Uda07
		{
			get { return _uda07; }			
			set
			{ 
				if (value != null && value.Length > 255)
				{
					throw new ArgumentOutOfRangeException("Uda07", "Uda07 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= this._uda07 != value; this._uda07 = value; 
			}
		}
	

        public virtual string	Uda08
		{
			get { return _uda08; }			
			set
			{ 
				if (value != null && value.Length > 255)
				{
					throw new ArgumentOutOfRangeException("Uda08", "Uda08 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= this._uda08 != value; this._uda08 = value; 
			}
		}
	

        public virtual string	Uda09
		{
			get { return _uda09; }			
			set
			{ 
				if (value != null && value.Length > 255)
				{
					throw new ArgumentOutOfRangeException("Uda09", "Uda09 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= this._uda09 != value; this._uda09 = value; 
			}
		}
	

        public virtual string	Uda10
		{
			get { return _uda10; }			
			set
			{ 
				if (value != null && value.Length > 255)
				{
					throw new ArgumentOutOfRangeException("Uda10", "Uda10 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= this._uda10 != value; this._uda10 = value; 
			}
		}
	

        public virtual string	PROJECT_ID
		{
			get { return _project_id; }			
			set
			{ 
				// The project id is a string capped at 255 characters, unlike the integer ids
				// JOB_ID, PRINTERID and USERID, which take any int.
				if (value != null && value.Length > 255)
				{
					throw new ArgumentOutOfRangeException("PROJECT_ID", "PROJECT_ID value, cannot contain more than 255 characters");
				}
				_bIsChanged |= this._project_id != value; this._project_id = value; 
			}
		}
	

        public virtual string	PROJECT_NAME
		{
			get { return _project_name; }			
			set
			{ 
				if (value != null && value.Length > 255)
				{
					throw new ArgumentOutOfRangeException("PROJECT_NAME", "PROJECT_NAME value, cannot contain more than 255 characters");
				}
				_bIsChanged |= this._project_name != value; this._project_name = value; 
			}
		}

        public virtual string CLIENT_IP
        {
            get { return _client_ip; }
            set
            {
                // Checked against 50 characters, like IP. The full constructor fills this field
                // from its optional parameter, or leaves it null when that parameter is omitted.
                if (value != null && value.Length > 50)
                {
                    throw new ArgumentOutOfRangeException("CLIENT_IP",
                        "CLIENT_IP value, cannot contain more than 50 characters");
                }
                _bIsChanged |= this._client_ip != value;
                this._client_ip = value;
            }
        }

        public virtual string Orientation
        {
            get { return _orientation; }			
            // Shares _orientation with ORIENTATION but applies no length check, so a value of any
            // length can be stored through here. Reading either property then returns that value,
            // and the changed flag is tracked the same way.
            set { _bIsChanged |= this._orientation != value; this._orientation = value; }
        }

        public virtual int HasNInOne
        {
            get { return _hasNInOne; }
            // Held as an int apart from NInOne; no setter here keeps the two consistent.
            set { _bIsChanged |= !this._hasNInOne.Equals(value); this._hasNInOne = value; }
        }

        public virtual int PaperSource
        {
            get { return _paperSource; }
            // The paper source is an int, like the page sizes, while PAPER_SIZE is a text value;
            // the two are not linked.
            set { _bIsChanged |= !this._paperSource.Equals(value); this._paperSource = value; }
        }

        public virtual int NInOne
        {
            get { return _NInOne; }
            // Takes an int directly, so the parsing in the full constructor does not apply, and
            // any value, including negatives, is stored.
            set { _bIsChanged |= !this._NInOne.Equals(value); this._NInOne = value; }
        }

        public virtual int PageHeight
        {
            get { return _pageHeight; }
            // Page height and width accept any int with no unit or range check and are tracked
            // independently.
            set { _bIsChanged |= !this._pageHeight.Equals(value); this._pageHeight = value; }
        }

        public virtual int PageWidth
        {
            get { return _pageWidth; }
            set { _bIsChanged |= !this._pageWidth.Equals(value); this._pageWidth = value; }
        }


        public virtual int ActualCopies
        {

            get { return _actualCopies; }
            // Independent of COPIES; setting one never changes the other.
            set { _bIsChanged |= !this._actualCopies.Equals(value); this._actualCopies = value; }
        }


        public virtual int ActualDuplex
        {
            get { return _actualDuplex; }
            // Stored apart from the one-character DUPLEX text and compared by value like the other
            // integer properties.
            set { _bIsChanged |= !this._actualDuplex.Equals(value); this._actualDuplex = value; }
        }

        /// <summary>
        /// Defaults to zero when the entity is built by the short constructor, which does not
        /// assign this field; the full constructor stores the value passed to it.
        /// </summary>
        public virtual int XpsBannerConfPrinterID
        {
            get { return _xpsBannerConfPrinterID; }
            set
            {
                // Compared by value like the other integer properties. Setting 0 on a fresh or
                // short-constructed entity leaves the flag false, since 0 is already stored.
                _bIsChanged |= !this._xpsBannerConfPrinterID.Equals(value);
                this._xpsBannerConfPrinterID = value;
            }
        }
        #endregion
    }
}
