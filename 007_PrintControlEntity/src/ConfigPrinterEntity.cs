/*
 * Holds one configuration's allow-or-deny-all-printer code, a string of at most one character,
 * keyed by a configuration ID, with the sticky _bIsChanged flag that each setter ORs into.
 */
using System;
using PrintControl.Entity;

namespace PrintControl.Entity
{
	[Serializable]
	public class ConfigPrinterEntity : IConfigPrinterEntity
	{
		#region Private members

		#region fields
		protected int _configid;
		protected string _allowordenyallprinter;
		
		protected bool _bIsDeleted;
		protected bool _bIsChanged;
		#endregion
		#endregion

		#region Constructors
		public ConfigPrinterEntity()
		{
		}

		public ConfigPrinterEntity(int pConfigID, string pAllowOrDenyAllPrinter)
		{
			_configid = pConfigID;
			_allowordenyallprinter = pAllowOrDenyAllPrinter;
		}
		/// <summary>
		/// AllowOrDenyAllPrinter stays null and the change flag stays false, since constructors
		/// write fields directly.
		/// </summary>
		public ConfigPrinterEntity(int pConfigID)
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

		/// <summary>maps the SQL column AllowOrDenyAllPrinter</summary>
		public virtual string AllowOrDenyAllPrinter
		{
			get { return _allowordenyallprinter; }
			set
			{
				// Only the throw depends on the length test; null, empty and one-character values
				// are all stored and compared for the flag, and longer values throw.
				if(value != null)
					if(value.Length > 1) throw new ArgumentOutOfRangeException("AllowOrDenyAllPrinter", "AllowOrDenyAllPrinter value, cannot contain more than 1 characters");
					_bIsChanged |= (_allowordenyallprinter != value); _allowordenyallprinter = value;
			}
		}

		#endregion
	}
}
