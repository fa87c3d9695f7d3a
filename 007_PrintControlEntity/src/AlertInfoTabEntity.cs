using System; 


namespace PrintControl.Entity
{	
	///<summary>
	///用于AlertInfo映射表Tab_Info_AlertInfo的实体类 
	///Tab_Info_AlertInfo  new AlertInfoEntity()
	///</summary>
	[System.Serializable]
	public class AlertInfoEntity : IAlertInfoEntity
	{
		#region Instance variables
		
		/// <summary>
		/// No change tracking here either. Only PrinterIP has a length check; the alert integers
		/// and the description take any value.
		/// </summary>
		protected int _id;
		protected string _printerip;
		protected int _PtrAlertCode;
		protected string _PtrAlertDescription;
		protected int _PtrAlertGroup;
		protected int _PtrAlertSeverityLevel;
		protected int _PtrAlertTime;
		protected int _PtrAlertTrainingLevel;
		/// <summary>
		/// ResolvedTime is a non-nullable DateTime. An unresolved alert cannot hold null here and
		/// keeps DateTime.MinValue unless it is assigned.
		/// </summary>
		protected DateTime _ResolvedTime;
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public AlertInfoEntity()
		{}
		
		/// <summary>
		/// 全部字段构造函数
		/// </summary>		
		public AlertInfoEntity(string printerip, int PtrAlertCode, string PtrAlertDescription, int PtrAlertGroup, int PtrAlertSeverityLevel, int PtrAlertTime, int PtrAlertTrainingLevel, DateTime ResolvedTime)
		{
			_printerip = printerip;
			_PtrAlertCode = PtrAlertCode;
			_PtrAlertDescription = PtrAlertDescription;
			_PtrAlertGroup = PtrAlertGroup;
			_PtrAlertSeverityLevel = PtrAlertSeverityLevel;
			_PtrAlertTime = PtrAlertTime;
			_PtrAlertTrainingLevel = PtrAlertTrainingLevel;
			_ResolvedTime = ResolvedTime;
		}		
		#endregion
		
		#region 属性
		/// <summary>
		/// Model:
		/// id  
		/// 所有者 int
		/// 可为空 False 
		/// 主键 True
		/// 自增 True
		/// </summary>	
		public virtual int id
		{
			get { return _id;}
			set
			{
				_id = value;
			}
		}
		
		/// <summary>
		/// Model:
		/// ResolvedTime  
		/// 所有者 DateTime
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// </summary>	
		public virtual DateTime ResolvedTime
		{
			get { return _ResolvedTime;}
			set
			{
				_ResolvedTime = value;
			}
		}
		/// <summary>
		/// Model:
		/// PrinterIP  
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// </summary>	
		public virtual string PrinterIP
		{
			get { return _printerip;}
			set
			{
				// Uses the same 20-character limit as MonitoredPrintersEntity.PrinterIP, so an IP
				// that fits one entity fits the other.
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
		/// PtrAlertCode  
		/// 所有者 int
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// </summary>	
		public virtual int PtrAlertCode
		{
			get { return _PtrAlertCode;}
			set
			{
				_PtrAlertCode = value;
			}
		}
		/// <summary>
		/// Model:
		/// PtrAlertDescription  
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// </summary>	
		public virtual string PtrAlertDescription
		{
			get { return _PtrAlertDescription;}
			set
			{
				// The description has no length check, so a string of any length is stored as
				// given.
				_PtrAlertDescription = value;
			}
		}
		/// <summary>
		/// Model:
		/// PtrAlertGroup  
		/// 所有者 int
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// </summary>	
		public virtual int PtrAlertGroup
		{
			get { return _PtrAlertGroup;}
			set
			{
				_PtrAlertGroup = value;
			}
		}
		/// <summary>
		/// Model:
		/// PtrAlertSeverityLevel  
		/// 所有者 int
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// </summary>	
		public virtual int PtrAlertSeverityLevel
		{
			get { return _PtrAlertSeverityLevel;}
			set
			{
				_PtrAlertSeverityLevel = value;
			}
		}
		/// <summary>
		/// Model:
		/// PtrAlertTime  
		/// 所有者 int
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// </summary>	
		public virtual int PtrAlertTime
		{
			get { return _PtrAlertTime;}
			set
			{
				// PtrAlertTime is stored as a raw int with no conversion to a DateTime.
				_PtrAlertTime = value;
			}
		}
		/// <summary>
		/// Model:
		/// PtrAlertTrainingLevel  
		/// 所有者 int
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// </summary>	
		public virtual int PtrAlertTrainingLevel
		{
			get { return _PtrAlertTrainingLevel;}
			set
			{
				_PtrAlertTrainingLevel = value;
			}
		}
		#endregion
	} // End AlertInfoEntity Class
	
	
		
	///<summary>
	///集合类 
	///Tab_Info_AlertInfo  new AlertInfoEntityCollection()
	///</summary>
	[System.Serializable]
	public class AlertInfoEntityCollection : IAlertInfoEntityCollection,System.Collections.ICollection ,System.Collections.IEnumerable
	{
		#region 内部属性
		/// <summary>
		/// Wraps the caller's list by reference. A null source is replaced with an empty list.
		/// </summary>
		private System.Collections.Generic.IList<AlertInfoEntity> _arrayInternal;
		#endregion
		#region 构造函数
		public AlertInfoEntityCollection()
		{
			_arrayInternal = new System.Collections.Generic.List<AlertInfoEntity>();
		}
		
		public AlertInfoEntityCollection(System.Collections.Generic.IList<AlertInfoEntity> pSource)
		{
			_arrayInternal = pSource;
			if (_arrayInternal == null)
			{
				_arrayInternal = new System.Collections.Generic.List<AlertInfoEntity>();
			}
		}
		#endregion
    
		#region 默认属性
		public AlertInfoEntity this[int index]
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
        
		public object SyncRoot
		{
			get { return _arrayInternal; }
		}
		#endregion

		#region ICollection 方法
		public void CopyTo(System.Array array,int index)
		{
			// The array passed in must be an AlertInfoEntity[], or the cast throws.
			_arrayInternal.CopyTo((AlertInfoEntity[])array,index);
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
    
		#endregion
    
		#region 集合内部方法
		public void Add(AlertInfoEntity pAlertInfoEntity)
		{
			_arrayInternal.Add(pAlertInfoEntity);
		}
    
		public void Clear()
		{
			_arrayInternal.Clear();
		}
    
		/// <summary>
		/// Returns the live inner list, so changes to it show up in this collection.
		/// </summary>
		public System.Collections.Generic.IList<AlertInfoEntity> GetList()
		{
			return _arrayInternal;
		}
        
		#endregion
	} // End 集合类
}
