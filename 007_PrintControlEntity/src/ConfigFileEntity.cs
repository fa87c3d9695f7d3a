/*
 * Holds one set of file rules and tracks whether any of them changed after construction. Every
 * setter compares the old and new value and ORs the result into the shared _bIsChanged flag. The
 * flag can only go from false to true, and no code here resets it. The two string setters throw
 * ArgumentOutOfRangeException for a value that is too long, before the field or the flag is
 * touched. The constructors write fields directly, so they skip both the length checks and the
 * tracking.
 */
using System;

namespace PrintControl.Entity
{
	[Serializable]
	public class ConfigFileEntity : IConfigFileEntity
	{
		protected int _configid;
		protected string _allowordenyallfile;
		protected decimal _maxfilesize;
		protected decimal _maxpages;
		protected decimal _maxcost;
		protected string _denykeywords;
		protected bool _bIsDeleted;
		/// <summary>
		/// For example, setting MaxPages from 10 to 10 leaves this false, while setting it from 10
		/// to 12 makes it true for good.
		/// </summary>
		protected bool _bIsChanged;
		public ConfigFileEntity()
		{
		}

		public ConfigFileEntity(int pConfigID, string pAllowOrDenyAllFile, decimal pMaxFileSize, decimal pMaxPages, decimal pMaxCost, string pDenyKeywords)
		{
			this._configid = pConfigID;
			this._allowordenyallfile = pAllowOrDenyAllFile;
			this._maxfilesize = pMaxFileSize;
			this._maxpages = pMaxPages;
			this._maxcost = pMaxCost;
			this._denykeywords = pDenyKeywords;
		}
		
		public ConfigFileEntity(int pConfigID)
		{
			this._configid = pConfigID;
		}

		public virtual int ConfigID
		{
			get { return _configid; }
			set 
			{ 
				_bIsChanged |= (this._configid != value); 
				this._configid = value;
			}
		}
		public virtual string AllowOrDenyAllFile
		{
			get { return _allowordenyallfile; }
			set 
			{ 
				
				// Null and strings of zero or one character pass, and a two-character value
				// throws.
				if(value != null && value.Length > 1)
				{
					throw new System.ArgumentOutOfRangeException("AllowOrDenyAllFile", "AllowOrDenyAllFile value, cannot contain more than 1 characters");
				}
				
				_bIsChanged |= (this._allowordenyallfile != value); 
				this._allowordenyallfile = value;
			}
		}
		public virtual decimal MaxFileSize
		{
			get { return _maxfilesize; }
			set 
			{ 
				_bIsChanged |= (this._maxfilesize != value); 
				this._maxfilesize = value;
			}
		}
		public virtual decimal MaxPages
		{
			get { return _maxpages; }
			set 
			{ 
				_bIsChanged |= (this._maxpages != value); 
				this._maxpages = value;
			}
		}
		public virtual decimal MaxCost
		{
			get { return _maxcost; }
			set 
			{ 
				_bIsChanged |= (this._maxcost != value); 
				this._maxcost = value;
			}
		}
		public virtual string DenyKeywords
		{
			get { return _denykeywords; }
			set 
			{ 
				
				if(value != null && value.Length > 1000)
				{
					throw new System.ArgumentOutOfRangeException("DenyKeywords", "DenyKeywords value, cannot contain more than 1000 characters");
				}
				
				_bIsChanged |= (this._denykeywords != value); 
				this._denykeywords = value;
			}
		}
	}
}
