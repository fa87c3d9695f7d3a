using System;
using System.Collections;
using System.Collections.Generic;

namespace PrintControl.Entity
{
  /// <summary>
  /// Links a configuration set to one file type. Integer ids carry no range check, but every real
  /// change raises _bIsChanged.
  /// </summary>
  [Serializable]
  public class ConfigFileItemEntity : IConfigFileItemEntity
  {		
		#region Protected Variables
		///<summary>
		/// Protected variable iItemID for ConfigFileItemEntity
		///</summary>
		protected int _itemid;		
		///<summary>
		/// Protected variable CConfigID for ConfigFileItemEntity
		///</summary>
		protected int _configid;		
		///<summary>
		/// Protected variable IFileTypeID for ConfigFileItemEntity
		///</summary>
		protected int _filetypeid;		
		/// <summary>
		/// Protected variable _bIsDeleted for ConfigFileItemEntity
		/// </summary>
		protected bool _bIsDeleted;		
		/// <summary>
		/// Protected variable _isChanged for ConfigFileItemEntity
		/// </summary>
		protected bool _bIsChanged;
		#endregion
		#region Default ( Empty ) Class Constructor		
    /// <summary>
		/// default constructor
		/// </summary>
		public ConfigFileItemEntity()
		{
		}
		#endregion
		#region Required Fields Only Constructor		
    /// <summary>
		/// required (not null) fields only constructor
		/// </summary>
		public ConfigFileItemEntity
		(
            int pConfigID,
            int pFileTypeID
        )
		{
			// ItemID stays zero after this constructor, and the change flag stays false.
			_configid = pConfigID;
			_filetypeid = pFileTypeID;
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// Public property for iItemID of type int
		/// </summary>
		public virtual int ItemID
		{ 
			get
			{
				return _itemid;
			}
            set
            {
                // Setting the same id again does not mark the record as changed.
                _bIsChanged = _bIsChanged || _itemid != value;
                _itemid = value;
            }
		}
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
                _bIsChanged = _bIsChanged || _configid != value;
                _configid = value;
            }
		}
		/// <summary>
		/// Public property for IFileTypeID of type int 
		/// </summary>
		public virtual int FileTypeID
		{ 
			get
			{
				return _filetypeid;
			}
            set
            {
                _bIsChanged = _bIsChanged || _filetypeid != value;
                _filetypeid = value;
            }
		}
		#endregion
  }
	
  /// <summary>
  /// Collection of file type items. It shares the source list the same way the other collections
  /// do.
  /// </summary>
  [Serializable]
  public class ConfigFileItemEntityCollection : IConfigFileItemEntityCollection, ICollection
  {
		private System.Collections.Generic.IList<ConfigFileItemEntity> _arrayInternal;
		public ConfigFileItemEntityCollection()
		{
			_arrayInternal = new System.Collections.Generic.List<ConfigFileItemEntity>();
		}
		public ConfigFileItemEntityCollection(IList<ConfigFileItemEntity> pSource)
		{
			// A null source is replaced by an empty list, so Count reports zero instead of
			// throwing.
			_arrayInternal = pSource;
            if (_arrayInternal == null)
            {
                _arrayInternal = new System.Collections.Generic.List<ConfigFileItemEntity>();
            }
		}
		public ConfigFileItemEntity this[int index] 
		{
			get { return (ConfigFileItemEntity) _arrayInternal[index]; }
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
			// Throws unless the target array is a ConfigFileItemEntity[].
			_arrayInternal.CopyTo((ConfigFileItemEntity[]) array, index);
		}
		public IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
		public void Add(ConfigFileItemEntity pConfigFileItemEntity)
		{
			_arrayInternal.Add(pConfigFileItemEntity);
		}
		public void Clear()
		{
				_arrayInternal.Clear();
		}
		public IList<ConfigFileItemEntity> GetList()
		{
			return _arrayInternal;
        }
    }
}
