/*
 * Carries one reading of a printer's counters: an id, a timestamp, a printer address string and
 * ten integer counts. Its setters store values as given and keep no changed flag, and the only
 * check is the 20-character limit on PrinterIP. Nothing here relates the counts to each other, so
 * the totals are whatever the caller supplies.
 */
using System;

namespace PrintControl.Entity
{
	[Serializable]
	public class PrintCountInfoEntity : IPrintCountInfoEntity
	{
		/// <summary>
		/// No constructor parameter fills _id, so it stays 0 until the id setter runs.
		/// </summary>
		protected int _id;
		protected DateTime _HistoryTime;
		protected string _printerip;
		protected int _PtrColorCopyCount;
		protected int _PtrColorPrintCount;
		protected int _PtrColorTotalCount;
		protected int _PtrDuplexCount;
		protected int _PtrFaxCount;
		protected int _PtrMonoCopyCount;
		protected int _PtrMonoPrintCount;
		protected int _PtrMonoTotalCount;
		protected int _PtrScanCount;
		protected int _PtrTotalCount;
		public PrintCountInfoEntity()
		{
		}

		/// <summary>
		/// Assigns fields directly, so a PrinterIP longer than 20 characters is accepted here even
		/// though the setter would reject it.
		/// </summary>
		public PrintCountInfoEntity(DateTime historyTime, string printerip, int PtrColorCopyCount, int PtrColorPrintCount, int PtrColorTotalCount, int PtrDuplexCount, int PtrFaxCount, int PtrMonoCopyCount, int PtrMonoPrintCount, int PtrMonoTotalCount, int PtrScanCount, int PtrTotalCount)
		{
			this._HistoryTime = historyTime;
			this._printerip = printerip;
			this._PtrColorCopyCount = PtrColorCopyCount;
			this._PtrColorPrintCount = PtrColorPrintCount;
			this._PtrColorTotalCount = PtrColorTotalCount;
			this._PtrDuplexCount = PtrDuplexCount;
			this._PtrFaxCount = PtrFaxCount;
			this._PtrMonoCopyCount = PtrMonoCopyCount;
			this._PtrMonoPrintCount = PtrMonoPrintCount;
			this._PtrMonoTotalCount = PtrMonoTotalCount;
			this._PtrScanCount = PtrScanCount;
			this._PtrTotalCount = PtrTotalCount;
		}

		public virtual int id
		{
			get { return _id; }
			set 
			{ 
				
				
				this._id = value;
			}
		}
		/// <summary>
		/// DateTime is a value type, so an entity built by the parameterless constructor reports
		/// DateTime.MinValue here, not null.
		/// </summary>
		public virtual DateTime HistoryTime
		{
			get { return _HistoryTime; }
			set 
			{ 
				
				
				this._HistoryTime = value;
			}
		}
		public virtual string PrinterIP
		{
			get { return _printerip; }
			set 
			{ 
				
				// Null passes. A 15-character string is stored, while a 21-character one throws
				// and leaves the old value in place.
				if(value != null && value.Length > 20)
				{
					throw new System.ArgumentOutOfRangeException("PrinterIP", "PrinterIP value, cannot contain more than 20 characters");
				}
				
				
				this._printerip = value;
			}
		}
		/// <summary>
		/// The count setters accept any int, including negative values.
		/// </summary>
		public virtual int PtrColorCopyCount
		{
			get { return _PtrColorCopyCount; }
			set 
			{ 
				
				
				this._PtrColorCopyCount = value;
			}
		}
		public virtual int PtrColorPrintCount
		{
			get { return _PtrColorPrintCount; }
			set 
			{ 
				
				
				this._PtrColorPrintCount = value;
			}
		}
		public virtual int PtrColorTotalCount
		{
			get { return _PtrColorTotalCount; }
			set 
			{ 
				
				
				this._PtrColorTotalCount = value;
			}
		}
		public virtual int PtrDuplexCount
		{
			get { return _PtrDuplexCount; }
			set 
			{ 
				
				
				this._PtrDuplexCount = value;
			}
		}
		public virtual int PtrFaxCount
		{
			get { return _PtrFaxCount; }
			set 
			{ 
				
				
				this._PtrFaxCount = value;
			}
		}
		public virtual int PtrMonoCopyCount
		{
			get { return _PtrMonoCopyCount; }
			set 
			{ 
				
				
				this._PtrMonoCopyCount = value;
			}
		}
		public virtual int PtrMonoPrintCount
		{
			get { return _PtrMonoPrintCount; }
			set 
			{ 
				
				
				this._PtrMonoPrintCount = value;
			}
		}
		public virtual int PtrMonoTotalCount
		{
			get { return _PtrMonoTotalCount; }
			set 
			{ 
				
				
				this._PtrMonoTotalCount = value;
			}
		}
		public virtual int PtrScanCount
		{
			get { return _PtrScanCount; }
			set 
			{ 
				
				
				this._PtrScanCount = value;
			}
		}
		/// <summary>
		/// PtrTotalCount is stored on its own and is not computed from the other counts.
		/// </summary>
		public virtual int PtrTotalCount
		{
			get { return _PtrTotalCount; }
			set 
			{ 
				
				
				this._PtrTotalCount = value;
			}
		}
	}
}
