using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
  /// <summary>
  /// Serializable configuration set. Setters check column lengths and track edits in _bIsChanged.
  /// ConfigType and IsTemplate hold at most one character each.
  /// </summary>
  [Serializable]
  public class ConfigsEntity : IConfigsEntity
  {		
		#region Protected Variables
		///<summary>
		/// Protected variable CConfigID for ConfigsEntity
		///</summary>
		protected int _configid;		
		///<summary>
		/// Protected variable ConfigName for ConfigsEntity
		///</summary>
		protected string _configname;		
		///<summary>
		/// Protected variable CConfigType for ConfigsEntity
		///</summary>
		protected string _configtype;		
		///<summary>
		/// Protected variable CIsTemplate for ConfigsEntity
		///</summary>
		protected string _istemplate;		
		///<summary>
		/// Protected variable TargetID for ConfigsEntity
		///</summary>
		protected decimal _targetid;		
		///<summary>
		/// Protected variable vConfigDesc for ConfigsEntity
		///</summary>
		protected string _configdesc;		
		///<summary>
		/// Protected variable CAddBy for ConfigsEntity
		///</summary>
		protected string _addby;		
		///<summary>
		/// Protected variable DAddDttm for ConfigsEntity
		///</summary>
		protected DateTime _adddttm;		
		///<summary>
		/// Protected variable CAddIP for ConfigsEntity
		///</summary>
		protected string _addip;		
		/// <summary>
		/// Protected variable _bIsDeleted for ConfigsEntity
		/// </summary>
		protected bool _bIsDeleted;		
		/// <summary>
		/// Protected variable _isChanged for ConfigsEntity
		/// </summary>
		protected bool _bIsChanged;
		#endregion
		#region Default ( Empty ) Class Constructor		
    /// <summary>
		/// default constructor
		/// </summary>
		public ConfigsEntity()
		{
		}
		#endregion
		#region Required Fields Only Constructor		
    /// <summary>
		/// required (not null) fields only constructor
		/// </summary>
		public ConfigsEntity
		(
            string pConfigName,
            string pConfigType,
            string pIsTemplate,
            decimal pTargetID,
            string pConfigDesc,
            string pAddBy,
            DateTime pAddDttm,
            string pAddIP
        )
		{
			// Direct field writes skip the length checks and do not mark the record as changed.
			_configname = pConfigName;
			_configtype = pConfigType;
			_istemplate = pIsTemplate;
			_targetid = pTargetID;
			_configdesc = pConfigDesc;
			_addby = pAddBy;
			_adddttm = pAddDttm;
			_addip = pAddIP;
		}
        /// <summary>
        /// Overload without name or type. _configname and _configtype stay null until set through
        /// their properties.
        /// </summary>
        public ConfigsEntity
		(
            string pIsTemplate,
            decimal pTargetID,
            string pConfigDesc,
            string pAddBy,
            DateTime pAddDttm,
            string pAddIP
        )
		{
			_istemplate = pIsTemplate;
			_targetid = pTargetID;
			_configdesc = pConfigDesc;
			_addby = pAddBy;
			_adddttm = pAddDttm;
			_addip = pAddIP;
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// Public property for CConfigID of type int
		/// </summary>
		public virtual int ConfigID
		{ 
			get
			{
				return _configid;
			}
            set
            {
                // The key takes part in change tracking here, unlike the other key properties in
                // this file.
                _bIsChanged = _bIsChanged || _configid != value;
                _configid = value;
            }
		}
		/// <summary>
		/// Public property for ConfigName of type string and Maximum Length 255
		/// </summary>
		public virtual string ConfigName
		{ 
			get
			{
				return _configname;
			}
			set
			{
				if (value != null)
				{
					if (value.Length > 255)
					{
						throw new ArgumentOutOfRangeException("ConfigName", "ConfigName value, cannot contain more than 255 characters");
					}
				}
				_bIsChanged= _bIsChanged || _configname != value; 
				_configname = value;
			}
		}
		/// <summary>
		/// Public property for CConfigType of type string and Maximum Length 1
		/// </summary>
		public virtual string ConfigType
		{ 
			get
			{
				return _configtype;
			}
			set
			{
				if (value != null)
				{
					// An empty string passes this check. Only strings longer than one character
					// throw.
					if (value.Length > 1)
					{
						throw new ArgumentOutOfRangeException("ConfigType", "ConfigType value, cannot contain more than 1 characters");
					}
				}
				_bIsChanged= _bIsChanged || _configtype != value; 
				_configtype = value;
			}
		}
		/// <summary>
		/// Public property for CIsTemplate of type string and Maximum Length 1
		/// </summary>
		public virtual string IsTemplate
		{ 
			get
			{
				return _istemplate;
			}
			set
			{
				if (value != null)
				{
					if (value.Length > 1)
					{
						throw new ArgumentOutOfRangeException("IsTemplate", "IsTemplate value, cannot contain more than 1 characters");
					}
				}
				_bIsChanged= _bIsChanged || _istemplate != value; 
				_istemplate = value;
			}
		}
		/// <summary>
		/// Public property for TargetID of type decimal 
		/// </summary>
		public virtual decimal TargetID
		{ 
			get
			{
				return _targetid;
			}
			set
			{
				// TargetID is a decimal, so values like 1.0 and 1.00 compare equal and do not
				// raise the flag.
				_bIsChanged= _bIsChanged || _targetid != value; 
				_targetid = value;
			}
		}
		/// <summary>
		/// Public property for ConfigDesc of type string and Maximum Length 255
		/// </summary>
		public virtual string ConfigDesc
		{ 
			get
			{
				return _configdesc;
			}
			set
			{
				if (value != null)
				{
					if (value.Length > 255)
					{
						throw new ArgumentOutOfRangeException("ConfigDesc", "ConfigDesc value, cannot contain more than 255 characters");
					}
				}
				_bIsChanged= _bIsChanged || _configdesc != value; 
				_configdesc = value;
			}
		}
		/// <summary>
		/// Public property for CAddBy of type string and Maximum Length 50
		/// </summary>
		public virtual string AddBy
		{ 
			get
			{
				return _addby;
			}
			set
			{
				if (value != null)
				{
					if (value.Length > 50)
					{
						throw new ArgumentOutOfRangeException("AddBy", "AddBy value, cannot contain more than 50 characters");
					}
				}
				_bIsChanged= _bIsChanged || _addby != value; 
				_addby = value;
			}
		}
		/// <summary>
		/// Public property for DAddDttm of type DateTime 
		/// </summary>
		public virtual DateTime AddDttm
		{ 
			get
			{
				return _adddttm;
			}
			set
			{
				_bIsChanged= _bIsChanged || _adddttm != value; 
				_adddttm = value;
			}
		}
		/// <summary>
		/// Public property for CAddIP of type string and Maximum Length 50
		/// </summary>
		public virtual string AddIP
		{ 
			get
			{
				return _addip;
			}
			set
			{
				if (value != null)
				{
					// This limit is 50 characters. The UpdateIP field in ProjectUsersEntity allows
					// only 20.
					if (value.Length > 50)
					{
						throw new ArgumentOutOfRangeException("AddIP", "AddIP value, cannot contain more than 50 characters");
					}
				}
				_bIsChanged= _bIsChanged || _addip != value; 
				_addip = value;
			}
		}
		#endregion
  }
	
  /// <summary>
  /// Undocumented counterpart of the other collections. Same sharing, null and cast rules apply.
  /// </summary>
  [Serializable]
  public class ConfigsEntityCollection : IConfigsEntityCollection, ICollection
  {
		private System.Collections.Generic.IList<ConfigsEntity> _arrayInternal;
		public ConfigsEntityCollection()
		{
			_arrayInternal = new System.Collections.Generic.List<ConfigsEntity>();
		}
		public ConfigsEntityCollection(IList<ConfigsEntity> pSource)
		{
			// The given list is shared, not copied. Null becomes a new empty list.
			_arrayInternal = pSource;
            if (_arrayInternal == null)
            {
                _arrayInternal = new System.Collections.Generic.List<ConfigsEntity>();
            }
		}
		public ConfigsEntity this[int index] 
		{
			get { return (ConfigsEntity) _arrayInternal[index]; }
			set { _arrayInternal[index] = value;} 
		}
		public int Count 
		{ get { return _arrayInternal.Count; } }
		public bool IsSynchronized
		{ get { return false; } }
		public object SyncRoot
		{ get{ return _arrayInternal; } }
		public void CopyTo(Array array, int index)
		{
			// The destination must be a ConfigsEntity[], or the cast throws.
			_arrayInternal.CopyTo((ConfigsEntity[]) array, index);
		}
		public IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
		public void Add(ConfigsEntity pConfigsEntity)
		{
			_arrayInternal.Add(pConfigsEntity);
		}
		public void Clear()
		{
				_arrayInternal.Clear();
		}
		/// <summary>
		/// Exposes the live backing list.
		/// </summary>
		public IList<ConfigsEntity> GetList()
		{
			return _arrayInternal;
        }
    }
}
