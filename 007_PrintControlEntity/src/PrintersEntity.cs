#region Using Directives
using System;
using System.Collections;
using System.Xml.Serialization;
using System.Collections.Generic;
#endregion

namespace PrintControl.Entity
{	
	#region PrintersEntity		
	/// <summary>
	/// Represents a single row of the Printers table.
	/// </summary>
	[Serializable]  	
    public class PrintersEntity : IPrintersEntity
	{		
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the PrintersEntity class.
        /// </summary>
        public PrintersEntity()
		{}
		
        /// <summary>
        /// Initializes a new instance of the <see cref="PrintersEntity"/> class.
        /// </summary>
        /// <param name="pServerID">Value of server ID.</param>
        /// <param name="pPrinterName">Value of printer name.</param>
        /// <param name="pPrinterModel">Value of printer model.</param>
        /// <param name="pPrinterDesc">Value of printer description.</param>
        /// <param name="pAddDate">Value of add date.</param>
        /// <param name="pUpdateDate">Value of update date.</param>
        /// <param name="pBeginDate">Value of begin date.</param>
        /// <param name="pTotalJobs">Value of total printing jobs.</param>
        /// <param name="pTotalPages">Value of total printing pages.</param>
        /// <param name="pTotalCost">Value of total printing cost.</param>
        /// <param name="pColor">Printer support color.(Y/N/E[supported extension color])</param>
        /// <param name="pIsMonitored">Value of 'Is monitored' setting.(Y/N)</param>
        /// <param name="pIsDeleted">Value of 'Is deleted' setting.(Y/N)</param>
        /// <param name="pConfigID">Value of config id.</param>
        /// <param name="pIsSaveImg">Value of 'is save image' setting.(Y/N)</param>
        /// <param name="pIsSaveRaw">Value of ''is save raw data' setting.(Y/N)</param>
        /// <param name="pDPI">Value of 'DPI' setting.</param>
        /// <param name="pIsManualAudit">Value of 'Is manual auditing' setting.(Y/N)</param>
        /// <param name="pMFPSN">Value of MFP serial number.</param>
        /// <param name="pIsCopyConfigFee">Value of 'Is copy configuration fee' setting.(Y/N)</param>
        /// <param name="pPrinterType">Value of Printer Type</param>
        /// <param name="pPrinterIP">Value of Printer IP </param>
        /// <param name="pCardReaderURI">Value of CardReader URI</param>
        /// <param name="pCardReaderType">Value of CardReader Type</param>
        /// <param name="pIsClientAudit">Value of 'Is auditing' setting.(Y/N)</param>
        /// <param name="pIsCardAudit">Value of 'Is card auditing' setting.(Y/N)</param>
        /// <param name="pIsCardLogin">Value of 'Is card login' setting.(Y/N)</param>
        /// <param name="pIsFollowMe">Value of 'Is follow me' setting.(Y/N)</param>
        /// <param name="pIsAudit">Value of 'Is auditing'</param>
        /// <param name="pUda01">Value of User define area 01</param>
        /// <param name="pUda02">Value of User define area 02</param>
        /// <param name="pUda03">Value of User define area 03</param>
        /// <param name="pUda04">Value of User define area 04</param>
        /// <param name="pUda05">Value of User define area 05</param>
        /// <param name="pUda06">Value of User define area 06</param>
        /// <param name="pUda07">Value of User define area 07</param>
        /// <param name="pUda08">Value of User define area 08</param>
        /// <param name="pUda09">Value of User define area 09</param>
        /// <param name="pUda10">Value of User define area 10</param>
        /// <param name="printerGroupid">Value of printer group id</param>
        /// <param name="isvirtualprinter">Value of 'Is virtual printer' setting.(Y/N)</param>
        /// <param name="vprinterGroupid">Value of virtual printer group id</param>
        /// <param name="xpsWatermark">Value of XPS watermark setting</param>
        /// <param name="xpsBanner">Value of XPS banner setting</param>
        /// <param name="xpsWatermarkEnabled">Value of XPS watermark setting is enabled or not.</param>
        /// <param name="xpsBannerEnabled">Value of XPS Banner setting is enabled or not.</param>
        /// <param name="pkeywordAudit">Value of keyword auditing setting.</param>
        /// <param name="pCtDenykeyword">Value of deny keyword setting.</param>
        /// <param name="topAccessUserName">Value of TopAccess user name ,for security improvement.</param>
        /// <param name="topAccessPassword">Value of TopAccess password .for security improvement.</param>
        /// <param name="mfpLoginDomain">Value of MFP login domain</param>
        /// <param name="kmPassword">Value of Konica Minolta Bizhub Password</param>
        /// <param name="pIsUniversalDriverUserAudit">Value of 'Is universal driver user auditing' .for security improvement</param>
        public PrintersEntity(int pServerID, string pPrinterName, string pPrinterModel, string pPrinterDesc, DateTime pAddDate, DateTime pUpdateDate, DateTime pBeginDate, decimal pTotalJobs, decimal pTotalPages, decimal pTotalCost, string pColor, string pIsMonitored, string pIsDeleted, int pConfigID, string pIsSaveImg, string pIsSaveRaw, int pDPI, string pIsManualAudit, string pMFPSN, string pIsCopyConfigFee, string pPrinterType, string pPrinterIP, string pCardReaderURI, string pCardReaderType, string pIsClientAudit, string pIsCardAudit, string pIsCardLogin, string pIsFollowMe, string pIsAudit, string pUda01, string pUda02, string pUda03, string pUda04, string pUda05, string pUda06, string pUda07, string pUda08, string pUda09, string pUda10, string printerGroupid, string isvirtualprinter, string vprinterGroupid, string xpsWatermark, string xpsBanner, string xpsWatermarkEnabled, string xpsBannerEnabled, string pkeywordAudit, string pCtDenykeyword, string topAccessUserName, string topAccessPassword, string mfpLoginDomain, string validationMode, string kmPassword, string pIsUniversalDriverUserAudit, string pCardIdParser)
		{
			// The full constructor assigns fields directly, so none of the length checks, the
			// PrinterName entity decoding or change tracking run; a freshly built entity reports
			// unchanged even if values exceed the setter limits.
			_serverid = pServerID;	
			_printername = pPrinterName;	
			_printermodel = pPrinterModel;	
			_printerdesc = pPrinterDesc;	
			_adddate = pAddDate;	
			_updatedate = pUpdateDate;	
			_begindate = pBeginDate;	
			_totaljobs = pTotalJobs;	
			_totalpages = pTotalPages;	
			_totalcost = pTotalCost;	
			_color = pColor;	
			_ismonitored = pIsMonitored;	
			_isdeleted = pIsDeleted;	
			_configid = pConfigID;	
			_issaveimg = pIsSaveImg;	
			_issaveraw = pIsSaveRaw;	
			_dpi = pDPI;	
			_ismanualaudit = pIsManualAudit;	
			_mfpsn = pMFPSN;	
			_iscopyconfigfee = pIsCopyConfigFee;	
			_printertype = pPrinterType;	
			_printerip = pPrinterIP;	
			_cardreaderuri = pCardReaderURI;	
			_cardreadertype = pCardReaderType;	
			_isclientaudit = pIsClientAudit;	
			_iscardaudit = pIsCardAudit;	
			_iscardlogin = pIsCardLogin;	
			_isfollowme = pIsFollowMe;	
			_isaudit = pIsAudit;	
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
            _printerGroupID = printerGroupid;
            _isvirtualprinter = isvirtualprinter;
            _vprinterGroupid = vprinterGroupid;
            _xpsbanner = xpsBanner;
            _xpswatermark = xpsWatermark;
            _xpsbannerEnabled = xpsBannerEnabled;
            _xpswatermarkEnabled = xpsWatermarkEnabled;
            _keywordAudit = pkeywordAudit;
            _ctdenykeyword = pCtDenykeyword;
            _TopAccessUserName = topAccessUserName;
            _TopAccessPassword = topAccessPassword;
            _ValidationMode = validationMode;
            _KMPassword = kmPassword;
            _isUniversalDriverUserAudit = pIsUniversalDriverUserAudit;
            _CardIdParser = pCardIdParser;
		}
       
        /// <summary>
        /// Initializes a new instance of the <see cref="PrintersEntity"/> class.
        /// </summary>
        /// <param name="pColor">Value of 'printer support color' setting.</param>
        /// <param name="pIsSaveImg">Value of 'Is save image'</param>
        /// <param name="pIsSaveRaw">Value of 'Is save raw data'</param>
        /// <param name="pDPI">Value of 'Scan quality'</param>
        /// <param name="pIsManualAudit">Value Of 'Is manual auditing'</param>
        public PrintersEntity(string pColor, string pIsSaveImg, string pIsSaveRaw, int pDPI, string pIsManualAudit)
        {
            // This short constructor sets only the five scan and audit settings; every other
            // string stays null, every number zero and every date DateTime.MinValue.
            _color = pColor;
            _issaveimg = pIsSaveImg;
            _issaveraw = pIsSaveRaw;
            _dpi = pDPI;
            _ismanualaudit = pIsManualAudit;
        }
        #endregion Constructors
		
        #region Public Properties

        /// <summary>
        /// Printer ID.
        /// </summary>
        public virtual int PrinterID
		{
			#region Getters and Setters
			get{ return _printerid; }
			set
			{
				// Change tracking is sticky: the flag is OR-ed, so setting a value back to its
				// original still leaves the entity marked changed, and assigning an equal value
				// never clears it.
				_bIsChanged |= ( _printerid != value ); _printerid = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Server ID.
        /// </summary>
        public virtual int ServerID
		{
			#region Getters and Setters
			get{ return _serverid; }
			set
			{
				_bIsChanged |= ( _serverid != value ); _serverid = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Printer's name.
        /// </summary>
        public virtual string PrinterName
		{
			#region Getters and Setters
			// Decoding on read as well as on write means a name stored through the constructor,
			// which skips the setter, still comes back decoded.
			get{ return ConvertHTMLCharacterToRealCharacter(_printername); }
			set
			{
				if( value != null )
				{
					// The length limit is checked before decoding, so a value such as "&amp;"
					// counts as five characters here although only one character is stored.
					if(value.Length > 255)
						throw new ArgumentOutOfRangeException("PrinterName", "PrinterName value, cannot contain more than 255 characters");
				}

                // Decoding happens before the change comparison, so assigning an encoded form of
                // the current name, for example "a&amp;b" over "a&b", does not mark the entity
                // changed.
                value=ConvertHTMLCharacterToRealCharacter(value);

				_bIsChanged |= ( _printername != value ); _printername = value;
			}
			#endregion
		}
        /// <summary>
        /// Replaces five HTML entities with their characters and returns null for null input; other
        /// entities, numeric ones included, are left untouched.
        /// </summary>
        private string ConvertHTMLCharacterToRealCharacter(string strInputHtml)
        {
            if (strInputHtml == null)
                return null;

            // Each replacement runs over the output of the ones before it.
            strInputHtml = strInputHtml.Replace("&nbsp;", " ");
            strInputHtml = strInputHtml.Replace("&lt;", "<");
            strInputHtml = strInputHtml.Replace("&gt;", ">");
            // Because "&amp;" is decoded after "&lt;" and "&gt;", a double-encoded "&amp;lt;"
            // becomes "&lt;" in one call and "<" only on a second pass; the getter's extra decode
            // can therefore yield a different string from the one that was set.
            strInputHtml = strInputHtml.Replace("&amp;", "&");
            // "&quot;" is handled last, so "&amp;quot;" becomes "&quot;" in this call rather than
            // a quote character.
            strInputHtml = strInputHtml.Replace("&quot;", "\"");

            return strInputHtml;
        }

        /// <summary>
        /// Printer's model.
        /// </summary>
        public virtual string PrinterModel
		{
			#region Getters and Setters
			get{ return _printermodel; }
			set
			{
				if( value != null )
				{
					if(value.Length > 255)
						throw new ArgumentOutOfRangeException("PrinterModel", "PrinterModel value, cannot contain more than 255 characters");
				}

				_bIsChanged |= ( _printermodel != value ); _printermodel = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Printer's description.
        /// </summary>
        public virtual string PrinterDesc
		{
			#region Getters and Setters
			get{ return _printerdesc; }
			set
			{
				if( value != null )
				{
					if(value.Length > 255)
						throw new ArgumentOutOfRangeException("PrinterDesc", "PrinterDesc value, cannot contain more than 255 characters");
				}

				_bIsChanged |= ( _printerdesc != value ); _printerdesc = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Add date.
        /// </summary>
        public virtual DateTime  AddDate
		{
			#region Getters and Setters
			get{ return _adddate; }
			set
			{
				_bIsChanged |= ( _adddate != value ); _adddate = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Update date.
        /// </summary>
        public virtual DateTime  UpdateDate
		{
			#region Getters and Setters
			get{ return _updatedate; }
			set
			{
				_bIsChanged |= ( _updatedate != value ); _updatedate = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Begin date.
        /// </summary>
        public virtual DateTime  BeginDate
		{
			#region Getters and Setters
			get{ return _begindate; }
			set
			{
				_bIsChanged |= ( _begindate != value ); _begindate = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Total printing jobs.
        /// </summary>
        public virtual decimal  TotalJobs
		{
			#region Getters and Setters
			get{ return _totaljobs; }
			set
			{
				_bIsChanged |= ( _totaljobs != value ); _totaljobs = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Total prining pages.
        /// </summary>
        public virtual decimal  TotalPages
		{
			#region Getters and Setters
			get{ return _totalpages; }
			set
			{
				_bIsChanged |= ( _totalpages != value ); _totalpages = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Total printing cost.
        /// </summary>
        public virtual decimal  TotalCost
		{
			#region Getters and Setters
			get{ return _totalcost; }
			set
			{
				_bIsChanged |= ( _totalcost != value ); _totalcost = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Printer supports color or not.(Y/N/E[supported extension color])
        /// </summary>
        public virtual string Color
		{
			#region Getters and Setters
			get{ return _color; }
			set
			{
				if( value != null )
				{
					// The single-letter flag fields accept any one character, and also null or the
					// empty string, since only the upper length is checked; the documented Y/N/E
					// values are not enforced here.
					if(value.Length > 1)
						throw new ArgumentOutOfRangeException("Color", "Color value, cannot contain more than 1 characters");
				}

				// String comparison with != is ordinal value equality, so setting an equal string
				// held in a different instance does not count as a change.
				_bIsChanged |= ( _color != value ); _color = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Printer is monitored or not.(Y/N)
        /// </summary>
        public virtual string IsMonitored
		{
			#region Getters and Setters
			get{ return _ismonitored; }
			set
			{
				if( value != null )
				{
					if(value.Length > 1)
						throw new ArgumentOutOfRangeException("IsMonitored", "IsMonitored value, cannot contain more than 1 characters");
				}

				_bIsChanged |= ( _ismonitored != value ); _ismonitored = value;
			}
			#endregion
		}
        /// <summary>
        /// Flag setting limited to one character, like the other Y/N fields; the constructor
        /// argument pIsUniversalDriverUserAudit bypasses this check.
        /// </summary>
        public virtual string IsUniversalDriverUserAudit
        {
            #region Getters and Setters
            get { return _isUniversalDriverUserAudit; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 1)
                        throw new ArgumentOutOfRangeException("IsUniversalDriverUserAudit", "IsUniversalDriverUserAudit value, cannot contain more than 1 characters");
                }

                _bIsChanged |= (_isUniversalDriverUserAudit != value); _isUniversalDriverUserAudit = value;
            }
            #endregion
        }

        /// <summary>
        /// Free-text setting limited to 255 characters; the constructor argument pCardIdParser
        /// bypasses this check.
        /// </summary>
        public virtual string CardIdParser
        {
            #region Getters and Setters
            get { return _CardIdParser; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 255)
                        throw new ArgumentOutOfRangeException("CardIdParser", "CardIdParser value, cannot contain more than 255 characters");
                }

                _bIsChanged |= (_CardIdParser != value); _CardIdParser = value;
            }
            #endregion
        }
	
        /// <summary>
        /// Printer is deleted or not.(Y/N)
        /// </summary>
        public virtual string IsDeleted
		{
			#region Getters and Setters
			get{ return _isdeleted; }
			set
			{
				if( value != null )
				{
					if(value.Length > 1)
						throw new ArgumentOutOfRangeException("IsDeleted", "IsDeleted value, cannot contain more than 1 characters");
				}

				_bIsChanged |= ( _isdeleted != value ); _isdeleted = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Printer's configuration ID.
        /// </summary>
        public virtual int ConfigID
		{
			#region Getters and Setters
			get{ return _configid; }
			set
			{
				_bIsChanged |= ( _configid != value ); _configid = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Printer is able to save image or not.(Y/N)
        /// </summary>
        public virtual string IsSaveImg
		{
			#region Getters and Setters
			get{ return _issaveimg; }
			set
			{
				if( value != null )
				{
					if(value.Length > 1)
						throw new ArgumentOutOfRangeException("IsSaveImg", "IsSaveImg value, cannot contain more than 1 characters");
				}

				_bIsChanged |= ( _issaveimg != value ); _issaveimg = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Printer is able to save raw data.(Y/N)
        /// </summary>
        public virtual string IsSaveRaw
		{
			#region Getters and Setters
			get{ return _issaveraw; }
			set
			{
				if( value != null )
				{
					if(value.Length > 1)
						throw new ArgumentOutOfRangeException("IsSaveRaw", "IsSaveRaw value, cannot contain more than 1 characters");
				}

				_bIsChanged |= ( _issaveraw != value ); _issaveraw = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Printer's scanning quality(dpi).
        /// </summary>
        public virtual int DPI
		{
			#region Getters and Setters
			get{ return _dpi; }
			set
			{
				// DPI is taken as given; zero or a negative value is neither rejected nor
				// adjusted.
				_bIsChanged |= ( _dpi != value ); _dpi = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Printer is able to manual auditing or not.(Y/N)
        /// </summary>
        public virtual string IsManualAudit
		{
			#region Getters and Setters
			get{ return _ismanualaudit; }
			set
			{
				if( value != null )
				{
					if(value.Length > 1)
						throw new ArgumentOutOfRangeException("IsManualAudit", "IsManualAudit value, cannot contain more than 1 characters");
				}

				_bIsChanged |= ( _ismanualaudit != value ); _ismanualaudit = value;
			}
			#endregion
		}

        /// <summary>
        /// MFP's serial number.
        /// </summary>
        public virtual string MFPSN
        {
            #region Getters and Setters
            get { return _mfpsn; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 255)
                        throw new ArgumentOutOfRangeException("MFPSN", "MFPSN value, cannot contain more than 255 characters");
                }

                _bIsChanged |= (_mfpsn != value); _mfpsn = value;
            }
            #endregion
        }
	
        /// <summary>
        /// Printer's configuration  is able to be copied or not.(Y/N)
        /// </summary>
        public virtual string IsCopyConfigFee
		{
			#region Getters and Setters
			get{ return _iscopyconfigfee; }
			set
			{
				if( value != null )
				{
					if(value.Length > 1)
						throw new ArgumentOutOfRangeException("IsCopyConfigFee", "IsCopyConfigFee value, cannot contain more than 1 characters");
				}

				_bIsChanged |= ( _iscopyconfigfee != value ); _iscopyconfigfee = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Printer's type.
        /// </summary>
        public virtual string PrinterType
		{
			#region Getters and Setters
			get{ return _printertype; }
			set
			{
				if( value != null )
				{
					if(value.Length > 255)
						throw new ArgumentOutOfRangeException("PrinterType", "PrinterType value, cannot contain more than 255 characters");
				}

				_bIsChanged |= ( _printertype != value ); _printertype = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Printer's IP.
        /// </summary>
        public virtual string PrinterIP
		{
			#region Getters and Setters
			get{ return _printerip; }
			set
			{
				if( value != null )
				{
					if(value.Length > 255)
						throw new ArgumentOutOfRangeException("PrinterIP", "PrinterIP value, cannot contain more than 255 characters");
				}

				_bIsChanged |= ( _printerip != value ); _printerip = value;
			}
			#endregion
		}

        /// <summary>
        /// CardReader's URI.
        /// </summary>
        public virtual string CardReaderURI
        {
            #region Getters and Setters
            get { return _cardreaderuri; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 255)
                        throw new ArgumentOutOfRangeException("CardReaderURI", "CardReaderURI value, cannot contain more than 255 characters");
                }

                _bIsChanged |= (_cardreaderuri != value); _cardreaderuri = value;
            }
            #endregion
        }

        /// <summary>
        /// Printer's Card Reader type.
        /// </summary>
        public virtual string CardReaderType
        {
            #region Getters and Setters
            get { return _cardreadertype; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 255)
                        throw new ArgumentOutOfRangeException("CardReaderType", "CardReaderType value, cannot contain more than 255 characters");
                }

                _bIsChanged |= (_cardreadertype != value); _cardreadertype = value;
            }
            #endregion
        }
	
        /// <summary>
        /// Printer is able to client auditing or not.(Y/N)
        /// </summary>
        public virtual string IsClientAudit
		{
			#region Getters and Setters
			get{ return _isclientaudit; }
			set
			{
				if( value != null )
				{
					if(value.Length > 1)
						throw new ArgumentOutOfRangeException("IsClientAudit", "IsClientAudit value, cannot contain more than 1 characters");
				}

				_bIsChanged |= ( _isclientaudit != value ); _isclientaudit = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Printer is able to card auditing or not.(Y/N)
        /// </summary>
        public virtual string IsCardAudit
		{
			#region Getters and Setters
			get{ return _iscardaudit; }
			set
			{
				if( value != null )
				{
					if(value.Length > 1)
						throw new ArgumentOutOfRangeException("IsCardAudit", "IsCardAudit value, cannot contain more than 1 characters");
				}

				_bIsChanged |= ( _iscardaudit != value ); _iscardaudit = value;
			}
			#endregion
		}

        /// <summary>
        /// Printer is able to card login or not.(Y/N)
        /// </summary>
        public virtual string IsCardLogin
        {
            #region Getters and Setters
            get { return _iscardlogin; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 1)
                        throw new ArgumentOutOfRangeException("IsCardLogin", "IsCardLogin value, cannot contain more than 1 characters");
                }

                _bIsChanged |= (_iscardlogin != value); _iscardlogin = value;
            }
            #endregion
        }
	
        /// <summary>
        /// Printer is able to follow me or not.(Y/N)
        /// </summary>
        public virtual string IsFollowMe
		{
			#region Getters and Setters
			get{ return _isfollowme; }
			set
			{
				if( value != null )
				{
					if(value.Length > 1)
						throw new ArgumentOutOfRangeException("IsFollowMe", "IsFollowMe value, cannot contain more than 1 characters");
				}

				_bIsChanged |= ( _isfollowme != value ); _isfollowme = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Printer is able to  auditing or not.(Y/N)
        /// </summary>
        public virtual string IsAudit
		{
			#region Getters and Setters
			get{ return _isaudit; }
			set
			{
				if( value != null )
				{
					if(value.Length > 1)
						throw new ArgumentOutOfRangeException("IsAudit", "IsAudit value, cannot contain more than 1 characters");
				}

				_bIsChanged |= ( _isaudit != value ); _isaudit = value;
			}
			#endregion
		}
	
        /// <summary>
        /// User define area 01.
        /// </summary>
        public virtual string Uda01
		{
			#region Getters and Setters
			get{ return _uda01; }
			set
			{
				if( value != null )
				{
					if(value.Length > 255)
						throw new ArgumentOutOfRangeException("Uda01", "Uda01 value, cannot contain more than 255 characters");
				}

				_bIsChanged |= ( _uda01 != value ); _uda01 = value;
			}
			#endregion
		}
	
        /// <summary>
        /// User define area 02.
        /// </summary>
        public virtual string Uda02
		{
			#region Getters and Setters
			get{ return _uda02; }
			set
			{
				if( value != null )
				{
					if(value.Length > 255)
						throw new ArgumentOutOfRangeException("Uda02", "Uda02 value, cannot contain more than 255 characters");
				}

				_bIsChanged |= ( _uda02 != value ); _uda02 = value;
			}
			#endregion
		}
	
        /// <summary>
        /// User define area 03.
        /// </summary>
        public virtual string Uda03
		{
			#region Getters and Setters
			get{ return _uda03; }
			set
			{
				if( value != null )
				{
					if(value.Length > 255)
						throw new ArgumentOutOfRangeException("Uda03", "Uda03 value, cannot contain more than 255 characters");
				}

				_bIsChanged |= ( _uda03 != value ); _uda03 = value;
			}
			#endregion
		}
	
        /// <summary>
        /// User define area 04.
        /// </summary>
        public virtual string Uda04
		{
			#region Getters and Setters
			get{ return _uda04; }
			set
			{
				if( value != null )
				{
					if(value.Length > 255)
						throw new ArgumentOutOfRangeException("Uda04", "Uda04 value, cannot contain more than 255 characters");
				}

				_bIsChanged |= ( _uda04 != value ); _uda04 = value;
			}
			#endregion
		}
	
        /// <summary>
        /// User define area 05.
        /// </summary>
        public virtual string Uda05
		{
			#region Getters and Setters
			get{ return _uda05; }
			set
			{
				if( value != null )
				{
					if(value.Length > 255)
						throw new ArgumentOutOfRangeException("Uda05", "Uda05 value, cannot contain more than 255 characters");
				}

				_bIsChanged |= ( _uda05 != value ); _uda05 = value;
			}
			#endregion
		}
	
        /// <summary>
        /// User define area 06.
        /// </summary>
        public virtual string Uda06
		{
			#region Getters and Setters
			get{ return _uda06; }
			set
			{
				if( value != null )
				{
					if(value.Length > 255)
						throw new ArgumentOutOfRangeException("Uda06", "Uda06 value, cannot contain more than 255 characters");
				}

				_bIsChanged |= ( _uda06 != value ); _uda06 = value;
			}
			#endregion
		}
	
        /// <summary>
        /// User define area 07.
        /// </summary>
        public virtual string Uda07
		{
			#region Getters and Setters
			get{ return _uda07; }
			set
			{
				if( value != null )
				{
					if(value.Length > 255)
						throw new ArgumentOutOfRangeException("Uda07", "Uda07 value, cannot contain more than 255 characters");
				}

				_bIsChanged |= ( _uda07 != value ); _uda07 = value;
			}
			#endregion
		}
	
        /// <summary>
        /// User define area 08.
        /// </summary>
        public virtual string Uda08
		{
			#region Getters and Setters
			get{ return _uda08; }
			set
			{
				if( value != null )
				{
					if(value.Length > 255)
						throw new ArgumentOutOfRangeException("Uda08", "Uda08 value, cannot contain more than 255 characters");
				}

				_bIsChanged |= ( _uda08 != value ); _uda08 = value;
			}
			#endregion
		}
	
        /// <summary>
        /// User define area 09.
        /// </summary>
        public virtual string Uda09
		{
			#region Getters and Setters
			get{ return _uda09; }
			set
			{
				if( value != null )
				{
					if(value.Length > 255)
						throw new ArgumentOutOfRangeException("Uda09", "Uda09 value, cannot contain more than 255 characters");
				}

				_bIsChanged |= ( _uda09 != value ); _uda09 = value;
			}
			#endregion
		}
	
        /// <summary>
        /// User define area 10.
        /// </summary>
        public virtual string Uda10
		{
			#region Getters and Setters
			get{ return _uda10; }
			set
			{
				if( value != null )
				{
					if(value.Length > 255)
						throw new ArgumentOutOfRangeException("Uda10", "Uda10 value, cannot contain more than 255 characters");
				}

				_bIsChanged |= ( _uda10 != value ); _uda10 = value;
			}
			#endregion
		}

        /// <summary>
        /// Printer is belongs to which group.
        /// </summary>
        public virtual string PrinterGroupID
        {
            #region Getters and Setters
            get { return _printerGroupID; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 255)
                        throw new ArgumentOutOfRangeException("PrinterGroupID", "PrinterGroupID value, cannot contain more than 255 characters");
                }

                _bIsChanged |= (_printerGroupID != value); _printerGroupID = value;
            }
            #endregion
        }

        /// <summary>
        /// Printer is a virtual printer or not.(Y/N)
        /// </summary>
        public virtual string IsVirtualPrinter
        {
            #region Getters and Setters
            get { return _isvirtualprinter; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 1)
                        throw new ArgumentOutOfRangeException("IsVirtualPrinter", "IsVirtualPrinter value, cannot contain more than 1 characters");
                }

                _bIsChanged |= (_isvirtualprinter != value); _isvirtualprinter = value;
            }
            #endregion
        }

        /// <summary>
        /// Printer belongs to which virtual printer group.
        /// </summary>
        public virtual string VPrinterGroupID
        {
            #region Getters and Setters
            get { return _vprinterGroupid; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 255)
                        throw new ArgumentOutOfRangeException("VPrinterGroupID", "VPrinterGroupID value, cannot contain more than 255 characters");
                }

                _bIsChanged |= (_vprinterGroupid != value); _vprinterGroupid = value;
            }
            #endregion
        }

        /// <summary>
        /// Value of XPS watermark setting.
        /// </summary>
        public virtual string XpsWaterMark
        {
            #region Getters and Setters
            get { return _xpswatermark; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 255)
                        throw new ArgumentOutOfRangeException("XpsWaterMark", "XpsWaterMark value, cannot contain more than 255 characters");
                }

                _bIsChanged |= (_xpswatermark != value); _xpswatermark = value;
            }
            #endregion
        }

        /// <summary>
        /// Value of XPS Banner setting.
        /// </summary>
        public virtual string XpsBanner
        {
            #region Getters and Setters
            get { return _xpsbanner; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 255)
                        throw new ArgumentOutOfRangeException("XpsBanner", "XpsBanner value, cannot contain more than 255 characters");
                }

                _bIsChanged |= (_xpsbanner != value); _xpsbanner = value;
            }
            #endregion
        }

        /// <summary>
        /// Value of XPS watermark setting is enabled or not.
        /// </summary>
        public virtual string XpsWaterMarkEnabled
        {
            #region Getters and Setters
            get { return _xpswatermarkEnabled; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 1)
                        throw new ArgumentOutOfRangeException("XpsWaterMarkEnabled", "XpsWaterMarkEnabled value, cannot contain more than 1 characters");
                }

                _bIsChanged |= (_xpswatermarkEnabled != value); _xpswatermarkEnabled = value;
            }
            #endregion
        }

        /// <summary>
        /// Value of XPS Banner setting is enabled or not.
        /// </summary>
        public virtual string XpsBannerEnabled
        {
            #region Getters and Setters
            get { return _xpsbannerEnabled; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 1)
                        throw new ArgumentOutOfRangeException("XpsBannerEnabled", "XpsBannerEnabled value, cannot contain more than 1 characters");
                }

                _bIsChanged |= (_xpsbannerEnabled != value); _xpsbannerEnabled = value;
            }
            #endregion
        }

        /// <summary>
        /// Printer keyword auditing value.
        /// </summary>
        public virtual string KeywordAudit
        {
            #region Getters and Setters
            get { return _keywordAudit; }
            set
            {
                if (value != null)
                {
                    // Keyword fields allow up to 1000 characters, a longer limit than the 255 used
                    // by the other text fields.
                    if (value.Length > 1000)
                        throw new ArgumentOutOfRangeException("KeywordAudit", "KeywordAudit value, cannot contain more than 1000 characters");
                }

                _bIsChanged |= (_keywordAudit != value); _keywordAudit = value;
            }
            #endregion
        }

        /// <summary>
        /// Value of deny keywords.
        /// </summary>
        public virtual string CtDenyKeywords
        {
            #region Getters and Setters
            get { return _ctdenykeyword; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 1000)
                        throw new ArgumentOutOfRangeException("CtDenyKeywords", "CtDenyKeywords value, cannot contain more than 1000 characters");
                }

                _bIsChanged |= (_ctdenykeyword != value); _ctdenykeyword = value;
            }
            #endregion
        }

        /// <summary>
        /// Value of TopAccess password.
        /// </summary>
        public virtual string TopAccessPassword
        {
            #region Getters and Setters
            // Returned exactly as stored; nothing in this class transforms the value.
            get { return _TopAccessPassword; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 255)
                        throw new ArgumentOutOfRangeException("TopAccessPassword", "TopAccess Password value, cannot contain more than 255 characters");
                }

                _bIsChanged |= (_TopAccessPassword != value); _TopAccessPassword = value;
            }
            #endregion
        }

        /// <summary>
        /// Value of TopAccess username.
        /// </summary>
        public virtual string TopAccessUserName
        {
            #region Getters and Setters
            get { return _TopAccessUserName; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 255)
                        throw new ArgumentOutOfRangeException("TopAccessUserName", "TopAccess User Name value, cannot contain more than 255 characters");
                }

                _bIsChanged |= (_TopAccessUserName != value); _TopAccessUserName = value;
            }
            #endregion
        }

        /// <summary>
        /// Value of ValidationMode
        /// </summary>
        public virtual string ValidationMode
        {
            #region Getters and Setters
            get { return _ValidationMode; }
            set
            {
                if (value != null)
                {
                    // ValidationMode is limited to 50 characters, shorter than most other text
                    // fields.
                    if (value.Length > 50)
                        throw new ArgumentOutOfRangeException("ValidationMode", "Validationode cannot contain more than 50 characters");
                }

                _bIsChanged |= (_ValidationMode != value); _ValidationMode = value;
            }
            #endregion
        }

        /// <summary>
        /// Value of KonicaMinolta Password
        /// </summary>
        public virtual string KMPassword
        {
            #region Getters and Setters
            get { return _KMPassword; }
            set
            {
                if (value != null)
                {
                    // The actual limit checked is 255 characters, although the exception message
                    // says 50 and names the parameter KonicaMinoltaPassword rather than
                    // KMPassword.
                    if (value.Length > 255)
                        throw new ArgumentOutOfRangeException("KonicaMinoltaPassword", "KonicaMinolta Password cannot contain more than 50 characters");
                }

                _bIsChanged |= (_KMPassword != value); _KMPassword = value;
            }
            #endregion
        }
		#endregion
		 		
		#region Data Members
	
		#region _printerid
		///<summary>
		/// Printer ID.
		///</summary>
		protected int _printerid;
		#endregion
		
		#region _serverid
		///<summary>
		/// Server ID.
		///</summary>
		protected int _serverid;
		#endregion
		
		#region _printername
		///<summary>
		/// Printer's name.
		///</summary>
		protected string _printername;
		#endregion
		
		#region _printermodel
		///<summary>
		/// Printer's model.
		///</summary>
		protected string _printermodel;
		#endregion
		
		#region _printerdesc
		///<summary>
		/// Printer's description.
		///</summary>
		protected string _printerdesc;
		#endregion
		
		#region _adddate
		///<summary>
		/// Add date.
		///</summary>
		protected DateTime  _adddate;
		#endregion
		
		#region _updatedate
		///<summary>
		/// Update date.
		///</summary>
		protected DateTime  _updatedate;
		#endregion
		
		#region _begindate
		///<summary>
		/// Begin date.
		///</summary>
		protected DateTime  _begindate;
		#endregion
		
		#region _totaljobs
		///<summary>
		/// Total printing jobs.
		///</summary>
		protected decimal  _totaljobs;
		#endregion
		
		#region _totalpages
		///<summary>
		/// Total prining pages.
		///</summary>
		protected decimal  _totalpages;
		#endregion
		
		#region _totalcost
		///<summary>
		/// Total printing cost.
		///</summary>
		protected decimal  _totalcost;
		#endregion
		
		#region _color
		///<summary>
		/// Printer supports color or not.(Y/N/E[supported extension color])
		///</summary>
		protected string _color;
		#endregion
		
		#region _ismonitored
		///<summary>
		/// Printer is monitored or not.(Y/N)
		///</summary>
		protected string _ismonitored;
		#endregion
		
		#region _isdeleted
		///<summary>
		/// Printer is deleted or not.(Y/N)
		///</summary>
		protected string _isdeleted;
		#endregion
		
		#region _configid
		///<summary>
		/// Printer's configuration ID.
		///</summary>
		protected int _configid;
		#endregion
		
		#region _issaveimg
		///<summary>
		/// Printer is able to save image or not.(Y/N)
		///</summary>
		protected string _issaveimg;
		#endregion
		
		#region _issaveraw
		///<summary>
		/// Printer is able to save raw data.(Y/N)
		///</summary>
		protected string _issaveraw;
		#endregion
		
		#region _dpi
		///<summary>
		/// Printer's scanning quality(dpi).
		///</summary>
		protected int _dpi;
		#endregion
		
		#region _ismanualaudit
		///<summary>
		/// Printer is able to manual auditing or not.(Y/N)
		///</summary>
        protected string _ismanualaudit;
        #endregion

        #region _mfpsn
        ///<summary>
        /// Printer MFP SN.
        ///</summary>
        protected string _mfpsn;
        #endregion

        #region _iscopyconfigfee
        ///<summary>
        /// Printer's configuration  is able to be copied or not.(Y/N)
        ///</summary>
        protected string _iscopyconfigfee;
		#endregion

        #region _printertype
        ///<summary>
        /// Printer's type.
        ///</summary>
        protected string _printertype;
        #endregion

        #region _printerip
        ///<summary>
        /// Printer's IP.
        ///</summary>
        protected string _printerip;
        #endregion
		

        #region _cardreaderuri
        ///<summary>
        /// CardReader's URI.
        ///</summary>
        protected string _cardreaderuri;
        #endregion

        #region _cardreadertype
        ///<summary>
        /// Printer's Card Reader type.
        ///</summary>
        protected string _cardreadertype;
        #endregion

        #region _isclientaudit
        ///<summary>
        /// Printer is able to client auditing or not.(Y/N)
        ///</summary>
        protected string _isclientaudit;
        #endregion
		
        #region _iscardaudit
		///<summary>
		/// Printer is able to card auditing or not.(Y/N)
		///</summary>
		protected string _iscardaudit;
		#endregion

        #region _iscardlogin
        ///<summary>
        /// Printer is able to card login or not.(Y/N)
        ///</summary>
        protected string _iscardlogin;
        #endregion

		#region _isfollowme
		///<summary>
		/// Printer is able to follow me or not.(Y/N)
		///</summary>
		protected string _isfollowme;
		#endregion
		
		#region _isaudit
		///<summary>
		/// Printer is able to  auditing or not.(Y/N)
		///</summary>
		protected string _isaudit;
		#endregion
		
		#region _uda01
		///<summary>
		/// User define area 01.
		///</summary>
		protected string _uda01;
		#endregion
		
		#region _uda02
		///<summary>
		/// User define area 02.
		///</summary>
		protected string _uda02;
		#endregion
		
		#region _uda03
		///<summary>
		/// User define area 03.
		///</summary>
		protected string _uda03;
		#endregion
		
		#region _uda04
		///<summary>
		/// User define area 04.
		///</summary>
		protected string _uda04;
		#endregion
		
		#region _uda05
		///<summary>
		/// User define area 05.
		///</summary>
		protected string _uda05;
		#endregion
		
		#region _uda06
		///<summary>
		/// User define area 06.
		///</summary>
		protected string _uda06;
		#endregion
		
		#region _uda07
		///<summary>
		/// User define area 07.
		///</summary>
		protected string _uda07;
		#endregion
		
		#region _uda08
		///<summary>
		/// User define area 08.
		///</summary>
		protected string _uda08;
		#endregion
		
		#region _uda09
		///<summary>
		/// User define area 09.
		///</summary>
		protected string _uda09;
		#endregion
		
		#region _uda10
		///<summary>
		/// User define area 10.
		///</summary>
		protected string _uda10;
		#endregion

        #region _printerGroupID
        ///<summary>
        /// Printer is belongs to which group.
        ///</summary>
        protected string _printerGroupID;
        #endregion

        #region _isvirtualprinter
        ///<summary>
        /// Printer is a virtual printer or not.(Y/N)
        ///</summary>
        protected string _isvirtualprinter;
        #endregion

        #region _vprinterGroupid
        ///<summary>
        /// Printer belongs to which virtual printer group.
        ///</summary>
        protected string _vprinterGroupid;
        #endregion

        #region _xpswatermark
        ///<summary>
        /// Value of XPS watermark setting.
        ///</summary>
        protected string _xpswatermark;
        #endregion

        #region _xpsbanner
        ///<summary>
        /// Value of XPS Banner setting.
        ///</summary>
        protected string _xpsbanner;
        #endregion

        #region _xpswatermarkEnabled
        ///<summary>
        /// Value of XPS watermark setting is enabled or not.
        ///</summary>
        protected string _xpswatermarkEnabled;
        #endregion

        #region _xpsbannerEnabled
        ///<summary>
        /// Value of XPS Banner setting is enabled or not.
        ///</summary>
        protected string _xpsbannerEnabled;
        #endregion

        #region _keywordAudit
        ///<summary>
        /// Printer keyword auditing value.
        ///</summary>
        protected string _keywordAudit;
        #endregion

        #region _ctdenykeyword
        ///<summary>
        /// Value of deny keywords.
        ///</summary>
        protected string _ctdenykeyword;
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

        #region _TopAccessUserName
        /// <summary>
        /// Value of TopAccess user name
        /// </summary>
        protected string _TopAccessUserName;
        #endregion

        #region _TopAccessPassword
        /// <summary>
        /// Value of TopAccess password
        /// </summary>
        protected string _TopAccessPassword;
        #endregion

        #region _ValidationMode
        /// <summary>
        /// Value of Validation Mode
        /// </summary>
        protected string _ValidationMode;
        #endregion

        #region _KMPassword
        /// <summary>
        /// Value of KonicaMinolta Password
        /// </summary>
        protected string _KMPassword;
        #endregion

        #region _isUniversalDriverUserAudit
        /// <summary>
        /// Value of is universal driver user auditing
        /// </summary>
        protected string _isUniversalDriverUserAudit;
        #endregion

        #region _CardIdParser
        /// <summary>
        /// Value of Card Id Parser 
        /// </summary>
        protected string _CardIdParser;
        #endregion

        #endregion

	} // End of Entity PrintersEntity.	
    #endregion
    #region PrintersEntityCollection		
	/// <summary>
    /// Represents a collection of PrintersEntityy objects.
    /// </summary>
    [Serializable]
    public class PrintersEntityCollection : IPrintersEntityCollection, ICollection, IEnumerable
	{			
		#region Data Member
        /// <summary>
        /// Private instance of an internal list to contain the items of this collection.
        /// </summary>
        private IList<PrintersEntity> _arrayInternal;
		#endregion	

		#region Constructors
		/// <summary> 
        /// Default constructor.
        /// </summary>
        public PrintersEntityCollection()
		{
			_arrayInternal = new List<PrintersEntity>();
		}
        /// <summary> 
        /// Constructor that takes another instance.
        /// </summary>
        public PrintersEntityCollection(IList<PrintersEntity> pSource)
		{
			// The given list is wrapped, not copied, so later changes made through either this
			// collection or the caller's list show up in both; null gives an empty list.
			_arrayInternal = pSource;
			if(_arrayInternal == null)
			{
				_arrayInternal = new List<PrintersEntity>();
			}
		}

		#endregion		
		#region Public Properties	
        /// <summary>
        /// Gets or sets the <see cref="PrintersEntity"/> at the specified index.
        /// </summary>
		public PrintersEntity this[int index]
		{
			get { return ((PrintersEntity)_arrayInternal[index]); }
			// The indexer setter replaces an element in place and does not check for null entries.
			set { _arrayInternal[index] = ((PrintersEntity)value); }
		}	
        /// <summary>
        /// Gets the number of elements actually contained in the PrintersEntityCollection.
        /// </summary>
        public int Count
        {
            get { return _arrayInternal.Count; }
        }
        /// <summary>
        /// Gets a value indicating whether access to the PrintersEntityCollection is synchronized (thread safe).
        /// </summary>
        public bool IsSynchronized
        {
            get { return false; }
        }
        /// <summary>
        /// Gets an object that can be used to synchronize access to the PrintersEntityCollection.
        /// </summary>
        public object SyncRoot
        {
            // SyncRoot is the wrapped list itself, so callers locking on it share the lock with
            // any other code that locks the same list.
            get { return _arrayInternal; }
        }
		#endregion
	
		#region Public Methods
		/// <summary>
        /// Copies the entire PrintersEntityCollection to a compatible one-dimensional System.Array, starting at the specified index of the target array.
        /// </summary>
		/// <param name="array">An System.Array that represents the collection.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(System.Array array, int index)
        {
            // The cast to PrintersEntity[] throws InvalidCastException for any other array type,
            // including object[], even though ICollection.CopyTo accepts any array.
            _arrayInternal.CopyTo((PrintersEntity[])array, index);
        }
        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns>The enumerator.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			// Enumerates the live list; adding or removing items during a foreach throws
			// InvalidOperationException from the underlying List.
			return _arrayInternal.GetEnumerator(); 
		}
		#endregion		
		
		#region Casting Methods
        /// <summary>
        /// Add an PrintersEntity item to the PrintersEntityCollection.
        /// </summary>
        /// <param name="pPrintersEntity">The PrintersEntity item to add.</param>
		public void Add(PrintersEntity pPrintersEntity)
		{
			// Nulls and duplicates are accepted; the same instance can appear more than once.
			_arrayInternal.Add((PrintersEntity)(pPrintersEntity));
		}
        /// <summary>
        /// Clear the PrintersEntityCollection.
        /// </summary>
        public void Clear()
        {
            _arrayInternal.Clear();
        }
		
        /// <summary>
        /// Returns the list.
        /// </summary>
        public IList<PrintersEntity> GetList()
        {
            // Returns the internal list itself, not a copy, so edits to it change this collection.
            return _arrayInternal;
        }
		#endregion
		
	} // End of Entity PrintersEntityCollection.
    #endregion
}
