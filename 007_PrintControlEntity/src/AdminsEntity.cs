/*
 * Holds one administrator record as a serializable object whose properties check string lengths
 * and record edits. The constructor copies its arguments straight into the backing fields. Each
 * property setter first checks its length limit and then ORs a change test into the shared
 * _bIsChanged flag. The flag therefore shows whether any property has been given a different value
 * since construction.
 */
using System;
using System.Xml.Serialization;

namespace PrintControl.Entity
{	
	/// Represents the entity object for 'Admins'.
	[System.Serializable]
	public class AdminsEntity : IAdminsEntity
	{
		public AdminsEntity() {}

		public AdminsEntity(
			string pAdminName,
			string pAdminPWD,
			string pRealName,
			int pIsDisabled,
			int pIsAdmin,
			System.DateTime pLastLoginDttm) 
		{ 
			// These are direct field assignments that skip the setters, so an argument longer than
			// its limit is stored without an exception and _bIsChanged stays false.
			_adminname = pAdminName;
			_adminpwd = pAdminPWD;
			_realname = pRealName;
			_isdisabled = pIsDisabled;
			_isadmin = pIsAdmin;
			_lastlogindttm = pLastLoginDttm;
		}
															
		protected string _adminname;

		/// <summary>	
		/// Gets/Sets the value of AdminName	
		/// </summary>
		public virtual string AdminName
		{
			get { return _adminname; }
			set 
			{ 
				// A null name passes the check. A 51-character name throws before anything is
				// stored, so the field and the change flag both keep their old values.
				if(value != null && value.Length > 50)
				{ 
					throw new System.ArgumentOutOfRangeException("AdminName", "AdminName value, cannot contain more than 50 characters");
				} 
				// String != compares contents, so assigning an equal string leaves the flag as it
				// was. Because of |=, once the flag is true these setters never turn it back to
				// false.
				_bIsChanged |= (_adminname != value);
				_adminname = value;
			}
		}
								
		protected string _adminpwd;

		/// <summary>	
		/// Gets/Sets the value of AdminPWD	
		/// </summary>
		public virtual string AdminPWD
		{
			get { return _adminpwd; }
			set 
			{ 
				if(value != null && value.Length > 100)
				{ 
					throw new System.ArgumentOutOfRangeException("AdminPWD", "AdminPWD value, cannot contain more than 100 characters");
				} 
				_bIsChanged |= (_adminpwd != value);
				_adminpwd = value;
			}
		}
								
		protected string _realname;

		/// <summary>	
		/// Gets/Sets the value of RealName	
		/// </summary>
		public virtual string RealName
		{
			get { return _realname; }
			set 
			{ 
				if(value != null && value.Length > 50)
				{ 
					throw new System.ArgumentOutOfRangeException("RealName", "RealName value, cannot contain more than 50 characters");
				} 
				_bIsChanged |= (_realname != value);
				_realname = value;
			}
		}
								
		protected int _isdisabled;

		/// <summary>	
		/// Gets/Sets the value of IsDisabled	
		/// </summary>
		public virtual int IsDisabled
		{
			get { return _isdisabled; }
			set 
			{ 
				_bIsChanged |= (!_isdisabled.Equals(value));
				_isdisabled = value;
			}
		}
								
		protected int _isadmin;

		/// <summary>	
		/// Gets/Sets the value of IsAdmin	
		/// </summary>
		public virtual int IsAdmin
		{
			get { return _isadmin; }
			set 
			{ 
				_bIsChanged |= (!_isadmin.Equals(value));
				_isadmin = value;
			}
		}
								
		protected System.DateTime _lastlogindttm;

		/// <summary>	
		/// Gets/Sets the value of LastLoginDttm	
		/// </summary>
		public virtual System.DateTime LastLoginDttm
		{
			get { return _lastlogindttm; }
			set 
			{ 
				// DateTime.Equals compares ticks, so assigning the same instant again does not
				// mark the entity changed.
				_bIsChanged |= (!_lastlogindttm.Equals(value));
				_lastlogindttm = value;
			}
		}
						
		protected bool _bIsDeleted;
		protected bool _bIsChanged;

	} // End of Class
}
