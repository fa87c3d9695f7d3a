/*
 * Holds one group record as a serializable object. It has names and a type, add and update dates,
 * job, page and cost totals, a configuration number, one-character audit and deletion flags, and
 * ten free-text Uda fields. The long constructor copies every argument straight into the backing
 * fields, and the group identifier is the only field it does not take. Each property setter checks
 * a string length where one applies, then ORs a value comparison into the shared _bIsChanged flag.
 * The flag turns true on the first real change and stays true through later assignments.
 */
using System;
using System.Xml.Serialization;

namespace PrintControl.Entity
{	
	/// Represents the entity object for 'Groups'.
	[System.Serializable]
	public class GroupsEntity : IGroupsEntity
	{
		/// <summary>
		/// Produces an entity with null strings, zero numbers, default DateTime values and
		/// _bIsChanged false. Filling it afterward through the setters marks it changed as soon as
		/// any value differs from these defaults.
		/// </summary>
		public GroupsEntity() {}

		/// <summary>
		/// The arguments are positional and many are strings, so swapping two of them still
		/// compiles. The final argument maps to IsUniversalDriverUserAudit, not to a Uda field.
		/// </summary>
		public GroupsEntity(
			string pGroupName,
			string pGroupType,
			string pGroupDesc,
			System.DateTime pAddDate,
			System.DateTime pUpdateDate,
			decimal pTotalJobs,
			decimal pTotalPages,
			decimal pTotalCost,
			string pIsDeleted,
			int pConfigID,
			string pIsManualAudit,
			string pIsClientAudit,
			string pIsCardAudit,
			string pIsFollowMe,
			string pIsAudit,
			string pUda01,
			string pUda02,
			string pUda03,
			string pUda04,
			string pUda05,
			string pUda06,
			string pUda07,
			string pUda08,
			string pUda09,
			string pUda10,
			string pIsUniversalDriverUserAudit) 
		{ 
			// These field writes skip validation, so an over-long name or a two-character flag is
			// stored without error, and _bIsChanged remains false after construction.
			_groupname = pGroupName;
			_grouptype = pGroupType;
			_groupdesc = pGroupDesc;
			_adddate = pAddDate;
			_updatedate = pUpdateDate;
			_totaljobs = pTotalJobs;
			_totalpages = pTotalPages;
			_totalcost = pTotalCost;
			_isdeleted = pIsDeleted;
			// The configuration number is stored as given, and this class does not check it
			// against anything.
			_configid = pConfigID;
			_ismanualaudit = pIsManualAudit;
			_isclientaudit = pIsClientAudit;
			_iscardaudit = pIsCardAudit;
			_isfollowme = pIsFollowMe;
			_isaudit = pIsAudit;
			_uda01 = pUda01;
			_uda02 = pUda02;
			_uda03 = pUda03;
			_uda04 = pUda04;
			_uda05 = pUda05;
			_uda06 = pUda06;
			_uda07 = pUda07;
			_uda08 = pUda08;
			_uda09 = pUda09;
			_uda10 = pUda10;
			_isUniversalDriverUserAudit = pIsUniversalDriverUserAudit;
		}
															
		/// <summary>
		/// The group identifier is not taken by the constructor, so it stays 0 until GroupID is
		/// assigned.
		/// </summary>
		protected int _groupid;

		/// <summary>	
		/// Gets/Sets the value of GroupID	
		/// </summary>
		public virtual int GroupID
		{
			get { return _groupid; }
			set 
			{ 
				// int.Equals compares values, so setting GroupID to its current number leaves the
				// flag untouched.
				_bIsChanged |= (!_groupid.Equals(value));
				_groupid = value;
			}
		}
								
		protected string _groupname;

		/// <summary>	
		/// Gets/Sets the value of GroupName	
		/// </summary>
		public virtual string GroupName
		{
			get { return _groupname; }
			set 
			{ 
				// Null skips the length test. A 255-character value is accepted, while 256
				// characters throw ArgumentOutOfRangeException before the field or the flag is
				// touched.
				if(value != null && value.Length > 255)
				{ 
					throw new System.ArgumentOutOfRangeException("GroupName", "GroupName value, cannot contain more than 255 characters");
				} 
				_bIsChanged |= (_groupname != value);
				_groupname = value;
			}
		}
								
		protected string _grouptype;

		/// <summary>	
		/// Gets/Sets the value of GroupType	
		/// </summary>
		public virtual string GroupType
		{
			get { return _grouptype; }
			set 
			{ 
				// GroupType has a tighter limit: "ABCDE" (5 characters) is stored, while "ABCDEF"
				// (6) throws.
				if(value != null && value.Length > 5)
				{ 
					throw new System.ArgumentOutOfRangeException("GroupType", "GroupType value, cannot contain more than 5 characters");
				} 
				_bIsChanged |= (_grouptype != value);
				_grouptype = value;
			}
		}
								
		protected string _groupdesc;

		/// <summary>	
		/// Gets/Sets the value of GroupDesc	
		/// </summary>
		public virtual string GroupDesc
		{
			get { return _groupdesc; }
			set 
			{ 
				if(value != null && value.Length > 255)
				{ 
					throw new System.ArgumentOutOfRangeException("GroupDesc", "GroupDesc value, cannot contain more than 255 characters");
				} 
				_bIsChanged |= (_groupdesc != value);
				_groupdesc = value;
			}
		}
								
		/// <summary>
		/// A default-constructed entity holds DateTime.MinValue here, because DateTime is a value
		/// type and cannot be null.
		/// </summary>
		protected System.DateTime _adddate;

		/// <summary>	
		/// Gets/Sets the value of AddDate	
		/// </summary>
		public virtual System.DateTime AddDate
		{
			get { return _adddate; }
			set 
			{ 
				// DateTime.Equals compares ticks, so assigning the same instant again does not
				// count as a change.
				_bIsChanged |= (!_adddate.Equals(value));
				_adddate = value;
			}
		}
								
		protected System.DateTime _updatedate;

		/// <summary>	
		/// Gets/Sets the value of UpdateDate	
		/// </summary>
		public virtual System.DateTime UpdateDate
		{
			get { return _updatedate; }
			set 
			{ 
				_bIsChanged |= (!_updatedate.Equals(value));
				_updatedate = value;
			}
		}
								
		/// <summary>
		/// The totals are decimals rather than integers, so the job and page counts can carry a
		/// fractional part in this type.
		/// </summary>
		protected decimal _totaljobs;

		/// <summary>	
		/// Gets/Sets the value of TotalJobs	
		/// </summary>
		public virtual decimal TotalJobs
		{
			get { return _totaljobs; }
			set 
			{ 
				// decimal.Equals compares the numeric value and ignores scale, so changing
				// TotalJobs from 5.0m to 5.00m leaves _bIsChanged as it was.
				_bIsChanged |= (!_totaljobs.Equals(value));
				_totaljobs = value;
			}
		}
								
		protected decimal _totalpages;

		/// <summary>	
		/// Gets/Sets the value of TotalPages	
		/// </summary>
		public virtual decimal TotalPages
		{
			get { return _totalpages; }
			set 
			{ 
				_bIsChanged |= (!_totalpages.Equals(value));
				_totalpages = value;
			}
		}
								
		/// <summary>
		/// TotalCost uses the same value comparison: 12.50m to 12.5m is not a change, while 12.50m
		/// to 12.51m is.
		/// </summary>
		protected decimal _totalcost;

		/// <summary>	
		/// Gets/Sets the value of TotalCost	
		/// </summary>
		public virtual decimal TotalCost
		{
			get { return _totalcost; }
			set 
			{ 
				_bIsChanged |= (!_totalcost.Equals(value));
				_totalcost = value;
			}
		}
								
		/// <summary>
		/// IsDeleted is a one-character string and is separate from the protected boolean
		/// _bIsDeleted declared further down.
		/// </summary>
		protected string _isdeleted;

		/// <summary>	
		/// Gets/Sets the value of IsDeleted	
		/// </summary>
		public virtual string IsDeleted
		{
			get { return _isdeleted; }
			set 
			{ 
				// An empty string passes this check as well as null, so the property can hold
				// null, an empty string or one character.
				if(value != null && value.Length > 1)
				{ 
					throw new System.ArgumentOutOfRangeException("IsDeleted", "IsDeleted value, cannot contain more than 1 characters");
				} 
				_bIsChanged |= (_isdeleted != value);
				_isdeleted = value;
			}
		}
								
		protected int _configid;

		/// <summary>	
		/// Gets/Sets the value of ConfigID	
		/// </summary>
		public virtual int ConfigID
		{
			get { return _configid; }
			set 
			{ 
				_bIsChanged |= (!_configid.Equals(value));
				_configid = value;
			}
		}
								
		/// <summary>
		/// The audit flags below share the one-character limit, and this class places no
		/// restriction on which character is used.
		/// </summary>
		protected string _ismanualaudit;

		/// <summary>	
		/// Gets/Sets the value of IsManualAudit	
		/// </summary>
		public virtual string IsManualAudit
		{
			get { return _ismanualaudit; }
			set 
			{ 
				// A two-character value such as "no" throws here, and the exception's parameter
				// name is IsManualAudit.
				if(value != null && value.Length > 1)
				{ 
					throw new System.ArgumentOutOfRangeException("IsManualAudit", "IsManualAudit value, cannot contain more than 1 characters");
				} 
				_bIsChanged |= (_ismanualaudit != value);
				_ismanualaudit = value;
			}
		}
								
		protected string _isclientaudit;

		/// <summary>	
		/// Gets/Sets the value of IsClientAudit	
		/// </summary>
		public virtual string IsClientAudit
		{
			get { return _isclientaudit; }
			set 
			{ 
				if(value != null && value.Length > 1)
				{ 
					throw new System.ArgumentOutOfRangeException("IsClientAudit", "IsClientAudit value, cannot contain more than 1 characters");
				} 
				// String inequality compares characters exactly, so "y" replacing "Y" counts as a
				// change.
				_bIsChanged |= (_isclientaudit != value);
				_isclientaudit = value;
			}
		}
								
		protected string _iscardaudit;

		/// <summary>	
		/// Gets/Sets the value of IsCardAudit	
		/// </summary>
		public virtual string IsCardAudit
		{
			get { return _iscardaudit; }
			set 
			{ 
				if(value != null && value.Length > 1)
				{ 
					throw new System.ArgumentOutOfRangeException("IsCardAudit", "IsCardAudit value, cannot contain more than 1 characters");
				} 
				_bIsChanged |= (_iscardaudit != value);
				_iscardaudit = value;
			}
		}
								
		/// <summary>
		/// IsFollowMe is checked and tracked the same way as IsManualAudit.
		/// </summary>
		protected string _isfollowme;

		/// <summary>	
		/// Gets/Sets the value of IsFollowMe	
		/// </summary>
		public virtual string IsFollowMe
		{
			get { return _isfollowme; }
			set 
			{ 
				if(value != null && value.Length > 1)
				{ 
					throw new System.ArgumentOutOfRangeException("IsFollowMe", "IsFollowMe value, cannot contain more than 1 characters");
				} 
				_bIsChanged |= (_isfollowme != value);
				_isfollowme = value;
			}
		}
								
		protected string _isaudit;

		/// <summary>	
		/// Gets/Sets the value of IsAudit	
		/// </summary>
		public virtual string IsAudit
		{
			get { return _isaudit; }
			set 
			{ 
				if(value != null && value.Length > 1)
				{ 
					throw new System.ArgumentOutOfRangeException("IsAudit", "IsAudit value, cannot contain more than 1 characters");
				} 
				_bIsChanged |= (_isaudit != value);
				_isaudit = value;
			}
		}
								
		/// <summary>
		/// The ten Uda fields differ only in their names: each accepts null or up to 255 characters
		/// and feeds the same change flag.
		/// </summary>
		protected string _uda01;

		/// <summary>	
		/// Gets/Sets the value of Uda01	
		/// </summary>
		public virtual string Uda01
		{
			get { return _uda01; }
			set 
			{ 
				if(value != null && value.Length > 255)
				{ 
					throw new System.ArgumentOutOfRangeException("Uda01", "Uda01 value, cannot contain more than 255 characters");
				} 
				// Because the test uses |=, assigning an unchanged Uda01 after a real change on
				// any property does not reset the flag.
				_bIsChanged |= (_uda01 != value);
				_uda01 = value;
			}
		}
								
		protected string _uda02;

		/// <summary>	
		/// Gets/Sets the value of Uda02	
		/// </summary>
		public virtual string Uda02
		{
			get { return _uda02; }
			set 
			{ 
				if(value != null && value.Length > 255)
				{ 
					throw new System.ArgumentOutOfRangeException("Uda02", "Uda02 value, cannot contain more than 255 characters");
				} 
				_bIsChanged |= (_uda02 != value);
				_uda02 = value;
			}
		}
								
		protected string _uda03;

		/// <summary>	
		/// Gets/Sets the value of Uda03	
		/// </summary>
		public virtual string Uda03
		{
			get { return _uda03; }
			set 
			{ 
				if(value != null && value.Length > 255)
				{ 
					throw new System.ArgumentOutOfRangeException("Uda03", "Uda03 value, cannot contain more than 255 characters");
				} 
				_bIsChanged |= (_uda03 != value);
				_uda03 = value;
			}
		}
								
		protected string _uda04;

		/// <summary>	
		/// Gets/Sets the value of Uda04	
		/// </summary>
		public virtual string Uda04
		{
			get { return _uda04; }
			set 
			{ 
				if(value != null && value.Length > 255)
				{ 
					throw new System.ArgumentOutOfRangeException("Uda04", "Uda04 value, cannot contain more than 255 characters");
				} 
				_bIsChanged |= (_uda04 != value);
				_uda04 = value;
			}
		}
								
		protected string _uda05;

		/// <summary>	
		/// Gets/Sets the value of Uda05	
		/// </summary>
		public virtual string Uda05
		{
			get { return _uda05; }
			set 
			{ 
				if(value != null && value.Length > 255)
				{ 
					throw new System.ArgumentOutOfRangeException("Uda05", "Uda05 value, cannot contain more than 255 characters");
				} 
				_bIsChanged |= (_uda05 != value);
				_uda05 = value;
			}
		}
								
		protected string _uda06;

		/// <summary>	
		/// Gets/Sets the value of Uda06	
		/// </summary>
		public virtual string Uda06
		{
			get { return _uda06; }
			set 
			{ 
				if(value != null && value.Length > 255)
				{ 
					throw new System.ArgumentOutOfRangeException("Uda06", "Uda06 value, cannot contain more than 255 characters");
				} 
				_bIsChanged |= (_uda06 != value);
				_uda06 = value;
			}
		}
								
		protected string _uda07;

		/// <summary>	
		/// Gets/Sets the value of Uda07	
		/// </summary>
		public virtual string Uda07
		{
			get { return _uda07; }
			set 
			{ 
				if(value != null && value.Length > 255)
				{ 
					throw new System.ArgumentOutOfRangeException("Uda07", "Uda07 value, cannot contain more than 255 characters");
				} 
				_bIsChanged |= (_uda07 != value);
				_uda07 = value;
			}
		}
								
		protected string _uda08;

		/// <summary>	
		/// Gets/Sets the value of Uda08	
		/// </summary>
		public virtual string Uda08
		{
			get { return _uda08; }
			set 
			{ 
				if(value != null && value.Length > 255)
				{ 
					throw new System.ArgumentOutOfRangeException("Uda08", "Uda08 value, cannot contain more than 255 characters");
				} 
				_bIsChanged |= (_uda08 != value);
				_uda08 = value;
			}
		}
								
		protected string _uda09;

		/// <summary>	
		/// Gets/Sets the value of Uda09	
		/// </summary>
		public virtual string Uda09
		{
			get { return _uda09; }
			set 
			{ 
				if(value != null && value.Length > 255)
				{ 
					throw new System.ArgumentOutOfRangeException("Uda09", "Uda09 value, cannot contain more than 255 characters");
				} 
				_bIsChanged |= (_uda09 != value);
				_uda09 = value;
			}
		}
								
		protected string _uda10;

		/// <summary>	
		/// Gets/Sets the value of Uda10	
		/// </summary>
		public virtual string Uda10
		{
			get { return _uda10; }
			set 
			{ 
				// Uda10 is the last of the series, and the constructor's pUda10 argument fills it
				// directly without this 255-character check.
				if(value != null && value.Length > 255)
				{ 
					throw new System.ArgumentOutOfRangeException("Uda10", "Uda10 value, cannot contain more than 255 characters");
				} 
				_bIsChanged |= (_uda10 != value);
				_uda10 = value;
			}
		}
						
		protected bool _bIsDeleted;
		/// <summary>
		/// Every setter in the class ORs into this flag, including IsUniversalDriverUserAudit
		/// below. It is protected, so subclasses can read it, and this class only ever ORs into it.
		/// </summary>
		protected bool _bIsChanged;

		/// <summary>
		/// Declared after the change flags, but filled by the last constructor argument like the
		/// other fields.
		/// </summary>
		protected string _isUniversalDriverUserAudit;

		/// <summary>	
		/// Gets/Sets the value of IsUniversalDriverUserAudit	
		/// </summary>
		public virtual string IsUniversalDriverUserAudit
		{
			get { return _isUniversalDriverUserAudit; }
			set 
			{ 
				// Follows the same one-character rule as the other audit flags: "Y" is stored and
				// "YN" throws.
				if(value != null && value.Length > 1)
				{ 
					throw new System.ArgumentOutOfRangeException("IsUniversalDriverUserAudit", "IsUniversalDriverUserAudit value, cannot contain more than 1 characters");
				} 
				// The flag update comes after the length check, so a rejected value never marks
				// the entity changed.
				_bIsChanged |= (_isUniversalDriverUserAudit != value);
				_isUniversalDriverUserAudit = value;
			}
		}
		
	} // End of Class
}
