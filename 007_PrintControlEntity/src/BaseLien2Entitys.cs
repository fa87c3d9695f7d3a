namespace PrintControl.Entity
{
	#region OptionNotifyEntity

	/// <summary>
	/// Represents a record of the 'tOptionNotify' table.
	/// </summary>
	[System.Serializable]
	public class OptionNotifyEntity : IOptionNotifyEntity
	{
		#region Constructors
		/// <summary>
		/// Every field starts as null and the change flag as false.
		/// </summary>
		public OptionNotifyEntity()
		{ }
		
		/// <summary>
		/// Fields are written directly here, so the length limits in the setters are not checked
		/// and the change flag stays false. A record built this way starts out unchanged whatever
		/// values it was given.
		/// </summary>
		public OptionNotifyEntity(string pNotifyAt, string pUsePopup, string pUseEmail, string pUsePrintBlank, string pNofityText, string pInUse)
		{
			_notifyat = pNotifyAt;
			_usepopup = pUsePopup;
			_useemail = pUseEmail;
			_useprintblank = pUsePrintBlank;
			_nofitytext = pNofityText;
			_inuse = pInUse;
		}
		/// <summary>
		/// Only NotifyAt is set. The other text fields remain null until they are assigned.
		/// </summary>
		public OptionNotifyEntity(string pNotifyAt)
		{
			_notifyat = pNotifyAt;
		}

		#endregion
		#region Public Properties

		/// <summary>
		/// NotifyAt
		/// </summary>
		public virtual string NotifyAt
		{
			get { return _notifyat; }
			set
			{
				// Null passes without a length check and is stored as is. The exception is thrown
				// before the field is touched, so a rejected value leaves both the old value and
				// the change flag as they were.
				if (value != null)
				{
					// The limit is 20 characters, so a 21-character string throws. An empty string
					// has length 0 and is accepted.
					if (value.Length > 20)
					{
						throw new System.ArgumentOutOfRangeException("NotifyAt", "NotifyAt value, cannot contain more than 20 characters");
					}
				}
				// The flag is ORed rather than assigned, so once any setter has seen a different
				// value it stays true, even if the old value is later restored. For example, "10"
				// to "20" and back to "10" still leaves the record marked as changed. The
				// comparison must run before the assignment, or it would always compare the new
				// value with itself.
				_bIsChanged |= (_notifyat != value); _notifyat = value;
			}
		}
		
        /// <summary>
        /// UsePopup
        /// </summary>
        public virtual string UsePopup
		{
			get { return _usepopup; }
			set
			{
				if (value != null)
				{
                    // Only zero or one character is accepted. A two-character value such as "10"
                    // throws here instead of being truncated.
                    if (value.Length > 1)
					{
                        throw new System.ArgumentOutOfRangeException("UsePopup", "UsePopup value, cannot contain more than 1 characters");
					}
				}
                // Same sticky change tracking as NotifyAt. String inequality compares contents, so
                // assigning an equal but separate string does not mark the record.
                _bIsChanged |= (_usepopup != value); _usepopup = value;
            }
		}

        /// <summary>
        /// UseEmail
        /// </summary>
        public virtual string UseEmail
        {
            get { return _useemail; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 1)
                    {
                        throw new System.ArgumentOutOfRangeException("UseEmail", "UseEmail value, cannot contain more than 1 characters");
                    }
                }
                _bIsChanged |= (_useemail != value); _useemail = value;
            }
        }

        /// <summary>
        /// UsePrintBlank
        /// </summary>
        public virtual string UsePrintBlank
        {
            get { return _useprintblank; }
            set
            {
                if (value != null)
                {
                    if (value.Length > 1)
                    {
                        throw new System.ArgumentOutOfRangeException("UsePrintBlank", "UsePrintBlank value, cannot contain more than 1 characters");
                    }
                }
                _bIsChanged |= (_useprintblank != value); _useprintblank = value;
            }
        }
        
        /// <summary>
        /// NofityText
        /// </summary>
        public virtual string NofityText
		{
			get { return _nofitytext; }
			set
			{
				if (value != null)
				{
					if (value.Length > 2147483647)
					{
						throw new System.ArgumentOutOfRangeException("NofityText", "NofityText value, cannot contain more than 2147483647 characters");
					}
				}
				// Change tracking works the same as for the other fields. Only the length check
				// differs.
				_bIsChanged |= (_nofitytext != value); _nofitytext = value;
			}
		}
		
        /// <summary>
        /// InUse
        /// </summary>
        public virtual string InUse
		{
			get { return _inuse; }
			set
			{
				if (value != null)
				{
                    if (value.Length > 1)
					{
                        throw new System.ArgumentOutOfRangeException("InUse", "InUse value, cannot contain more than 1 characters");
					}
				}
                // Sticky change tracking, as for the other single-character flags.
                _bIsChanged |= (_inuse != value); _inuse = value;
            }
		}

		#endregion	
		
		#region Private Members
		protected string _notifyat;
		protected string _usepopup;
		protected string _useemail;
		protected string _useprintblank;
		protected string _nofitytext;
		protected string _inuse;
		protected bool _bIsDeleted;
		protected bool _bIsChanged;
		#endregion
	}
	
	#endregion
	
	#region OptionNotifyEntityCollection
	/// <summary>
	/// Represents a collection of 'OptionNotifyEntity' objects.
	/// </summary> 
	[System.Serializable]
	public class OptionNotifyEntityCollection:IOptionNotifyEntityCollection
	{
		#region Constructors
		/// <summary>
		/// Creates a new instance of the <see cref="OptionNotifyEntityCollection"/> class.
		/// This is the default Constructor.
		/// </summary>
		public OptionNotifyEntityCollection()
		{
			_arrayInternal = new System.Collections.Generic.List<OptionNotifyEntity>();
		}
		/// <summary>
		/// Creates a new instance of the <see cref="OptionNotifyEntityCollection"/> class.
		/// Creates a new instance using an existing IList<OptionNotifyEntity> collection
		/// </summary>
		public OptionNotifyEntityCollection(System.Collections.Generic.IList<OptionNotifyEntity> pSource)
		{
			// The caller's list is wrapped, not copied. Adds, clears and index sets made through
			// this collection are visible to everyone else holding pSource, and the reverse is
			// also true.
			_arrayInternal = pSource;
			
			// A null source gives an empty list, so the other members never have to handle a null
			// list.
			if (_arrayInternal == null)
			{
				_arrayInternal = new System.Collections.Generic.List<OptionNotifyEntity>();
			}
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// Gets or sets the 'OptionNotifyEntity' element at the specified index.
		/// </summary>
		public OptionNotifyEntity this[int index]
		{
			get 
			{ 
				// Indexing follows the wrapped list, so an index below zero or at or past Count
				// throws there.
				return _arrayInternal[index];
			}
			set
			{
				_arrayInternal[index] = value;
			}
		}
		
		/// <summary>
		/// Gets the number of elements actually contained in the ICollection.
		/// </summary>
		public int Count { get { return _arrayInternal.Count; } }
		
		#endregion
		#region Abstract class implementation
		/// <summary>
		/// Gets a value indicating whether access to the ICollection is synchronized (thread safe).
		/// </summary>
		/// <returns>true if access to the ICollection is synchronized (thread safe); otherwise, false.</returns>
		public bool IsSynchronized
		{
			// Always false. Callers that share this collection across threads must lock SyncRoot
			// themselves.
			get {return false;}
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the ICollection.
		/// </summary>
		public object SyncRoot
		{
			// This is the wrapped list itself. When it came from the constructor's pSource, other
			// holders of that list lock on the same object.
			get {return _arrayInternal;}
		}

		/// <summary>
		/// Copies the elements of the ICollection to an Array, starting at a particular Array index. 
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination of the elements copied from ICollection. 
		/// The Array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins</param>
		public void CopyTo(System.Array array, int index) 
		{
			// The array must really be an OptionNotifyEntity[], or the cast throws
			// InvalidCastException before anything is copied. It also needs room from index onward
			// for Count elements.
			_arrayInternal.CopyTo((OptionNotifyEntity[])array, index);
		}
		
		/// <summary>
		/// Returns an enumerator that can iterate through a collection.
		/// </summary>
		/// <returns>An IEnumerator that can be used to iterate through the collection.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			// The enumerator is the wrapped list's own, so changing the list while enumerating
			// behaves the way that list defines.
			return _arrayInternal.GetEnumerator();
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Adds an element into the end of the <see cref="OptionNotifyEntityCollection"/> collection.
		/// </summary>
		/// <param name="pOptionNotifyEntity">the object to add.</param>
		public void Add(OptionNotifyEntity pOptionNotifyEntity)
		{
			// Null and duplicate references are accepted. No check is made.
			_arrayInternal.Add(pOptionNotifyEntity);
		}
		
		/// <summary>
		/// Removes all objects from the collection.
		/// </summary>
		public void Clear()
		{
			_arrayInternal.Clear();
		}
		/// <summary>
		/// Get the internal list of objects
		/// </summary>
		public System.Collections.Generic.IList<OptionNotifyEntity> GetList()
		{
			// This returns the live internal list, not a snapshot. Changes to the result change
			// this collection.
			return _arrayInternal;
		}
		#endregion
		#region Private variables
		private System.Collections.Generic.IList<OptionNotifyEntity> _arrayInternal;
		#endregion
	}
	#endregion
	#region InputSettingEntity

	/// <summary>
	/// Represents a record of the 'tInputSetting' table.
	/// </summary>
	[System.Serializable]
	public class InputSettingEntity : IInputSettingEntity
	{
		#region Constructors
		public InputSettingEntity()
		{ }
		
		/// <summary>
		/// The ID is not set here and stays 0 until it is assigned.
		/// </summary>
		public InputSettingEntity(int getDataDuration, int threshold, int deliverReportType)
		{
			_getDataDuration = getDataDuration;
			_threshold = threshold;
			_deliverReportType = deliverReportType;
		}

		#endregion
		#region Public Properties

		/// <summary>
		/// ID
		/// </summary>
		public virtual int InputSettingID
		{
			// None of the InputSettingEntity setters validate or track changes. Any int is
			// accepted, including zero and negative values.
			get {return _inputSettingID; }
			set { _inputSettingID = value; }
		}

		/// <summary>
		/// 获取输入信息间隔
		/// </summary>
		public virtual int GetDataDuration
		{
			get {return _getDataDuration; }
			set { _getDataDuration = value; }
		}

		/// <summary>
		/// 阀值
		/// </summary>
		public virtual int Threshold
		{
			get {return _threshold; }
			set { _threshold = value; }
		}

		/// <summary>
		/// 投递单类型
		/// </summary>
		public virtual int DeliverReportType
		{
			get {return _deliverReportType; }
			set { _deliverReportType = value; }
		}
		#endregion	
		#region Private Members
		protected int _inputSettingID;
		protected int _getDataDuration;
		protected int _threshold;
		protected int _deliverReportType;
		#endregion
	}
	
	#endregion
	
	#region InputSettingEntityCollection
	/// <summary>
	/// Represents a collection of 'InputSettingEntity' objects.
	/// </summary> 
	[System.Serializable]
	public class InputSettingEntityCollection:IInputSettingEntityCollection
	{
		#region Constructors
		/// <summary>
		/// Creates a new instance of the <see cref="InputSettingEntityCollection"/> class.
		/// This is the default Constructor.
		/// </summary>
		public InputSettingEntityCollection()
		{
			_arrayInternal = new System.Collections.Generic.List<InputSettingEntity>();
		}
		/// <summary>
		/// Creates a new instance of the <see cref="InputSettingEntityCollection"/> class.
		/// Creates a new instance using an existing IList<InputSettingEntity> collection
		/// </summary>
		public InputSettingEntityCollection(System.Collections.Generic.IList<InputSettingEntity> pSource)
		{
			// The source list is wrapped by reference, as in the other collections. A null source
			// becomes an empty list.
			_arrayInternal = pSource;
			
			if (_arrayInternal == null)
			{
				_arrayInternal = new System.Collections.Generic.List<InputSettingEntity>();
			}
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// Gets or sets the 'InputSettingEntity' element at the specified index.
		/// </summary>
		public InputSettingEntity this[int index]
		{
			get 
			{ 
				return _arrayInternal[index];
			}
			set
			{
				_arrayInternal[index] = value;
			}
		}
		
		/// <summary>
		/// Gets the number of elements actually contained in the ICollection.
		/// </summary>
		public int Count { get { return _arrayInternal.Count; } }
		
		#endregion
		#region Abstract class implementation
		/// <summary>
		/// Gets a value indicating whether access to the ICollection is synchronized (thread safe).
		/// </summary>
		/// <returns>true if access to the ICollection is synchronized (thread safe); otherwise, false.</returns>
		public bool IsSynchronized
		{
			get {return false;}
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the ICollection.
		/// </summary>
		public object SyncRoot
		{
			get {return _arrayInternal;}
		}

		/// <summary>
		/// Copies the elements of the ICollection to an Array, starting at a particular Array index. 
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination of the elements copied from ICollection. 
		/// The Array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins</param>
		public void CopyTo(System.Array array, int index) 
		{
			// The array must be an InputSettingEntity[], or the cast throws.
			_arrayInternal.CopyTo((InputSettingEntity[])array, index);
		}
		
		/// <summary>
		/// Returns an enumerator that can iterate through a collection.
		/// </summary>
		/// <returns>An IEnumerator that can be used to iterate through the collection.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Adds an element into the end of the <see cref="InputSettingEntityCollection"/> collection.
		/// </summary>
		/// <param name="pInputSettingEntity">the object to add.</param>
		public void Add(InputSettingEntity pInputSettingEntity)
		{
			_arrayInternal.Add(pInputSettingEntity);
		}
		
		/// <summary>
		/// Removes all objects from the collection.
		/// </summary>
		public void Clear()
		{
			_arrayInternal.Clear();
		}
		/// <summary>
		/// Get the internal list of objects
		/// </summary>
		public System.Collections.Generic.IList<InputSettingEntity> GetList()
		{
			// This returns the live internal list, so changes to it are shared.
			return _arrayInternal;
		}
		#endregion
		#region Private variables
		private System.Collections.Generic.IList<InputSettingEntity> _arrayInternal;
		#endregion
	}
	#endregion
	#region InputInfoEntity

	/// <summary>
	/// Represents a record of the 'tInputInfo' table.
	/// </summary>
	[System.Serializable]
	public class InputInfoEntity : IInputInfoEntity
	{
		#region Constructors
		public InputInfoEntity()
		{ }
		
		/// <summary>
		/// The id is left at 0. PrinterIP is stored without the 20-character check that its setter
		/// applies.
		/// </summary>
		public InputInfoEntity(string printerip, int PtrInputCapacityUnit, int PtrInputCurrentLevel, string PtrInputDescription, int PtrInputDimUnit, int PtrInputMaxCapacity, string PtrInputMediaName, string PtrInputModel, int PtrInputType)
		{
			_printerip = printerip;
			_PtrInputCapacityUnit = PtrInputCapacityUnit;
			_PtrInputCurrentLevel = PtrInputCurrentLevel;
			_PtrInputDescription = PtrInputDescription;
			_PtrInputDimUnit = PtrInputDimUnit;
			_PtrInputMaxCapacity = PtrInputMaxCapacity;
			_PtrInputMediaName = PtrInputMediaName;
			_PtrInputModel = PtrInputModel;
			_PtrInputType = PtrInputType;
		}

		#endregion
		#region Public Properties

		/// <summary>
		/// 序号
		/// </summary>
		public virtual int id
		{
			get {return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// 打印机IP
		/// </summary>
		public virtual string PrinterIP
		{
			get {return _printerip; }
			set
			{
				// The length limit applies to non-null values only. A rejected value leaves the
				// old IP in place.
				if (value != null)
				{
					if (value.Length > 20)
					{
						throw new System.ArgumentOutOfRangeException("PrinterIP", "PrinterIP value, cannot contain more than 20 characters");
					}
				}
				// This record has no change flag, so this assignment is not tracked.
				_printerip = value;
			}
		}

		/// <summary>
		/// 输入容量单位
		/// </summary>
		public virtual int PtrInputCapacityUnit
		{
			get {return _PtrInputCapacityUnit; }
			set { _PtrInputCapacityUnit = value; }
		}

		/// <summary>
		/// 当前输入级别
		/// </summary>
		public virtual int PtrInputCurrentLevel
		{
			// The level and the capacity are stored as given. No check ties PtrInputCurrentLevel
			// to PtrInputMaxCapacity, and negative values are accepted.
			get {return _PtrInputCurrentLevel; }
			set { _PtrInputCurrentLevel = value; }
		}

		/// <summary>
		/// 输入的描述
		/// </summary>
		public virtual string PtrInputDescription
		{
			// Unlike PrinterIP, the text fields here have no length limit.
			get {return _PtrInputDescription; }
			set { _PtrInputDescription = value; }
		}

		/// <summary>
		/// 输入的测量单位
		/// </summary>
		public virtual int PtrInputDimUnit
		{
			get {return _PtrInputDimUnit; }
			set { _PtrInputDimUnit = value; }
		}

		/// <summary>
		/// 输入的最大容量
		/// </summary>
		public virtual int PtrInputMaxCapacity
		{
			get {return _PtrInputMaxCapacity; }
			set { _PtrInputMaxCapacity = value; }
		}

		/// <summary>
		/// 输入媒体类型
		/// </summary>
		public virtual string PtrInputMediaName
		{
			get {return _PtrInputMediaName; }
			set { _PtrInputMediaName = value; }
		}

		/// <summary>
		/// 品牌型号
		/// </summary>
		public virtual string PtrInputModel
		{
			get {return _PtrInputModel; }
			set { _PtrInputModel = value; }
		}

		/// <summary>
		/// 输入类型
		/// </summary>
		public virtual int PtrInputType
		{
			get {return _PtrInputType; }
			set { _PtrInputType = value; }
		}
		#endregion	
		#region Private Members
		protected int _id;
		protected string _printerip;
		protected int _PtrInputCapacityUnit;
		protected int _PtrInputCurrentLevel;
		protected string _PtrInputDescription;
		protected int _PtrInputDimUnit;
		protected int _PtrInputMaxCapacity;
		protected string _PtrInputMediaName;
		protected string _PtrInputModel;
		protected int _PtrInputType;
		#endregion
	}
	
	#endregion
	
	#region InputInfoEntityCollection
	/// <summary>
	/// Represents a collection of 'InputInfoEntity' objects.
	/// </summary> 
	[System.Serializable]
	public class InputInfoEntityCollection:IInputInfoEntityCollection
	{
		#region Constructors
		/// <summary>
		/// Creates a new instance of the <see cref="InputInfoEntityCollection"/> class.
		/// This is the default Constructor.
		/// </summary>
		public InputInfoEntityCollection()
		{
			_arrayInternal = new System.Collections.Generic.List<InputInfoEntity>();
		}
		/// <summary>
		/// Creates a new instance of the <see cref="InputInfoEntityCollection"/> class.
		/// Creates a new instance using an existing IList<InputInfoEntity> collection
		/// </summary>
		public InputInfoEntityCollection(System.Collections.Generic.IList<InputInfoEntity> pSource)
		{
			// The source list is wrapped by reference. A null source becomes an empty list.
			_arrayInternal = pSource;
			
			if (_arrayInternal == null)
			{
				_arrayInternal = new System.Collections.Generic.List<InputInfoEntity>();
			}
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// Gets or sets the 'InputInfoEntity' element at the specified index.
		/// </summary>
		public InputInfoEntity this[int index]
		{
			get 
			{ 
				return _arrayInternal[index];
			}
			set
			{
				_arrayInternal[index] = value;
			}
		}
		
		/// <summary>
		/// Gets the number of elements actually contained in the ICollection.
		/// </summary>
		public int Count { get { return _arrayInternal.Count; } }
		
		#endregion
		#region Abstract class implementation
		/// <summary>
		/// Gets a value indicating whether access to the ICollection is synchronized (thread safe).
		/// </summary>
		/// <returns>true if access to the ICollection is synchronized (thread safe); otherwise, false.</returns>
		public bool IsSynchronized
		{
			get {return false;}
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the ICollection.
		/// </summary>
		public object SyncRoot
		{
			get {return _arrayInternal;}
		}

		/// <summary>
		/// Copies the elements of the ICollection to an Array, starting at a particular Array index. 
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination of the elements copied from ICollection. 
		/// The Array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins</param>
		public void CopyTo(System.Array array, int index) 
		{
			// The array must be an InputInfoEntity[], or the cast throws.
			_arrayInternal.CopyTo((InputInfoEntity[])array, index);
		}
		
		/// <summary>
		/// Returns an enumerator that can iterate through a collection.
		/// </summary>
		/// <returns>An IEnumerator that can be used to iterate through the collection.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Adds an element into the end of the <see cref="InputInfoEntityCollection"/> collection.
		/// </summary>
		/// <param name="pInputInfoEntity">the object to add.</param>
		public void Add(InputInfoEntity pInputInfoEntity)
		{
			_arrayInternal.Add(pInputInfoEntity);
		}
		
		/// <summary>
		/// Removes all objects from the collection.
		/// </summary>
		public void Clear()
		{
			_arrayInternal.Clear();
		}
		/// <summary>
		/// Get the internal list of objects
		/// </summary>
		public System.Collections.Generic.IList<InputInfoEntity> GetList()
		{
			// This returns the live internal list, so changes to it are shared.
			return _arrayInternal;
		}
		#endregion
		#region Private variables
		private System.Collections.Generic.IList<InputInfoEntity> _arrayInternal;
		#endregion
	}
	#endregion
	#region SuppliesInfoEntity

	/// <summary>
	/// Represents a record of the 'tSuppliesInfo' table.
	/// </summary>
	[System.Serializable]
	public class SuppliesInfoEntity : ISuppliesInfoEntity
	{
		#region Constructors
		public SuppliesInfoEntity()
		{ }
		
		/// <summary>
		/// The id is left at 0, and PrinterIP is not length-checked on this path.
		/// </summary>
		public SuppliesInfoEntity(string printerip, int PtrMarkerSuppliesClass, string PtrMarkerSuppliesDescription, int PtrMarkerSuppliesLevel, int PtrMarkerSuppliesMaxCapacity, int PtrMarkerSuppliesSupplyUnit, int PtrMarkerSuppliesType)
		{
			_printerip = printerip;
			_PtrMarkerSuppliesClass = PtrMarkerSuppliesClass;
			_PtrMarkerSuppliesDescription = PtrMarkerSuppliesDescription;
			_PtrMarkerSuppliesLevel = PtrMarkerSuppliesLevel;
			_PtrMarkerSuppliesMaxCapacity = PtrMarkerSuppliesMaxCapacity;
			_PtrMarkerSuppliesSupplyUnit = PtrMarkerSuppliesSupplyUnit;
			_PtrMarkerSuppliesType = PtrMarkerSuppliesType;
		}

		#endregion
		#region Public Properties

		/// <summary>
		/// 序号
		/// </summary>
		public virtual int id
		{
			get {return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// 打印机IP
		/// </summary>
		public virtual string PrinterIP
		{
			get {return _printerip; }
			set
			{
				// The 20-character limit applies to non-null values only. There is no change
				// tracking on this record.
				if (value != null)
				{
					if (value.Length > 20)
					{
						throw new System.ArgumentOutOfRangeException("PrinterIP", "PrinterIP value, cannot contain more than 20 characters");
					}
				}
				_printerip = value;
			}
		}

		/// <summary>
		/// 耗材类型
		/// </summary>
		public virtual int PtrMarkerSuppliesClass
		{
			get {return _PtrMarkerSuppliesClass; }
			set { _PtrMarkerSuppliesClass = value; }
		}

		/// <summary>
		/// 耗材描述
		/// </summary>
		public virtual string PtrMarkerSuppliesDescription
		{
			get {return _PtrMarkerSuppliesDescription; }
			set { _PtrMarkerSuppliesDescription = value; }
		}

		/// <summary>
		/// 剩余耗材
		/// </summary>
		public virtual int PtrMarkerSuppliesLevel
		{
			// The level and the capacity are independent ints. Nothing keeps
			// PtrMarkerSuppliesLevel at or below PtrMarkerSuppliesMaxCapacity.
			get {return _PtrMarkerSuppliesLevel; }
			set { _PtrMarkerSuppliesLevel = value; }
		}

		/// <summary>
		/// 可用耗材
		/// </summary>
		public virtual int PtrMarkerSuppliesMaxCapacity
		{
			get {return _PtrMarkerSuppliesMaxCapacity; }
			set { _PtrMarkerSuppliesMaxCapacity = value; }
		}

		/// <summary>
		/// 耗材单位
		/// </summary>
		public virtual int PtrMarkerSuppliesSupplyUnit
		{
			get {return _PtrMarkerSuppliesSupplyUnit; }
			set { _PtrMarkerSuppliesSupplyUnit = value; }
		}

		/// <summary>
		/// This accepts any int, with no validation.
		/// </summary>
		public virtual int PtrMarkerSuppliesType
		{
			get {return _PtrMarkerSuppliesType; }
			set { _PtrMarkerSuppliesType = value; }
		}
		#endregion	
		#region Private Members
		protected int _id;
		protected string _printerip;
		protected int _PtrMarkerSuppliesClass;
		protected string _PtrMarkerSuppliesDescription;
		protected int _PtrMarkerSuppliesLevel;
		protected int _PtrMarkerSuppliesMaxCapacity;
		protected int _PtrMarkerSuppliesSupplyUnit;
		protected int _PtrMarkerSuppliesType;
		#endregion
	}
	
	#endregion
	
	#region SuppliesInfoEntityCollection
	/// <summary>
	/// Represents a collection of 'SuppliesInfoEntity' objects.
	/// </summary> 
	[System.Serializable]
	public class SuppliesInfoEntityCollection:ISuppliesInfoEntityCollection
	{
		#region Constructors
		/// <summary>
		/// Creates a new instance of the <see cref="SuppliesInfoEntityCollection"/> class.
		/// This is the default Constructor.
		/// </summary>
		public SuppliesInfoEntityCollection()
		{
			_arrayInternal = new System.Collections.Generic.List<SuppliesInfoEntity>();
		}
		/// <summary>
		/// Creates a new instance of the <see cref="SuppliesInfoEntityCollection"/> class.
		/// Creates a new instance using an existing IList<SuppliesInfoEntity> collection
		/// </summary>
		public SuppliesInfoEntityCollection(System.Collections.Generic.IList<SuppliesInfoEntity> pSource)
		{
			// The source list is wrapped by reference. A null source becomes an empty list.
			_arrayInternal = pSource;
			
			if (_arrayInternal == null)
			{
				_arrayInternal = new System.Collections.Generic.List<SuppliesInfoEntity>();
			}
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// Gets or sets the 'SuppliesInfoEntity' element at the specified index.
		/// </summary>
		public SuppliesInfoEntity this[int index]
		{
			get 
			{ 
				return _arrayInternal[index];
			}
			set
			{
				_arrayInternal[index] = value;
			}
		}
		
		/// <summary>
		/// Gets the number of elements actually contained in the ICollection.
		/// </summary>
		public int Count { get { return _arrayInternal.Count; } }
		
		#endregion
		#region Abstract class implementation
		/// <summary>
		/// Gets a value indicating whether access to the ICollection is synchronized (thread safe).
		/// </summary>
		/// <returns>true if access to the ICollection is synchronized (thread safe); otherwise, false.</returns>
		public bool IsSynchronized
		{
			get {return false;}
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the ICollection.
		/// </summary>
		public object SyncRoot
		{
			get {return _arrayInternal;}
		}

		/// <summary>
		/// Copies the elements of the ICollection to an Array, starting at a particular Array index. 
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination of the elements copied from ICollection. 
		/// The Array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins</param>
		public void CopyTo(System.Array array, int index) 
		{
			// The array must be a SuppliesInfoEntity[], or the cast throws.
			_arrayInternal.CopyTo((SuppliesInfoEntity[])array, index);
		}
		
		/// <summary>
		/// Returns an enumerator that can iterate through a collection.
		/// </summary>
		/// <returns>An IEnumerator that can be used to iterate through the collection.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Adds an element into the end of the <see cref="SuppliesInfoEntityCollection"/> collection.
		/// </summary>
		/// <param name="pSuppliesInfoEntity">the object to add.</param>
		public void Add(SuppliesInfoEntity pSuppliesInfoEntity)
		{
			_arrayInternal.Add(pSuppliesInfoEntity);
		}
		
		/// <summary>
		/// Removes all objects from the collection.
		/// </summary>
		public void Clear()
		{
			_arrayInternal.Clear();
		}
		/// <summary>
		/// Get the internal list of objects
		/// </summary>
		public System.Collections.Generic.IList<SuppliesInfoEntity> GetList()
		{
			// This returns the live internal list, so changes to it are shared.
			return _arrayInternal;
		}
		#endregion
		#region Private variables
		private System.Collections.Generic.IList<SuppliesInfoEntity> _arrayInternal;
		#endregion
	}
	#endregion
	#region ConfigPrinterItemEntity

	/// <summary>
	/// Represents a record of the 'tConfigPrinterItem' table.
	/// </summary>
	[System.Serializable]
	public class ConfigPrinterItemEntity : IConfigPrinterItemEntity
	{
		#region Constructors
		public ConfigPrinterItemEntity()
		{ }
		
		/// <summary>
		/// ItemID is not set and stays 0. The change flag stays false because the fields are
		/// written directly.
		/// </summary>
		public ConfigPrinterItemEntity(int pConfigID, int pServerID, int pPrinterID)
		{
			_configid = pConfigID;
			_serverid = pServerID;
			_printerid = pPrinterID;
		}

		#endregion
		#region Public Properties

		/// <summary>
		/// 二级列表ID
		/// </summary>
		public virtual int ItemID
		{
			get {return _itemid; }
			// The int comparison marks a change only when the value actually differs. Once set,
			// the flag is never cleared here.
			set { _bIsChanged |= (_itemid != value); _itemid = value; }
		}

		/// <summary>
		/// 一级列表ID
		/// </summary>
		public virtual int ConfigID
		{
			get {return _configid; }
			set { _bIsChanged |= (_configid != value); _configid = value; }
		}

		/// <summary>
		/// 服务器号码
		/// </summary>
		public virtual int ServerID
		{
			get {return _serverid; }
			set { _bIsChanged |= (_serverid != value); _serverid = value; }
		}

		/// <summary>
		/// 打印机号码
		/// </summary>
		public virtual int PrinterID
		{
			get {return _printerid; }
			set { _bIsChanged |= (_printerid != value); _printerid = value; }
		}
		#endregion	
		#region Private Members
		protected int _itemid;
		protected int _configid;
		protected int _serverid;
		protected int _printerid;
		protected bool _bIsDeleted;
		protected bool _bIsChanged;
		#endregion
	}
	
	#endregion
	
	#region ConfigPrinterItemEntityCollection
	/// <summary>
	/// Represents a collection of 'ConfigPrinterItemEntity' objects.
	/// </summary> 
	[System.Serializable]
	public class ConfigPrinterItemEntityCollection:IConfigPrinterItemEntityCollection
	{
		#region Constructors
		/// <summary>
		/// Creates a new instance of the <see cref="ConfigPrinterItemEntityCollection"/> class.
		/// This is the default Constructor.
		/// </summary>
		public ConfigPrinterItemEntityCollection()
		{
			_arrayInternal = new System.Collections.Generic.List<ConfigPrinterItemEntity>();
		}
		/// <summary>
		/// Creates a new instance of the <see cref="ConfigPrinterItemEntityCollection"/> class.
		/// Creates a new instance using an existing IList<ConfigPrinterItemEntity> collection
		/// </summary>
		public ConfigPrinterItemEntityCollection(System.Collections.Generic.IList<ConfigPrinterItemEntity> pSource)
		{
			// The source list is wrapped by reference. A null source becomes an empty list.
			_arrayInternal = pSource;
			
			if (_arrayInternal == null)
			{
				_arrayInternal = new System.Collections.Generic.List<ConfigPrinterItemEntity>();
			}
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// Gets or sets the 'ConfigPrinterItemEntity' element at the specified index.
		/// </summary>
		public ConfigPrinterItemEntity this[int index]
		{
			get 
			{ 
				return _arrayInternal[index];
			}
			set
			{
				_arrayInternal[index] = value;
			}
		}
		
		/// <summary>
		/// Gets the number of elements actually contained in the ICollection.
		/// </summary>
		public int Count { get { return _arrayInternal.Count; } }
		
		#endregion
		#region Abstract class implementation
		/// <summary>
		/// Gets a value indicating whether access to the ICollection is synchronized (thread safe).
		/// </summary>
		/// <returns>true if access to the ICollection is synchronized (thread safe); otherwise, false.</returns>
		public bool IsSynchronized
		{
			get {return false;}
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the ICollection.
		/// </summary>
		public object SyncRoot
		{
			get {return _arrayInternal;}
		}

		/// <summary>
		/// Copies the elements of the ICollection to an Array, starting at a particular Array index. 
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination of the elements copied from ICollection. 
		/// The Array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins</param>
		public void CopyTo(System.Array array, int index) 
		{
			// The array must be a ConfigPrinterItemEntity[], or the cast throws.
			_arrayInternal.CopyTo((ConfigPrinterItemEntity[])array, index);
		}
		
		/// <summary>
		/// Returns an enumerator that can iterate through a collection.
		/// </summary>
		/// <returns>An IEnumerator that can be used to iterate through the collection.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Adds an element into the end of the <see cref="ConfigPrinterItemEntityCollection"/> collection.
		/// </summary>
		/// <param name="pConfigPrinterItemEntity">the object to add.</param>
		public void Add(ConfigPrinterItemEntity pConfigPrinterItemEntity)
		{
			_arrayInternal.Add(pConfigPrinterItemEntity);
		}
		
		/// <summary>
		/// Removes all objects from the collection.
		/// </summary>
		public void Clear()
		{
			_arrayInternal.Clear();
		}
		/// <summary>
		/// Get the internal list of objects
		/// </summary>
		public System.Collections.Generic.IList<ConfigPrinterItemEntity> GetList()
		{
			// This returns the live internal list, so changes to it are shared.
			return _arrayInternal;
		}
		#endregion
		#region Private variables
		private System.Collections.Generic.IList<ConfigPrinterItemEntity> _arrayInternal;
		#endregion
	}
	#endregion
	#region ISerialNumberEntity

	/// <summary>
	/// Represents a record of the 'tSerialNumber' table.
	/// </summary>
	public interface ISerialNumberEntity
	{
		/// <summary>
		/// 远程序列ID
		/// </summary>
		int SerialID { get; set; }
		
        /// <summary>
        /// 组ID
        /// </summary>
        int GroupID { get; set; }
		
        /// <summary>
        /// 年
        /// </summary>
        string Years { get; set; }
		
        /// <summary>
        /// 是否机密
        /// </summary>
        int IsSecret { get; set; }
		
        /// <summary>
        /// 序列号
        /// </summary>
        string Num { get; set; }
	}
	#endregion
	#region SerialNumberEntity

	/// <summary>
	/// Represents a record of the 'tSerialNumber' table.
	/// </summary>
	[System.Serializable]
	public class SerialNumberEntity : ISerialNumberEntity
	{
		#region Constructors
		public SerialNumberEntity()
		{ }
		
		/// <summary>
		/// SerialID is not set and stays 0. pNo fills the Num property. Nothing is marked as
		/// changed.
		/// </summary>
		public SerialNumberEntity(int pGroupID, string pYears, int pIsSecret, string pNo)
		{
			_groupid = pGroupID;
			_years = pYears;
			_issecret = pIsSecret;
			_no = pNo;
		}

		#endregion
		#region Public Properties

		/// <summary>
		/// 远程序列ID
		/// </summary>
		public virtual int SerialID
		{
			get {return _serialid; }
			set { _bIsChanged |= (_serialid != value); _serialid = value; }
		}

		/// <summary>
		/// 组ID
		/// </summary>
		public virtual int GroupID
		{
			get {return _groupid; }
			set { _bIsChanged |= (_groupid != value); _groupid = value; }
		}

		/// <summary>
		/// 年
		/// </summary>
		public virtual string Years
		{
			get {return _years; }
			// Years and Num have no length limit. Null is stored and tracked like any other value.
			set { _bIsChanged |= (_years != value); _years = value; }
		}

		/// <summary>
		/// 是否机密
		/// </summary>
		public virtual int IsSecret
		{
			get {return _issecret; }
			set { _bIsChanged |= (_issecret != value); _issecret = value; }
		}

		/// <summary>
		/// 序列号
		/// </summary>
		public virtual string Num
		{
			get {return _no; }
			// Num reads and writes _no. The constructor's pNo parameter fills the same field.
			set { _bIsChanged |= (_no != value); _no = value; }
		}
		#endregion	
		#region Private Members
		protected int _serialid;
		protected int _groupid;
		protected string _years;
		protected int _issecret;
		protected string _no;
		protected bool _bIsDeleted;
		protected bool _bIsChanged;
		#endregion
	}
	
	#endregion
	
	#region SerialNumberEntityCollection
	/// <summary>
	/// Represents a collection of 'SerialNumberEntity' objects.
	/// </summary> 
	[System.Serializable]
	public class SerialNumberEntityCollection:ISerialNumberEntityCollection
	{
		#region Constructors
		/// <summary>
		/// Creates a new instance of the <see cref="SerialNumberEntityCollection"/> class.
		/// This is the default Constructor.
		/// </summary>
		public SerialNumberEntityCollection()
		{
			_arrayInternal = new System.Collections.Generic.List<SerialNumberEntity>();
		}
		/// <summary>
		/// Creates a new instance of the <see cref="SerialNumberEntityCollection"/> class.
		/// Creates a new instance using an existing IList<SerialNumberEntity> collection
		/// </summary>
		public SerialNumberEntityCollection(System.Collections.Generic.IList<SerialNumberEntity> pSource)
		{
			// The source list is wrapped by reference. A null source becomes an empty list.
			_arrayInternal = pSource;
			
			if (_arrayInternal == null)
			{
				_arrayInternal = new System.Collections.Generic.List<SerialNumberEntity>();
			}
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// Gets or sets the 'SerialNumberEntity' element at the specified index.
		/// </summary>
		public SerialNumberEntity this[int index]
		{
			get 
			{ 
				return _arrayInternal[index];
			}
			set
			{
				_arrayInternal[index] = value;
			}
		}
		
		/// <summary>
		/// Gets the number of elements actually contained in the ICollection.
		/// </summary>
		public int Count { get { return _arrayInternal.Count; } }
		
		#endregion
		#region Abstract class implementation
		/// <summary>
		/// Gets a value indicating whether access to the ICollection is synchronized (thread safe).
		/// </summary>
		/// <returns>true if access to the ICollection is synchronized (thread safe); otherwise, false.</returns>
		public bool IsSynchronized
		{
			get {return false;}
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the ICollection.
		/// </summary>
		public object SyncRoot
		{
			get {return _arrayInternal;}
		}

		/// <summary>
		/// Copies the elements of the ICollection to an Array, starting at a particular Array index. 
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination of the elements copied from ICollection. 
		/// The Array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins</param>
		public void CopyTo(System.Array array, int index) 
		{
			// The array must be a SerialNumberEntity[], or the cast throws.
			_arrayInternal.CopyTo((SerialNumberEntity[])array, index);
		}
		
		/// <summary>
		/// Returns an enumerator that can iterate through a collection.
		/// </summary>
		/// <returns>An IEnumerator that can be used to iterate through the collection.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Adds an element into the end of the <see cref="SerialNumberEntityCollection"/> collection.
		/// </summary>
		/// <param name="pSerialNumberEntity">the object to add.</param>
		public void Add(SerialNumberEntity pSerialNumberEntity)
		{
			_arrayInternal.Add(pSerialNumberEntity);
		}
		
		/// <summary>
		/// Removes all objects from the collection.
		/// </summary>
		public void Clear()
		{
			_arrayInternal.Clear();
		}
		/// <summary>
		/// Get the internal list of objects
		/// </summary>
		public System.Collections.Generic.IList<SerialNumberEntity> GetList()
		{
			// This returns the live internal list, so changes to it are shared.
			return _arrayInternal;
		}
		#endregion
		#region Private variables
		private System.Collections.Generic.IList<SerialNumberEntity> _arrayInternal;
		#endregion
	}
	#endregion
	#region RegInfoEntity

	/// <summary>
	/// Represents a record of the 'tRegInfo' table.
	/// </summary>
	[System.Serializable]
	public class RegInfoEntity : IRegInfoEntity
	{
		#region Constructors
		public RegInfoEntity()
		{ }
		
		/// <summary>
		/// All twelve fields are written directly, skipping the 255- and 100-character checks and
		/// the change flag.
		/// </summary>
		public RegInfoEntity(string pCompanyName, string pRegCode, string pF0, string pF1, string pF2, string pF3, string pF4, string pF5, string pF6, string pF7, string pF8, string pF9)
		{
			_companyname = pCompanyName;
			_regcode = pRegCode;
			_f0 = pF0;
			_f1 = pF1;
			_f2 = pF2;
			_f3 = pF3;
			_f4 = pF4;
			_f5 = pF5;
			_f6 = pF6;
			_f7 = pF7;
			_f8 = pF8;
			_f9 = pF9;
		}
		/// <summary>
		/// Only CompanyName is set. RegCode and F0 to F9 stay null.
		/// </summary>
		public RegInfoEntity(string pCompanyName)
		{
			_companyname = pCompanyName;
		}

		#endregion
		#region Public Properties

		/// <summary>
		/// 注册公司名称
		/// </summary>
		public virtual string CompanyName
		{
			get { return _companyname; }
			set
			{
				if (value != null)
				{
					// The limit is 255 characters, so a 256-character name throws and the old
					// value is kept.
					if (value.Length > 255)
					{
						throw new System.ArgumentOutOfRangeException("CompanyName", "CompanyName value, cannot contain more than 255 characters");
					}
				}
				_bIsChanged |= (_companyname != value); _companyname = value;
			}
		}
		
		/// <summary>
		/// 注册码
		/// </summary>
		public virtual string RegCode
		{
			get { return _regcode; }
			set
			{
				if (value != null)
				{
					// RegCode has the same 255-character limit and the same sticky change tracking
					// as CompanyName.
					if (value.Length > 255)
					{
						throw new System.ArgumentOutOfRangeException("RegCode", "RegCode value, cannot contain more than 255 characters");
					}
				}
				_bIsChanged |= (_regcode != value); _regcode = value;
			}
		}
		
		/// <summary>
		/// Field0
		/// </summary>
		public virtual string F0
		{
			get { return _f0; }
			set
			{
				if (value != null)
				{
					// F0 to F9 each allow at most 100 characters. A 101-character value throws
					// before anything is stored.
					if (value.Length > 100)
					{
						throw new System.ArgumentOutOfRangeException("F0", "F0 value, cannot contain more than 100 characters");
					}
				}
				// Once a difference has been seen, the flag stays true even if the value is later
				// reset.
				_bIsChanged |= (_f0 != value); _f0 = value;
			}
		}
		
		/// <summary>
		/// Field1
		/// </summary>
		public virtual string F1
		{
			get { return _f1; }
			set
			{
				if (value != null)
				{
					if (value.Length > 100)
					{
						throw new System.ArgumentOutOfRangeException("F1", "F1 value, cannot contain more than 100 characters");
					}
				}
				_bIsChanged |= (_f1 != value); _f1 = value;
			}
		}
		
		/// <summary>
		/// Field2
		/// </summary>
		public virtual string F2
		{
			get { return _f2; }
			set
			{
				if (value != null)
				{
					if (value.Length > 100)
					{
						throw new System.ArgumentOutOfRangeException("F2", "F2 value, cannot contain more than 100 characters");
					}
				}
				_bIsChanged |= (_f2 != value); _f2 = value;
			}
		}
		
		/// <summary>
		/// Field3
		/// </summary>
		public virtual string F3
		{
			get { return _f3; }
			set
			{
				if (value != null)
				{
					if (value.Length > 100)
					{
						throw new System.ArgumentOutOfRangeException("F3", "F3 value, cannot contain more than 100 characters");
					}
				}
				_bIsChanged |= (_f3 != value); _f3 = value;
			}
		}
		
		/// <summary>
		/// Field4
		/// </summary>
		public virtual string F4
		{
			get { return _f4; }
			set
			{
				if (value != null)
				{
					if (value.Length > 100)
					{
						throw new System.ArgumentOutOfRangeException("F4", "F4 value, cannot contain more than 100 characters");
					}
				}
				_bIsChanged |= (_f4 != value); _f4 = value;
			}
		}
		
		/// <summary>
		/// Field5
		/// </summary>
		public virtual string F5
		{
			get { return _f5; }
			set
			{
				if (value != null)
				{
					if (value.Length > 100)
					{
						throw new System.ArgumentOutOfRangeException("F5", "F5 value, cannot contain more than 100 characters");
					}
				}
				_bIsChanged |= (_f5 != value); _f5 = value;
			}
		}
		
		/// <summary>
		/// Field6
		/// </summary>
		public virtual string F6
		{
			get { return _f6; }
			set
			{
				if (value != null)
				{
					if (value.Length > 100)
					{
						throw new System.ArgumentOutOfRangeException("F6", "F6 value, cannot contain more than 100 characters");
					}
				}
				_bIsChanged |= (_f6 != value); _f6 = value;
			}
		}
		
		/// <summary>
		/// Field7
		/// </summary>
		public virtual string F7
		{
			get { return _f7; }
			set
			{
				if (value != null)
				{
					if (value.Length > 100)
					{
						throw new System.ArgumentOutOfRangeException("F7", "F7 value, cannot contain more than 100 characters");
					}
				}
				_bIsChanged |= (_f7 != value); _f7 = value;
			}
		}
		
		/// <summary>
		/// Field8
		/// </summary>
		public virtual string F8
		{
			get { return _f8; }
			set
			{
				if (value != null)
				{
					if (value.Length > 100)
					{
						throw new System.ArgumentOutOfRangeException("F8", "F8 value, cannot contain more than 100 characters");
					}
				}
				_bIsChanged |= (_f8 != value); _f8 = value;
			}
		}
		
		/// <summary>
		/// Field9
		/// </summary>
		public virtual string F9
		{
			get { return _f9; }
			set
			{
				if (value != null)
				{
					if (value.Length > 100)
					{
						throw new System.ArgumentOutOfRangeException("F9", "F9 value, cannot contain more than 100 characters");
					}
				}
				_bIsChanged |= (_f9 != value); _f9 = value;
			}
		}
		#endregion	
		#region Private Members
		protected string _companyname;
		protected string _regcode;
		protected string _f0;
		protected string _f1;
		protected string _f2;
		protected string _f3;
		protected string _f4;
		protected string _f5;
		protected string _f6;
		protected string _f7;
		protected string _f8;
		protected string _f9;
		protected bool _bIsDeleted;
		protected bool _bIsChanged;
		#endregion
	}
	
	#endregion
	
	#region RegInfoEntityCollection
	/// <summary>
	/// Represents a collection of 'RegInfoEntity' objects.
	/// </summary> 
	[System.Serializable]
	public class RegInfoEntityCollection:IRegInfoEntityCollection
	{
		#region Constructors
		/// <summary>
		/// Creates a new instance of the <see cref="RegInfoEntityCollection"/> class.
		/// This is the default Constructor.
		/// </summary>
		public RegInfoEntityCollection()
		{
			_arrayInternal = new System.Collections.Generic.List<RegInfoEntity>();
		}
		/// <summary>
		/// Creates a new instance of the <see cref="RegInfoEntityCollection"/> class.
		/// Creates a new instance using an existing IList<RegInfoEntity> collection
		/// </summary>
		public RegInfoEntityCollection(System.Collections.Generic.IList<RegInfoEntity> pSource)
		{
			// The source list is wrapped by reference. A null source becomes an empty list.
			_arrayInternal = pSource;
			
			if (_arrayInternal == null)
			{
				_arrayInternal = new System.Collections.Generic.List<RegInfoEntity>();
			}
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// Gets or sets the 'RegInfoEntity' element at the specified index.
		/// </summary>
		public RegInfoEntity this[int index]
		{
			get 
			{ 
				return _arrayInternal[index];
			}
			set
			{
				_arrayInternal[index] = value;
			}
		}
		
		/// <summary>
		/// Gets the number of elements actually contained in the ICollection.
		/// </summary>
		public int Count { get { return _arrayInternal.Count; } }
		
		#endregion
		#region Abstract class implementation
		/// <summary>
		/// Gets a value indicating whether access to the ICollection is synchronized (thread safe).
		/// </summary>
		/// <returns>true if access to the ICollection is synchronized (thread safe); otherwise, false.</returns>
		public bool IsSynchronized
		{
			get {return false;}
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the ICollection.
		/// </summary>
		public object SyncRoot
		{
			get {return _arrayInternal;}
		}

		/// <summary>
		/// Copies the elements of the ICollection to an Array, starting at a particular Array index. 
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination of the elements copied from ICollection. 
		/// The Array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins</param>
		public void CopyTo(System.Array array, int index) 
		{
			// The array must be a RegInfoEntity[], or the cast throws.
			_arrayInternal.CopyTo((RegInfoEntity[])array, index);
		}
		
		/// <summary>
		/// Returns an enumerator that can iterate through a collection.
		/// </summary>
		/// <returns>An IEnumerator that can be used to iterate through the collection.</returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
		#endregion
		#region Public Methods
		/// <summary>
		/// Adds an element into the end of the <see cref="RegInfoEntityCollection"/> collection.
		/// </summary>
		/// <param name="pRegInfoEntity">the object to add.</param>
		public void Add(RegInfoEntity pRegInfoEntity)
		{
			_arrayInternal.Add(pRegInfoEntity);
		}
		
		/// <summary>
		/// Removes all objects from the collection.
		/// </summary>
		public void Clear()
		{
			_arrayInternal.Clear();
		}
		/// <summary>
		/// Get the internal list of objects
		/// </summary>
		public System.Collections.Generic.IList<RegInfoEntity> GetList()
		{
			// This returns the live internal list, so changes to it are shared.
			return _arrayInternal;
		}
		#endregion
		#region Private variables
		private System.Collections.Generic.IList<RegInfoEntity> _arrayInternal;
		#endregion
	}
	#endregion
}
