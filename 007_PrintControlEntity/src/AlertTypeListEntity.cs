/*
 * Holds one alert-type row: an integer code and level plus an IsAlerted string limited to one
 * character, with no change tracking.
 */
using System;
using PrintControl.Entity;

namespace PrintControl.Entity
{
	[Serializable]
	public class AlertTypeListEntity : IAlertTypeListEntity
	{
		#region Private members

		#region fields

		protected int _alertCode;
													
		protected string _isAlerted;
													
		protected int _alertLevel;
		

		#endregion

		#endregion

		#region Constructors
		public AlertTypeListEntity()
		{
		}

		public AlertTypeListEntity(int alertCode, string isAlerted, int alertLevel)
		{
			_alertCode = alertCode;
			_isAlerted = isAlerted;
			_alertLevel = alertLevel;
		}
		#endregion
				
				
		#region Public properties
		public virtual int AlertCode
		{
			get { return _alertCode; }
			set { _alertCode = value; }
		}
		
		/// <summary>maps the SQL column isAlerted</summary>
		public virtual string IsAlerted
		{
			get { return _isAlerted; }
			set
			{
				// The nested if has no braces, so only the throw depends on the length test and
				// the assignment runs for every value that passes, null included. "Y" is stored,
				// "YN" (length 2) throws ArgumentOutOfRangeException, and null clears the field.
				// The constructor writes the field directly and skips this check.
				if(value != null)
					if(value.Length > 1) throw new ArgumentOutOfRangeException("IsAlerted", "IsAlerted value, cannot contain more than 1 characters");
					_isAlerted = value;
			}
		}
		
		/// <summary>maps the SQL column AlertLevel</summary>
		public virtual int AlertLevel
		{
			get { return _alertLevel; }
			set { _alertLevel = value; }
		}
		

		#endregion
	}
}
