/*
 * Holds per-configuration function switches as six one-character strings plus a configuration ID,
 * and records edits in a dirty flag. Every property setter compares the new value with the stored
 * one and ORs the result into _bIsChanged, so the flag turns true on the first real change and no
 * setter clears it. The constructors assign fields directly, so they neither run the length checks
 * nor mark the object changed.
 */
using System;
using PrintControl.Entity;

namespace PrintControl.Entity
{
	[Serializable]
	public class ConfigFunctionEntity : IConfigFunctionEntity
	{
		#region Private members

		#region fields
		protected int _configid;
		protected string _colorcopy;
		protected string _monocopy;
		protected string _colorprint;
		protected string _monoprint;
		protected string _scan;
		protected string _fax;
		
		protected bool _bIsDeleted;
		/// <summary>
		/// The flag is sticky: setting ColorCopy from "N" to "Y" makes it true, and setting it back
		/// to "N" leaves it true. Assigning an equal value, "Y" over "Y", changes nothing, because
		/// string != compares contents.
		/// </summary>
		protected bool _bIsChanged;
		#endregion
		#endregion

		#region Constructors
		public ConfigFunctionEntity()
		{
		}

		public ConfigFunctionEntity(int pConfigID, string pColorCopy, string pMonoCopy, string pColorPrint, string pMonoPrint, string pScan, string pFax)
		{
			_configid = pConfigID;
			_colorcopy = pColorCopy;
			_monocopy = pMonoCopy;
			_colorprint = pColorPrint;
			_monoprint = pMonoPrint;
			_scan = pScan;
			_fax = pFax;
		}
		#endregion
				
		#region Public properties
		public virtual int ConfigID
		{
			get { return _configid; }
			set { _bIsChanged |= (_configid != value); _configid = value; }
		}

		/// <summary>maps the SQL column ColorCopy</summary>
		public virtual string ColorCopy
		{
			get { return _colorcopy; }
			set
			{
				// Like the other string setters, only the throw is guarded by the length test, so
				// null and empty strings are stored and null over "Y" counts as a change. A value
				// longer than one character throws ArgumentOutOfRangeException before the field or
				// flag is touched.
				if(value != null)
					if(value.Length > 1) throw new ArgumentOutOfRangeException("ColorCopy", "ColorCopy value, cannot contain more than 1 characters");
					_bIsChanged |= (_colorcopy != value); _colorcopy = value;
			}
		}

		/// <summary>maps the SQL column MonoCopy</summary>
		public virtual string MonoCopy
		{
			get { return _monocopy; }
			set
			{
				if(value != null)
					if(value.Length > 1) throw new ArgumentOutOfRangeException("MonoCopy", "MonoCopy value, cannot contain more than 1 characters");
					_bIsChanged |= (_monocopy != value); _monocopy = value;
			}
		}

		/// <summary>maps the SQL column ColorPrint</summary>
		public virtual string ColorPrint
		{
			get { return _colorprint; }
			set
			{
				if(value != null)
					if(value.Length > 1) throw new ArgumentOutOfRangeException("ColorPrint", "ColorPrint value, cannot contain more than 1 characters");
					_bIsChanged |= (_colorprint != value); _colorprint = value;
			}
		}

		/// <summary>maps the SQL column MonoPrint</summary>
		public virtual string MonoPrint
		{
			get { return _monoprint; }
			set
			{
				if(value != null)
					if(value.Length > 1) throw new ArgumentOutOfRangeException("MonoPrint", "MonoPrint value, cannot contain more than 1 characters");
					_bIsChanged |= (_monoprint != value); _monoprint = value;
			}
		}

		/// <summary>maps the SQL column Scan</summary>
		public virtual string Scan
		{
			get { return _scan; }
			set
			{
				if(value != null)
					if(value.Length > 1) throw new ArgumentOutOfRangeException("Scan", "Scan value, cannot contain more than 1 characters");
					_bIsChanged |= (_scan != value); _scan = value;
			}
		}

		/// <summary>maps the SQL column Fax</summary>
		public virtual string Fax
		{
			get { return _fax; }
			set
			{
				if(value != null)
					if(value.Length > 1) throw new ArgumentOutOfRangeException("Fax", "Fax value, cannot contain more than 1 characters");
					_bIsChanged |= (_fax != value); _fax = value;
			}
		}

		#endregion
	}
}
