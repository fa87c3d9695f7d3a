/*
 * Pairs a printer name with a cost-center string, each capped at 50 characters by its setter, and
 * tracks edits in the sticky _bIsChanged flag. It has no numeric key field.
 */
using System;
using PrintControl.Entity;

namespace PrintControl.Entity
{
	[Serializable]
	public class PrinterCostCenterEntity : IPrinterCostCenterEntity
	{
		#region Private members

		#region fields
		protected string _printername;
		protected string _costcenter;
		
		protected bool _bIsDeleted;
		protected bool _bIsChanged;
		#endregion
		#endregion

		#region Constructors
		public PrinterCostCenterEntity()
		{
		}

		/// <summary>
		/// Stores both values directly, so the 50-character limits and the change flag apply only
		/// to later property assignments.
		/// </summary>
		public PrinterCostCenterEntity(string pPrinterName, string pCostCenter)
		{
			_printername = pPrinterName;
			_costcenter = pCostCenter;
		}
		#endregion
				
		#region Public properties

		/// <summary>maps the SQL column PrinterName</summary>
		public virtual string PrinterName
		{
			get { return _printername; }
			set
			{
				// Only the throw depends on the length test; null is stored and, when a name was
				// set before, counts as a change.
				if(value != null)
					if(value.Length > 50) throw new ArgumentOutOfRangeException("PrinterName", "PrinterName value, cannot contain more than 50 characters");
					_bIsChanged |= (_printername != value); _printername = value;
			}
		}

		/// <summary>maps the SQL column CostCenter</summary>
		public virtual string CostCenter
		{
			get { return _costcenter; }
			set
			{
				if(value != null)
					if(value.Length > 50) throw new ArgumentOutOfRangeException("CostCenter", "CostCenter value, cannot contain more than 50 characters");
					_bIsChanged |= (_costcenter != value); _costcenter = value;
			}
		}

		#endregion
	}
}
