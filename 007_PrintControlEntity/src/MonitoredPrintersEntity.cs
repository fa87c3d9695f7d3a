using System; 


namespace PrintControl.Entity
{	
	///<summary>
	///用于MonitoredPrinters映射表Tab_Base_MonitoredPrinters的实体类 
	///Tab_Base_MonitoredPrinters  new MonitoredPrintersEntity()
	///</summary>
	[System.Serializable]
	public class MonitoredPrintersEntity : IMonitoredPrintersEntity
	{
		#region Instance variables
		
		/// <summary>
		/// This entity has no change flag, and its setters only check lengths.
		/// </summary>
		protected int _monitoredPrintersID;
		protected string _printername;
		protected string _printerip;
		protected string _isminitored;
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public MonitoredPrintersEntity()
		{}
		
		/// <summary>
		/// 全部字段构造函数
		/// </summary>		
		public MonitoredPrintersEntity(int monitoredPrintersID, string printername, string printerip, string isminitored)
		{
			_monitoredPrintersID = monitoredPrintersID;
			_printername = printername;
			_printerip = printerip;
			_isminitored = isminitored;
		}		
		#endregion
		
		#region 属性
		/// <summary>
		/// Model:
		/// MonitoredPrintersID  打印机ID
		/// 所有者 int
		/// 可为空 False 
		/// 主键 True
		/// 自增 True
		/// 描述 打印机ID
		/// </summary>	
		public virtual int MonitoredPrintersID
		{
			get { return _monitoredPrintersID;}
			set
			{
				_monitoredPrintersID = value;
			}
		}
		
		/// <summary>
		/// Model:
		/// PrinterName  打印机别名
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 打印机别名
		/// </summary>	
		public virtual string PrinterName
		{
			get { return _printername;}
			set
			{
				// PrinterName allows at most 50 characters. Null and the empty string pass.
				if( value != null && value.Length > 50)
				{
					throw new System.ArgumentOutOfRangeException("PrinterName"
		 ,"PrinterName value, cannot contain more than 50 characters");
				}
				_printername = value;
			}
		}
		/// <summary>
		/// Model:
		/// PrinterIP  IP
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 IP
		/// </summary>	
		public virtual string PrinterIP
		{
			get { return _printerip;}
			set
			{
				if( value != null && value.Length > 20)
				{
					throw new System.ArgumentOutOfRangeException("PrinterIP"
		 ,"PrinterIP value, cannot contain more than 20 characters");
				}
				_printerip = value;
			}
		}
		/// <summary>
		/// Model:
		/// IsMinitored  是否监控
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 0:不监控 1:监控
		/// </summary>	
		public virtual string IsMinitored
		{
			get { return _isminitored;}
			set
			{
				// IsMinitored is a single character; per the column notes, "0" means not monitored
				// and "1" means monitored.
				if( value != null && value.Length > 1)
				{
					throw new System.ArgumentOutOfRangeException("IsMinitored"
		 ,"IsMinitored value, cannot contain more than 1 characters");
				}
				_isminitored = value;
			}
		}
		#endregion
	} // End MonitoredPrintersEntity Class
	
	
		
	///<summary>
	///集合类 
	///Tab_Base_MonitoredPrinters  new MonitoredPrintersEntityCollection()
	///</summary>
	[System.Serializable]
	public class MonitoredPrintersEntityCollection : IMonitoredPrintersEntityCollection,System.Collections.ICollection ,System.Collections.IEnumerable
	{
		#region 内部属性
		/// <summary>
		/// Holds the caller's list without copying it. A null source is replaced with an empty
		/// list.
		/// </summary>
		private System.Collections.Generic.IList<MonitoredPrintersEntity> _arrayInternal;
		#endregion
		#region 构造函数
		public MonitoredPrintersEntityCollection()
		{
			_arrayInternal = new System.Collections.Generic.List<MonitoredPrintersEntity>();
		}
		
		public MonitoredPrintersEntityCollection(System.Collections.Generic.IList<MonitoredPrintersEntity> pSource)
		{
			_arrayInternal = pSource;
			if (_arrayInternal == null)
			{
				_arrayInternal = new System.Collections.Generic.List<MonitoredPrintersEntity>();
			}
		}
		#endregion
    
		#region 默认属性
		public MonitoredPrintersEntity this[int index]
		{
			get { return _arrayInternal[index]; }
			set { _arrayInternal[index]=value; }
		}
		#endregion
    
		#region ICollection属性
		public int Count
		{
			get { return _arrayInternal.Count; }
		}
    
		public bool IsSynchronized
		{
			get { return false; }
		}
        
		/// <summary>
		/// SyncRoot exposes the shared inner list, and IsSynchronized is always false.
		/// </summary>
		public object SyncRoot
		{
			get { return _arrayInternal; }
		}
		#endregion

		#region ICollection 方法
		/// <summary>
		/// The target array must be a MonitoredPrintersEntity[]; any other array type makes the
		/// cast throw.
		/// </summary>
		public void CopyTo(System.Array array,int index)
		{
			_arrayInternal.CopyTo((MonitoredPrintersEntity[])array,index);
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
    
		#endregion
    
		#region 集合内部方法
		public void Add(MonitoredPrintersEntity pMonitoredPrintersEntity)
		{
			_arrayInternal.Add(pMonitoredPrintersEntity);
		}
    
		public void Clear()
		{
			_arrayInternal.Clear();
		}
    
		/// <summary>
		/// Returns the live inner list, not a snapshot.
		/// </summary>
		public System.Collections.Generic.IList<MonitoredPrintersEntity> GetList()
		{
			return _arrayInternal;
		}
        
		#endregion
	} // End 集合类
}
