/*
 * Describes one server record: identity and address strings, add and update timestamps, printer
 * counts, decimal job, page and cost totals, one-character flag strings, a configuration id, ten
 * spare Uda text fields and share access settings. Every setter compares the incoming value with
 * the stored one and ORs the result into _bIsChanged, so that flag tells whether any property was
 * altered since construction. The string setters first enforce a maximum length of 1, 50 or 255
 * characters and throw ArgumentOutOfRangeException before changing anything. The full constructor
 * assigns fields directly, so it neither checks lengths nor marks the entity changed.
 */
using System;

namespace PrintControl.Entity
{
	[Serializable]
	public class ServersEntity : IServersEntity
	{
		/// <summary>
		/// _serverid is not among the full constructor's parameters, so it stays 0 until ServerID
		/// is set.
		/// </summary>
		protected int _serverid;
		protected string _servername;
		protected string _serverip;
		protected string _servermac;
		protected string _serverdesc;
		protected DateTime _adddate;
		protected DateTime _updatedate;
		protected int _installedprinters;
		protected int _monitoredprinters;
		protected decimal _totaljobs;
		protected decimal _totalpages;
		protected decimal _totalcost;
		/// <summary>
		/// These two flags are one-character strings, separate from the _bIsDeleted bool below.
		/// </summary>
		protected string _ismonitored;
		protected string _isdeleted;
		protected int _configid;
		/// <summary>
		/// The ten Uda fields behave alike: each holds up to 255 characters when set through its
		/// property.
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
		/// All setters share this flag, and once it is true it stays true for the life of the
		/// object.
		/// </summary>
		protected bool _bIsChanged;
		/// <summary>
		/// The share fields are plain strings and follow the same length and change rules as the
		/// others: 255 characters for the path and 50 each for the user and the password.
		/// </summary>
		protected string _sharePath;
		protected string _accessUser;
		protected string _accessPassword;
		public ServersEntity()
		{
		}

		/// <summary>
		/// Takes 27 values in field order. A string longer than its property's limit is not
		/// rejected here, and reading the property later returns it unchanged.
		/// </summary>
		public ServersEntity(string pServerName, string pServerIP, string pServerMAC, string pServerDesc, DateTime pAddDate, DateTime pUpdateDate, int pInstalledPrinters, int pMonitoredPrinters, decimal pTotalJobs, decimal pTotalPages, decimal pTotalCost, string pIsMonitored, string pIsDeleted, int pConfigID, string pUda01, string pUda02, string pUda03, string pUda04, string pUda05, string pUda06, string pUda07, string pUda08, string pUda09, string pUda10, string sharePath, string accessUser, string accessPassword)
		{
			this._servername = pServerName;
			this._serverip = pServerIP;
			this._servermac = pServerMAC;
			this._serverdesc = pServerDesc;
			this._adddate = pAddDate;
			this._updatedate = pUpdateDate;
			this._installedprinters = pInstalledPrinters;
			this._monitoredprinters = pMonitoredPrinters;
			this._totaljobs = pTotalJobs;
			this._totalpages = pTotalPages;
			this._totalcost = pTotalCost;
			this._ismonitored = pIsMonitored;
			this._isdeleted = pIsDeleted;
			this._configid = pConfigID;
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
			this._sharePath = sharePath;
			this._accessUser = accessUser;
			this._accessPassword = accessPassword;
		}

		public virtual int ServerID
		{
			get { return _serverid; }
			set 
			{ 
				// Changes to ServerID count toward _bIsChanged like data fields do, so assigning
				// an id after construction marks the entity changed.
				_bIsChanged |= (this._serverid != value); 
				this._serverid = value;
			}
		}
		public virtual string ServerName
		{
			get { return _servername; }
			set 
			{ 
				
				// A length of 50 is allowed and 51 throws. Null is accepted and clears the name.
				if(value != null && value.Length > 50)
				{
					throw new System.ArgumentOutOfRangeException("ServerName", "ServerName value, cannot contain more than 50 characters");
				}
				
				// String inequality compares content, so assigning an equal string leaves the flag
				// alone, while replacing null with an empty string counts as a change.
				_bIsChanged |= (this._servername != value); 
				this._servername = value;
			}
		}
		public virtual string ServerIP
		{
			get { return _serverip; }
			set 
			{ 
				
				if(value != null && value.Length > 50)
				{
					throw new System.ArgumentOutOfRangeException("ServerIP", "ServerIP value, cannot contain more than 50 characters");
				}
				
				_bIsChanged |= (this._serverip != value); 
				this._serverip = value;
			}
		}
		public virtual string ServerMAC
		{
			get { return _servermac; }
			set 
			{ 
				
				if(value != null && value.Length > 50)
				{
					throw new System.ArgumentOutOfRangeException("ServerMAC", "ServerMAC value, cannot contain more than 50 characters");
				}
				
				_bIsChanged |= (this._servermac != value); 
				this._servermac = value;
			}
		}
		public virtual string ServerDesc
		{
			get { return _serverdesc; }
			set 
			{ 
				
				// The description allows up to 255 characters, wider than the 50 allowed for name,
				// IP and MAC.
				if(value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("ServerDesc", "ServerDesc value, cannot contain more than 255 characters");
				}
				
				_bIsChanged |= (this._serverdesc != value); 
				this._serverdesc = value;
			}
		}
		public virtual DateTime AddDate
		{
			get { return _adddate; }
			set 
			{ 
				// DateTime inequality compares ticks only, so a value that differs only in Kind
				// does not mark the entity changed.
				_bIsChanged |= (this._adddate != value); 
				this._adddate = value;
			}
		}
		public virtual DateTime UpdateDate
		{
			get { return _updatedate; }
			set 
			{ 
				_bIsChanged |= (this._updatedate != value); 
				// UpdateDate is tracked separately from AddDate, and no setter here updates it
				// when other properties change.
				this._updatedate = value;
			}
		}
		public virtual int InstalledPrinters
		{
			get { return _installedprinters; }
			set 
			{ 
				// The printer counts accept any int, including negative values, and nothing checks
				// installed against monitored.
				_bIsChanged |= (this._installedprinters != value); 
				this._installedprinters = value;
			}
		}
		public virtual int MonitoredPrinters
		{
			get { return _monitoredprinters; }
			set 
			{ 
				_bIsChanged |= (this._monitoredprinters != value); 
				this._monitoredprinters = value;
			}
		}
		public virtual decimal TotalJobs
		{
			get { return _totaljobs; }
			set 
			{ 
				// Decimal comparison ignores scale, so setting 5.0 over 5.00 stores the new form
				// without raising the flag.
				_bIsChanged |= (this._totaljobs != value); 
				this._totaljobs = value;
			}
		}
		public virtual decimal TotalPages
		{
			get { return _totalpages; }
			set 
			{ 
				_bIsChanged |= (this._totalpages != value); 
				this._totalpages = value;
			}
		}
		public virtual decimal TotalCost
		{
			get { return _totalcost; }
			set 
			{ 
				_bIsChanged |= (this._totalcost != value); 
				this._totalcost = value;
			}
		}
		public virtual string IsMonitored
		{
			get { return _ismonitored; }
			set 
			{ 
				
				// This is a one-character limit: null, empty or a single character is accepted,
				// and two characters throw.
				if(value != null && value.Length > 1)
				{
					throw new System.ArgumentOutOfRangeException("IsMonitored", "IsMonitored value, cannot contain more than 1 characters");
				}
				
				_bIsChanged |= (this._ismonitored != value); 
				this._ismonitored = value;
			}
		}
		public virtual string IsDeleted
		{
			get { return _isdeleted; }
			set 
			{ 
				
				// This string flag is independent of _bIsDeleted, and setting it does not touch
				// that bool.
				if(value != null && value.Length > 1)
				{
					throw new System.ArgumentOutOfRangeException("IsDeleted", "IsDeleted value, cannot contain more than 1 characters");
				}
				
				_bIsChanged |= (this._isdeleted != value); 
				this._isdeleted = value;
			}
		}
		public virtual int ConfigID
		{
			get { return _configid; }
			set 
			{ 
				// ConfigID accepts any int, including 0 and negatives, and no lookup is done here.
				_bIsChanged |= (this._configid != value); 
				this._configid = value;
			}
		}
		public virtual string Uda01
		{
			get { return _uda01; }
			set 
			{ 
				
				// Same 255-character limit as every other Uda field: a 256-character string throws
				// before the old value is replaced.
				if(value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda01", "Uda01 value, cannot contain more than 255 characters");
				}
				
				_bIsChanged |= (this._uda01 != value); 
				this._uda01 = value;
			}
		}
		public virtual string Uda02
		{
			get { return _uda02; }
			set 
			{ 
				
				if(value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda02", "Uda02 value, cannot contain more than 255 characters");
				}
				
				_bIsChanged |= (this._uda02 != value); 
				this._uda02 = value;
			}
		}
		public virtual string Uda03
		{
			get { return _uda03; }
			set 
			{ 
				
				if(value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda03", "Uda03 value, cannot contain more than 255 characters");
				}
				
				_bIsChanged |= (this._uda03 != value); 
				this._uda03 = value;
			}
		}
		public virtual string Uda04
		{
			get { return _uda04; }
			set 
			{ 
				
				if(value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda04", "Uda04 value, cannot contain more than 255 characters");
				}
				
				_bIsChanged |= (this._uda04 != value); 
				this._uda04 = value;
			}
		}
		public virtual string Uda05
		{
			get { return _uda05; }
			set 
			{ 
				
				if(value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda05", "Uda05 value, cannot contain more than 255 characters");
				}
				
				_bIsChanged |= (this._uda05 != value); 
				this._uda05 = value;
			}
		}
		public virtual string Uda06
		{
			get { return _uda06; }
			set 
			{ 
				
				if(value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda06", "Uda06 value, cannot contain more than 255 characters");
				}
				
				_bIsChanged |= (this._uda06 != value); 
				this._uda06 = value;
			}
		}
		public virtual string Uda07
		{
			get { return _uda07; }
			set 
			{ 
				
				if(value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda07", "Uda07 value, cannot contain more than 255 characters");
				}
				
				_bIsChanged |= (this._uda07 != value); 
				this._uda07 = value;
			}
		}
		public virtual string Uda08
		{
			get { return _uda08; }
			set 
			{ 
				
				if(value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda08", "Uda08 value, cannot contain more than 255 characters");
				}
				
				_bIsChanged |= (this._uda08 != value); 
				this._uda08 = value;
			}
		}
		public virtual string Uda09
		{
			get { return _uda09; }
			set 
			{ 
				
				if(value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda09", "Uda09 value, cannot contain more than 255 characters");
				}
				
				_bIsChanged |= (this._uda09 != value); 
				this._uda09 = value;
			}
		}
		public virtual string Uda10
		{
			get { return _uda10; }
			set 
			{ 
				
				// Uda10 follows the same rule as the other spare fields. A null value is stored,
				// and it counts as a change if the old value was not null.
				if(value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda10", "Uda10 value, cannot contain more than 255 characters");
				}
				
				_bIsChanged |= (this._uda10 != value); 
				this._uda10 = value;
			}
		}
		public virtual string SharePath
		{
			get { return _sharePath; }
			set 
			{ 
				
				// A 255-character path is accepted, and anything longer throws.
				if(value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("SharePath", "SharePath value, cannot contain more than 255 characters");
				}
				
				_bIsChanged |= (this._sharePath != value); 
				this._sharePath = value;
			}
		}
		public virtual string AccessUser
		{
			get { return _accessUser; }
			set 
			{ 
				
				// The user and the password share the 50-character limit of the name fields.
				if(value != null && value.Length > 50)
				{
					throw new System.ArgumentOutOfRangeException("AccessUser", "AccessUser value, cannot contain more than 50 characters");
				}
				
				_bIsChanged |= (this._accessUser != value); 
				this._accessUser = value;
			}
		}
		public virtual string AccessPassword
		{
			get { return _accessPassword; }
			set 
			{ 
				
				if(value != null && value.Length > 50)
				{
					throw new System.ArgumentOutOfRangeException("AccessPassword", "AccessPassword value, cannot contain more than 50 characters");
				}
				
				// Changing the password raises the shared flag like any other property.
				_bIsChanged |= (this._accessPassword != value); 
				this._accessPassword = value;
			}
		}
	}
}
