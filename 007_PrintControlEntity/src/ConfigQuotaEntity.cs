/*
 * Holds one configuration's quota settings: decimal amounts for the quota, the over limit and four
 * further values (ColorPrintValue, MonoPrintValue, ColorCopyValue, MonoCopyValue), plus three
 * one-character string codes. Each setter ORs whether its value differs into _bIsChanged, so the
 * flag records that some property changed and stays set afterwards. The string setters reject more
 * than one character; the decimal setters take any value, negatives included. The constructors
 * write fields directly, bypassing both the checks and the flag.
 */
using System;
using PrintControl.Entity;

namespace PrintControl.Entity
{
	[Serializable]
	public class ConfigQuotaEntity : IConfigQuotaEntity
	{
		#region Private members

		#region fields
		protected int _configid;
		protected decimal _quotavalue;
		protected string _quotatype;
		protected string _allowover;
		protected string _overtype;
		protected decimal _maxover;
		protected decimal _colorprintvalue;
		protected decimal _monoprintvalue;
		protected decimal _colorcopyvalue;
		protected decimal _monocopyvalue;
		
		protected bool _bIsDeleted;
		/// <summary>
		/// Set by every setter whose new value differs from the old one; no setter resets it, so an
		/// object reads as unchanged only until the first differing assignment.
		/// </summary>
		protected bool _bIsChanged;
		#endregion
		#endregion

		#region Constructors
		public ConfigQuotaEntity()
		{
		}

		public ConfigQuotaEntity(int pConfigID, decimal pQuotaValue, string pQuotaType, string pAllowOver, string pOverType, decimal pMaxOver, decimal pColorPrintValue, decimal pMonoPrintValue, decimal pColorCopyValue, decimal pMonoCopyValue)
		{
			_configid = pConfigID;
			_quotavalue = pQuotaValue;
			_quotatype = pQuotaType;
			_allowover = pAllowOver;
			_overtype = pOverType;
			_maxover = pMaxOver;
			_colorprintvalue = pColorPrintValue;
			_monoprintvalue = pMonoPrintValue;
			_colorcopyvalue = pColorCopyValue;
			_monocopyvalue = pMonoCopyValue;
		}
		/// <summary>
		/// Only the ID is set: every decimal stays 0, every string code stays null, and the change
		/// flag stays false until a setter runs.
		/// </summary>
		public ConfigQuotaEntity(int pConfigID)
		{
			_configid = pConfigID;
		}
		#endregion
				
		#region Public properties
		public virtual int ConfigID
		{
			get { return _configid; }
			set { _bIsChanged |= (_configid != value); _configid = value; }
		}
		
		/// <summary>maps the SQL column QuotaValue</summary>
		public virtual decimal QuotaValue
		{
			get { return _quotavalue; }
			// decimal != compares numeric value, not scale, so setting 5.00 over a stored 5.0 does
			// not mark the object changed, while going from 5.0 to 5.1 does.
			set { _bIsChanged |= (_quotavalue != value); _quotavalue = value; }
		}

		/// <summary>maps the SQL column QuotaType</summary>
		public virtual string QuotaType
		{
			get { return _quotatype; }
			set
			{
				// Without braces only the throw is guarded; null, empty and one-character codes
				// are all assigned, and "AB" throws ArgumentOutOfRangeException with the field
				// unchanged.
				if(value != null)
					if(value.Length > 1) throw new ArgumentOutOfRangeException("QuotaType", "QuotaType value, cannot contain more than 1 characters");
					_bIsChanged |= (_quotatype != value); _quotatype = value;
			}
		}

		/// <summary>maps the SQL column AllowOver</summary>
		public virtual string AllowOver
		{
			get { return _allowover; }
			set
			{
				if(value != null)
					if(value.Length > 1) throw new ArgumentOutOfRangeException("AllowOver", "AllowOver value, cannot contain more than 1 characters");
					_bIsChanged |= (_allowover != value); _allowover = value;
			}
		}

		/// <summary>maps the SQL column OverType</summary>
		public virtual string OverType
		{
			get { return _overtype; }
			set
			{
				if(value != null)
					if(value.Length > 1) throw new ArgumentOutOfRangeException("OverType", "OverType value, cannot contain more than 1 characters");
					_bIsChanged |= (_overtype != value); _overtype = value;
			}
		}
		
		/// <summary>maps the SQL column MaxOver</summary>
		public virtual decimal MaxOver
		{
			get { return _maxover; }
			set { _bIsChanged |= (_maxover != value); _maxover = value; }
		}
		
		/// <summary>maps the SQL column ColorPrintValue</summary>
		public virtual decimal ColorPrintValue
		{
			get { return _colorprintvalue; }
			set { _bIsChanged |= (_colorprintvalue != value); _colorprintvalue = value; }
		}
		
		/// <summary>maps the SQL column MonoPrintValue</summary>
		public virtual decimal MonoPrintValue
		{
			get { return _monoprintvalue; }
			set { _bIsChanged |= (_monoprintvalue != value); _monoprintvalue = value; }
		}
		
		/// <summary>maps the SQL column ColorCopyValue</summary>
		public virtual decimal ColorCopyValue
		{
			get { return _colorcopyvalue; }
			set { _bIsChanged |= (_colorcopyvalue != value); _colorcopyvalue = value; }
		}
		
		/// <summary>maps the SQL column MonoCopyValue</summary>
		public virtual decimal MonoCopyValue
		{
			get { return _monocopyvalue; }
			set { _bIsChanged |= (_monocopyvalue != value); _monocopyvalue = value; }
		}

		#endregion
	}
}
