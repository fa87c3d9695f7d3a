/*
 * Holds one paper-type row: an integer ID, code, name, decimal width and height, a size level and
 * a one-character IsDeleted string. String setters enforce maximum lengths of 20, 50, 5 and 1
 * characters by throwing ArgumentOutOfRangeException, and every setter ORs a difference test into
 * the sticky _bIsChanged flag. The constructor fills every field except the ID directly, skipping
 * those checks.
 */
using System;
using PrintControl.Entity;

namespace PrintControl.Entity
{
	[Serializable]
	public class PaperTypesEntity : IPaperTypesEntity
	{
		#region Private members

		#region fields
		protected int _papertypeid;
		protected string _papertypecode;
		protected string _papertypename;
		protected decimal _paperwidth;
		protected decimal _paperheight;
		protected string _sizelevel;
		protected string _isdeleted;
		
		/// <summary>
		/// A separate boolean from the IsDeleted string property; setting IsDeleted does not change
		/// it.
		/// </summary>
		protected bool _bIsDeleted;
		protected bool _bIsChanged;
		#endregion

		#endregion

		#region Constructors
		public PaperTypesEntity()
		{
		}

		/// <summary>
		/// PaperTypeID is left at 0, and an over-long code or name passed here is stored without
		/// the length checks the setters apply.
		/// </summary>
		public PaperTypesEntity(string pPaperTypeCode, string pPaperTypeName, decimal pPaperWidth, decimal pPaperHeight, string pSizeLevel, string pIsDeleted)
		{
			_papertypecode = pPaperTypeCode;
			_papertypename = pPaperTypeName;
			_paperwidth = pPaperWidth;
			_paperheight = pPaperHeight;
			_sizelevel = pSizeLevel;
			_isdeleted = pIsDeleted;
		}
		#endregion
				
		#region Public properties
		public virtual int PaperTypeID
		{
			get { return _papertypeid; }
			set { _bIsChanged |= (_papertypeid != value); _papertypeid = value; }
		}

		/// <summary>maps the SQL column PaperTypeCode</summary>
		public virtual string PaperTypeCode
		{
			get { return _papertypecode; }
			set
			{
				// Only the throw depends on the length test: a 20-character code is stored, a
				// 21-character one throws with field and flag unchanged, and null is stored.
				if(value != null)
					if(value.Length > 20) throw new ArgumentOutOfRangeException("PaperTypeCode", "PaperTypeCode value, cannot contain more than 20 characters");
					_bIsChanged |= (_papertypecode != value); _papertypecode = value;
			}
		}

		/// <summary>maps the SQL column PaperTypeName</summary>
		public virtual string PaperTypeName
		{
			get { return _papertypename; }
			set
			{
				if(value != null)
					if(value.Length > 50) throw new ArgumentOutOfRangeException("PaperTypeName", "PaperTypeName value, cannot contain more than 50 characters");
					_bIsChanged |= (_papertypename != value); _papertypename = value;
			}
		}
		
		/// <summary>maps the SQL column PaperWidth</summary>
		public virtual decimal PaperWidth
		{
			get { return _paperwidth; }
			set { _bIsChanged |= (_paperwidth != value); _paperwidth = value; }
		}
		
		/// <summary>maps the SQL column PaperHeight</summary>
		public virtual decimal PaperHeight
		{
			get { return _paperheight; }
			set { _bIsChanged |= (_paperheight != value); _paperheight = value; }
		}

		/// <summary>maps the SQL column SizeLevel</summary>
		public virtual string SizeLevel
		{
			get { return _sizelevel; }
			set
			{
				// The limit is 5 characters, so "LARGE" fits and "LARGER" (6) throws.
				if(value != null)
					if(value.Length > 5) throw new ArgumentOutOfRangeException("SizeLevel", "SizeLevel value, cannot contain more than 5 characters");
					_bIsChanged |= (_sizelevel != value); _sizelevel = value;
			}
		}
		
		/// <summary>maps the SQL column IsDeleted</summary>
		public virtual string IsDeleted
		{
			get { return _isdeleted; }
			set
			{
				if(value != null)
					if(value.Length > 1) throw new ArgumentOutOfRangeException("IsDeleted", "IsDeleted value, cannot contain more than 1 characters");
					_bIsChanged |= (_isdeleted != value); _isdeleted = value;
			}
		}

		#endregion
	}
}
