using System;
using System.Xml.Serialization;

namespace PrintControl.Entity
{	
	/// Represents the entity object for 'AdminsRole'.
	[System.Serializable]
	public class AdminsRoleEntity : IAdminsRoleEntity
	{
		public AdminsRoleEntity() {}

		/// <summary>
		/// Sets the fields directly, skipping the 50-character check on AdminName and leaving the
		/// change flag false.
		/// </summary>
		public AdminsRoleEntity(
			string pAdminName,
			int pRoleID) 
		{ 
			_adminname = pAdminName;
			_roleid = pRoleID;
		}
															
		/// <summary>
		/// AdminRoleID is not set by either constructor and stays zero until assigned.
		/// </summary>
		protected int _adminroleid;

		/// <summary>	
		/// Gets/Sets the value of AdminRoleID	
		/// </summary>
		public virtual int AdminRoleID
		{
			get { return _adminroleid; }
			set 
			{ 
				_bIsChanged |= (!_adminroleid.Equals(value));
				_adminroleid = value;
			}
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
				// Null or up to 50 characters is accepted; 51 or more throws and keeps the old
				// value.
				if(value != null && value.Length > 50)
				{ 
					throw new System.ArgumentOutOfRangeException("AdminName", "AdminName value, cannot contain more than 50 characters");
				} 
				_bIsChanged |= (_adminname != value);
				_adminname = value;
			}
		}
								
		protected int _roleid;

		/// <summary>	
		/// Gets/Sets the value of RoleID	
		/// </summary>
		public virtual int RoleID
		{
			get { return _roleid; }
			set 
			{ 
				_bIsChanged |= (!_roleid.Equals(value));
				_roleid = value;
			}
		}
						
		/// <summary>
		/// Nothing in this class reads or writes this flag.
		/// </summary>
		protected bool _bIsDeleted;
		protected bool _bIsChanged;

	} // End of Class
}
