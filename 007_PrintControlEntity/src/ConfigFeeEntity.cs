using System;
using System.Xml.Serialization;

namespace PrintControl.Entity
{	
	/// Represents the entity object for 'ConfigFee'.
	[System.Serializable]
	public class ConfigFeeEntity : IConfigFeeEntity
	{
		/// <summary>
		/// All fees start at zero and the mode strings start null.
		/// </summary>
		public ConfigFeeEntity() {}

		/// <summary>
		/// Assigns the fields directly, so the one-character limits on the mode fields are not
		/// checked and the change flag stays false.
		/// </summary>
		public ConfigFeeEntity(
			int pConfigID,
			string pSimpMode,
			decimal pFeePerPage,
			string pAdvMode,
			decimal pDuplexDown,
			string pDuplexDownType,
			decimal pGrayDefault,
			decimal pColorDefault,
			decimal pScanFee,
			decimal pFaxrFee,
			decimal pFaxsFee,
			decimal pPrintGrayDefault,
			decimal pPrintColorDefault,
			decimal pCopyGrayDefault,
			decimal pCopyColorDefault,
			decimal pScanGrayDefault,
			decimal pScanColorDefault) 
		{ 
			_configid = pConfigID;
			_simpmode = pSimpMode;
			_feeperpage = pFeePerPage;
			_advmode = pAdvMode;
			_duplexdown = pDuplexDown;
			_duplexdowntype = pDuplexDownType;
			_graydefault = pGrayDefault;
			_colordefault = pColorDefault;
			_scanfee = pScanFee;
			_faxrfee = pFaxrFee;
			_faxsfee = pFaxsFee;
			_printgraydefault = pPrintGrayDefault;
			_printcolordefault = pPrintColorDefault;
			_copygraydefault = pCopyGrayDefault;
			_copycolordefault = pCopyColorDefault;
			_scangraydefault = pScanGrayDefault;
			_scancolordefault = pScanColorDefault;
		}

		/// <summary>
		/// Only the key is set; every fee is zero and every mode string is null until assigned.
		/// </summary>
		public ConfigFeeEntity(
			int pConfigID) 
		{ 
			_configid = pConfigID;
		}
															
		protected int _configid;

		/// <summary>	
		/// Gets/Sets the value of ConfigID	
		/// </summary>
		public virtual int ConfigID
		{
			get { return _configid; }
			set 
			{ 
				// The flag is ORed, so it records whether any property was ever set to a different
				// value.
				_bIsChanged |= (!_configid.Equals(value));
				_configid = value;
			}
		}
								
		protected string _simpmode;

		/// <summary>	
		/// Gets/Sets the value of SimpMode	
		/// </summary>
		public virtual string SimpMode
		{
			get { return _simpmode; }
			set 
			{ 
				// The mode fields accept null, the empty string or one character; longer values
				// throw before the flag is touched.
				if(value != null && value.Length > 1)
				{ 
					throw new System.ArgumentOutOfRangeException("SimpMode", "SimpMode value, cannot contain more than 1 characters");
				} 
				_bIsChanged |= (_simpmode != value);
				_simpmode = value;
			}
		}
								
		protected decimal _feeperpage;

		/// <summary>	
		/// Gets/Sets the value of FeePerPage	
		/// </summary>
		public virtual decimal FeePerPage
		{
			get { return _feeperpage; }
			set 
			{ 
				// Decimal.Equals compares by value, so changing 0.5 to 0.50 is not counted as a
				// change.
				_bIsChanged |= (!_feeperpage.Equals(value));
				_feeperpage = value;
			}
		}
								
		protected string _advmode;

		/// <summary>	
		/// Gets/Sets the value of AdvMode	
		/// </summary>
		public virtual string AdvMode
		{
			get { return _advmode; }
			set 
			{ 
				if(value != null && value.Length > 1)
				{ 
					throw new System.ArgumentOutOfRangeException("AdvMode", "AdvMode value, cannot contain more than 1 characters");
				} 
				_bIsChanged |= (_advmode != value);
				_advmode = value;
			}
		}
								
		protected decimal _duplexdown;

		/// <summary>	
		/// Gets/Sets the value of DuplexDown	
		/// </summary>
		public virtual decimal DuplexDown
		{
			get { return _duplexdown; }
			set 
			{ 
				_bIsChanged |= (!_duplexdown.Equals(value));
				_duplexdown = value;
			}
		}
								
		protected string _duplexdowntype;

		/// <summary>	
		/// Gets/Sets the value of DuplexDownType	
		/// </summary>
		public virtual string DuplexDownType
		{
			get { return _duplexdowntype; }
			set 
			{ 
				// Same one-character limit as the other mode fields.
				if(value != null && value.Length > 1)
				{ 
					throw new System.ArgumentOutOfRangeException("DuplexDownType", "DuplexDownType value, cannot contain more than 1 characters");
				} 
				_bIsChanged |= (_duplexdowntype != value);
				_duplexdowntype = value;
			}
		}
								
		protected decimal _graydefault;

		/// <summary>	
		/// Gets/Sets the value of GrayDefault	
		/// </summary>
		public virtual decimal GrayDefault
		{
			get { return _graydefault; }
			set 
			{ 
				_bIsChanged |= (!_graydefault.Equals(value));
				_graydefault = value;
			}
		}
								
		protected decimal _colordefault;

		/// <summary>	
		/// Gets/Sets the value of ColorDefault	
		/// </summary>
		public virtual decimal ColorDefault
		{
			get { return _colordefault; }
			set 
			{ 
				_bIsChanged |= (!_colordefault.Equals(value));
				_colordefault = value;
			}
		}
								
		protected decimal _scanfee;

		/// <summary>	
		/// Gets/Sets the value of ScanFee	
		/// </summary>
		public virtual decimal ScanFee
		{
			get { return _scanfee; }
			set 
			{ 
				_bIsChanged |= (!_scanfee.Equals(value));
				_scanfee = value;
			}
		}
								
		protected decimal _faxrfee;

		/// <summary>	
		/// Gets/Sets the value of FaxrFee	
		/// </summary>
		public virtual decimal FaxrFee
		{
			get { return _faxrfee; }
			set 
			{ 
				_bIsChanged |= (!_faxrfee.Equals(value));
				_faxrfee = value;
			}
		}
								
		protected decimal _faxsfee;

		/// <summary>	
		/// Gets/Sets the value of FaxsFee	
		/// </summary>
		public virtual decimal FaxsFee
		{
			get { return _faxsfee; }
			set 
			{ 
				_bIsChanged |= (!_faxsfee.Equals(value));
				_faxsfee = value;
			}
		}
								
		protected decimal _printgraydefault;

		/// <summary>	
		/// Gets/Sets the value of PrintGrayDefault	
		/// </summary>
		public virtual decimal PrintGrayDefault
		{
			get { return _printgraydefault; }
			set 
			{ 
				_bIsChanged |= (!_printgraydefault.Equals(value));
				_printgraydefault = value;
			}
		}
								
		protected decimal _printcolordefault;

		/// <summary>	
		/// Gets/Sets the value of PrintColorDefault	
		/// </summary>
		public virtual decimal PrintColorDefault
		{
			get { return _printcolordefault; }
			set 
			{ 
				_bIsChanged |= (!_printcolordefault.Equals(value));
				_printcolordefault = value;
			}
		}
								
		protected decimal _copygraydefault;

		/// <summary>	
		/// Gets/Sets the value of CopyGrayDefault	
		/// </summary>
		public virtual decimal CopyGrayDefault
		{
			get { return _copygraydefault; }
			set 
			{ 
				_bIsChanged |= (!_copygraydefault.Equals(value));
				_copygraydefault = value;
			}
		}
								
		protected decimal _copycolordefault;

		/// <summary>	
		/// Gets/Sets the value of CopyColorDefault	
		/// </summary>
		public virtual decimal CopyColorDefault
		{
			get { return _copycolordefault; }
			set 
			{ 
				_bIsChanged |= (!_copycolordefault.Equals(value));
				_copycolordefault = value;
			}
		}
								
		protected decimal _scangraydefault;

		/// <summary>	
		/// Gets/Sets the value of ScanGrayDefault	
		/// </summary>
		public virtual decimal ScanGrayDefault
		{
			get { return _scangraydefault; }
			set 
			{ 
				_bIsChanged |= (!_scangraydefault.Equals(value));
				_scangraydefault = value;
			}
		}
								
		protected decimal _scancolordefault;

		/// <summary>	
		/// Gets/Sets the value of ScanColorDefault	
		/// </summary>
		public virtual decimal ScanColorDefault
		{
			get { return _scancolordefault; }
			set 
			{ 
				_bIsChanged |= (!_scancolordefault.Equals(value));
				_scancolordefault = value;
			}
		}
						
		/// <summary>
		/// Nothing in this class reads or writes this flag.
		/// </summary>
		protected bool _bIsDeleted;
		/// <summary>
		/// No member here resets or exposes this flag.
		/// </summary>
		protected bool _bIsChanged;

	} // End of Class
}
