/*
 * Represents one log entry with an id, a date and a text, and makes equality depend on the id
 * alone. Equals and GetHashCode both read only _syslogid, so entries with the same id compare
 * equal and hash alike whatever their date or text.
 */
using System;

namespace PrintControl.Entity
{
	[Serializable]
	public class SysLogsEntity : ISysLogsEntity
	{
		protected int _syslogid;
		protected DateTime _logdate;
		protected string _actiondesc;
		protected bool _bIsDeleted;
		protected bool _bIsChanged;
		public SysLogsEntity()
		{
		}

		public SysLogsEntity(DateTime pLogDate, string pActionDesc)
		{
			this._logdate = pLogDate;
			this._actiondesc = pActionDesc;
		}

		public virtual int SysLogid
		{
			get { return _syslogid; }
			set 
			{ 
				_bIsChanged |= (this._syslogid != value); 
				this._syslogid = value;
			}
		}
		public virtual DateTime LogDate
		{
			get { return _logdate; }
			set 
			{ 
				_bIsChanged |= (this._logdate != value); 
				this._logdate = value;
			}
		}
		public virtual string ActionDesc
		{
			get { return _actiondesc; }
			set 
			{ 
				
				if(value != null && value.Length > 1073741823)
				{
					throw new System.ArgumentOutOfRangeException("ActionDesc", "ActionDesc value, cannot contain more than 1073741823 characters");
				}
				
				_bIsChanged |= (this._actiondesc != value); 
				this._actiondesc = value;
			}
		}
#region DIRTY_RULES 
		public override Boolean Equals(Object obj)
		{
			if((Object)this == obj)
			{
				return true;
			}
			
			SysLogsEntity pSysLogsEntity = null;
			try
			{
				// A null obj casts to null and the method returns false below. An object of
				// another type throws InvalidCastException here, which is caught and turned into
				// false.
				pSysLogsEntity = (SysLogsEntity) obj;
			}
			catch(Exception)
			{
				return false;
			}
			
			if(pSysLogsEntity != null)
			{
				return (this._syslogid.Equals(pSysLogsEntity.SysLogid));
			}
			else
			{
				return false;
			}
		}
		
		public override int GetHashCode()
		{
			int hashCode = 57;
			hashCode *= 27 ;
			// 57 times 27 gives 1539, which is then multiplied by the id, since an int's hash is
			// its own value: id 2 gives 3078 and id 0 gives 0.
			hashCode *= this._syslogid.GetHashCode(); 
			return hashCode;
		}
#endregion
	}
}
