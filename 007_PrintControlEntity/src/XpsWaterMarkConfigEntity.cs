using System; 


namespace PrintControl.Entity
{	
	///<summary>
	///用于XpsWaterMarkConfig映射表Tab_Base_XpsWaterMarkConfig的实体类 
	///Tab_Base_XpsWaterMarkConfig  new XpsWaterMarkConfigEntity()
	///</summary>
	[System.Serializable]
	public class XpsWaterMarkConfigEntity : IXpsWaterMarkConfigEntity
	{
		#region Instance variables
		
		/// <summary>
		/// Only this class tracks changes: every setter ORs into _bIsChanged. Nothing shown ever
		/// clears it, so once any property is set to a different value the entity stays marked
		/// changed.
		/// </summary>
		protected int _configid;
		protected string _watermarkname;
		protected string _watermarktype;
		protected string _transparency;
		protected string _direction;
		protected string _showpage;
		protected string _showpagedes;
		protected string _textcontent;
		protected string _textfont;
		protected string _textfontsize;
		protected string _textbold;
		protected string _textitalic;
		protected string _textunderline;
		protected string _textfontcolor;
		protected string _picturepath;
		protected string _istemplate;
		protected string _uda01 ;
		protected string _uda02 ;
		protected string _uda03 ;
		protected string _uda04 ;
		protected string _uda05 ;
		protected string _uda06 ;
		protected string _uda07 ;
		protected string _uda08 ;
		protected string _uda09 ;
		protected string _uda10 ;
		/// <summary>
		/// _bIsDeleted is set only by this initializer; no member shown reads it or writes it.
		/// </summary>
		protected bool _bIsDeleted = false ;
		protected bool _bIsChanged = false ;
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// 构造函数
		/// </summary>
		public XpsWaterMarkConfigEntity()
		{}
		
		/// <summary>
		/// 全部字段构造函数
		/// </summary>		
		public XpsWaterMarkConfigEntity(int pConfigID, string pWatermarkName, string pWatermarkType, string pTransparency, string pDirection, string pShowpage, string pShowpageDes, string pTextcontent, string pTextFont, string pTextFontsize, string pTextBold, string pTextItalic, string pTextUnderline, string pTextFontcolor, string pPicturepath, string pIstemplate, string pUda01, string pUda02, string pUda03, string pUda04, string pUda05, string pUda06, string pUda07, string pUda08, string pUda09, string pUda10)
		{
			_configid = pConfigID;
			_watermarkname = pWatermarkName;
			_watermarktype = pWatermarkType;
			_transparency = pTransparency;
			_direction = pDirection;
			_showpage = pShowpage;
			_showpagedes = pShowpageDes;
			_textcontent = pTextcontent;
			_textfont = pTextFont;
			_textfontsize = pTextFontsize;
			_textbold = pTextBold;
			_textitalic = pTextItalic;
			_textunderline = pTextUnderline;
			_textfontcolor = pTextFontcolor;
			_picturepath = pPicturepath;
			_istemplate = pIstemplate;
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
		}		
		#endregion
		
		#region 属性
		/// <summary>
		/// Model:
		/// ConfigID  水印Id
		/// 所有者 int
		/// 可为空 False 
		/// 主键 True
		/// 自增 True
		/// 描述 水印Id
		/// </summary>	
		public virtual int ConfigID
		{
			get { return _configid;}
			set
			{
				// Change tracking uses OR, so setting the ID back to its earlier value does not
				// clear the flag.
				_bIsChanged |= !(_configid == value);
				_configid = value;
			}
		}
		
		/// <summary>
		/// Model:
		/// WaterMarkName  水印名称
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 水印名称
		/// </summary>	
		public virtual string WaterMarkName
		{
			get { return _watermarkname;}
			set
			{
				// The length check runs before any state changes. A value that is too long throws,
				// leaving both the field and _bIsChanged untouched. Null always passes, and so
				// does the empty string (length 0).
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("WaterMarkName"
		 ,"WaterMarkName value, cannot contain more than 255 characters");
				}
				// The string != operator compares by value, not by reference. Assigning an equal
				// string, e.g. "A" over "A", leaves the flag unchanged. Going from null to "" does
				// count as a change.
				_bIsChanged |= _watermarkname != value ;
				_watermarkname = value;
			}
		}
		/// <summary>
		/// Model:
		/// WaterMarkType  水印类型
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 0
		/// </summary>	
		public virtual string WaterMarkType
		{
			get { return _watermarktype;}
			set
			{
				// The limit here is one character, e.g. "0" is accepted and "10" throws. This
				// matches single-digit codes like those listed for Showpage, TextBold and
				// TextItalic.
				if( value != null && value.Length > 1)
				{
					throw new System.ArgumentOutOfRangeException("WaterMarkType"
		 ,"WaterMarkType value, cannot contain more than 1 characters");
				}
				_bIsChanged |= _watermarktype != value ;
				_watermarktype = value;
			}
		}
		/// <summary>
		/// Model:
		/// Transparency  透明度
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 透明度
		/// </summary>	
		public virtual string Transparency
		{
			get { return _transparency;}
			set
			{
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Transparency"
		 ,"Transparency value, cannot contain more than 255 characters");
				}
				_bIsChanged |= _transparency != value ;
				_transparency = value;
			}
		}
		/// <summary>
		/// Model:
		/// Direction  角度
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 角度
		/// </summary>	
		public virtual string Direction
		{
			get { return _direction;}
			set
			{
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Direction"
		 ,"Direction value, cannot contain more than 255 characters");
				}
				_bIsChanged |= _direction != value ;
				_direction = value;
			}
		}
		/// <summary>
		/// Model:
		/// Showpage  显示页码 
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 0所有页 1奇数页 2偶数页 3首页  4尾页 5从第...页到第...页
		/// </summary>	
		public virtual string Showpage
		{
			get { return _showpage;}
			set
			{
				// Only one character fits, so codes 0 to 5 are stored as "0".."5". The range
				// itself (from page X to page Y) is not held here and goes in ShowpageDes.
				if( value != null && value.Length > 1)
				{
					throw new System.ArgumentOutOfRangeException("Showpage"
		 ,"Showpage value, cannot contain more than 1 characters");
				}
				_bIsChanged |= _showpage != value ;
				_showpage = value;
			}
		}
		/// <summary>
		/// Model:
		/// ShowpageDes  显示页码描述
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 显示页码描述
		/// </summary>	
		public virtual string ShowpageDes
		{
			get { return _showpagedes;}
			set
			{
				// ShowpageDes allows up to 255 characters. It is not tied to Showpage: nothing
				// here requires it to be filled when Showpage is "5".
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("ShowpageDes"
		 ,"ShowpageDes value, cannot contain more than 255 characters");
				}
				_bIsChanged |= _showpagedes != value ;
				_showpagedes = value;
			}
		}
		/// <summary>
		/// Model:
		/// Textcontent  文字的内容
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 文字的内容
		/// </summary>	
		public virtual string Textcontent
		{
			get { return _textcontent;}
			set
			{
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Textcontent"
		 ,"Textcontent value, cannot contain more than 255 characters");
				}
				_bIsChanged |= _textcontent != value ;
				_textcontent = value;
			}
		}
		/// <summary>
		/// Model:
		/// TextFont  字体
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 字体
		/// </summary>	
		public virtual string TextFont
		{
			get { return _textfont;}
			set
			{
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("TextFont"
		 ,"TextFont value, cannot contain more than 255 characters");
				}
				_bIsChanged |= _textfont != value ;
				_textfont = value;
			}
		}
		/// <summary>
		/// Model:
		/// TextFontsize  字体大小
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 字体大小
		/// </summary>	
		public virtual string TextFontsize
		{
			get { return _textfontsize;}
			set
			{
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("TextFontsize"
		 ,"TextFontsize value, cannot contain more than 255 characters");
				}
				_bIsChanged |= _textfontsize != value ;
				_textfontsize = value;
			}
		}
		/// <summary>
		/// Model:
		/// TextBold  是否加粗
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 0不加粗 1加粗
		/// </summary>	
		public virtual string TextBold
		{
			get { return _textbold;}
			set
			{
				// TextBold and TextItalic accept any single character. The values 0 and 1 come
				// only from the column notes; any other character is stored as given.
				if( value != null && value.Length > 1)
				{
					throw new System.ArgumentOutOfRangeException("TextBold"
		 ,"TextBold value, cannot contain more than 1 characters");
				}
				_bIsChanged |= _textbold != value ;
				_textbold = value;
			}
		}
		/// <summary>
		/// Model:
		/// TextItalic  是否斜体
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 0正常 1斜体
		/// </summary>	
		public virtual string TextItalic
		{
			get { return _textitalic;}
			set
			{
				if( value != null && value.Length > 1)
				{
					throw new System.ArgumentOutOfRangeException("TextItalic"
		 ,"TextItalic value, cannot contain more than 1 characters");
				}
				_bIsChanged |= _textitalic != value ;
				_textitalic = value;
			}
		}
		/// <summary>
		/// Model:
		/// TextUnderline  下划线
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 下划线
		/// </summary>	
		public virtual string TextUnderline
		{
			get { return _textunderline;}
			set
			{
				// Unlike TextBold and TextItalic, TextUnderline allows up to 255 characters.
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("TextUnderline"
		 ,"TextUnderline value, cannot contain more than 255 characters");
				}
				_bIsChanged |= _textunderline != value ;
				_textunderline = value;
			}
		}
		/// <summary>
		/// Model:
		/// TextFontcolor  字体颜色
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 字体颜色
		/// </summary>	
		public virtual string TextFontcolor
		{
			get { return _textfontcolor;}
			set
			{
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("TextFontcolor"
		 ,"TextFontcolor value, cannot contain more than 255 characters");
				}
				_bIsChanged |= _textfontcolor != value ;
				_textfontcolor = value;
			}
		}
		/// <summary>
		/// Model:
		/// PicturePath  路径
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 路径
		/// </summary>	
		public virtual string PicturePath
		{
			get { return _picturepath;}
			set
			{
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("PicturePath"
		 ,"PicturePath value, cannot contain more than 255 characters");
				}
				_bIsChanged |= _picturepath != value ;
				_picturepath = value;
			}
		}
		/// <summary>
		/// Model:
		/// IsTemplate  是否激活
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 是否激活
		/// </summary>	
		public virtual string IsTemplate
		{
			get { return _istemplate;}
			set
			{
				// IsTemplate is limited to one character, like the other flag columns.
				if( value != null && value.Length > 1)
				{
					throw new System.ArgumentOutOfRangeException("IsTemplate"
		 ,"IsTemplate value, cannot contain more than 1 characters");
				}
				_bIsChanged |= _istemplate != value ;
				_istemplate = value;
			}
		}
		/// <summary>
		/// Model:
		/// Uda01  预留01
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 预留1
		/// </summary>	
		public virtual string Uda01
		{
			get { return _uda01;}
			set
			{
				// Uda01 to Uda10 all share the same 255-character rule and the same change
				// tracking.
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda01"
		 ,"Uda01 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= _uda01 != value ;
				_uda01 = value;
			}
		}
		/// <summary>
		/// Model:
		/// Uda02  预留2
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 预留2
		/// </summary>	
		public virtual string Uda02
		{
			get { return _uda02;}
			set
			{
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda02"
		 ,"Uda02 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= _uda02 != value ;
				_uda02 = value;
			}
		}
		/// <summary>
		/// Model:
		/// Uda03  预留3
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 预留3
		/// </summary>	
		public virtual string Uda03
		{
			get { return _uda03;}
			set
			{
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda03"
		 ,"Uda03 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= _uda03 != value ;
				_uda03 = value;
			}
		}
		/// <summary>
		/// Model:
		/// Uda04  预留4
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 预留4
		/// </summary>	
		public virtual string Uda04
		{
			get { return _uda04;}
			set
			{
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda04"
		 ,"Uda04 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= _uda04 != value ;
				_uda04 = value;
			}
		}
		/// <summary>
		/// Model:
		/// Uda05  预留5
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 预留5
		/// </summary>	
		public virtual string Uda05
		{
			get { return _uda05;}
			set
			{
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda05"
		 ,"Uda05 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= _uda05 != value ;
				_uda05 = value;
			}
		}
		/// <summary>
		/// Model:
		/// Uda06  预留6
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 预留6
		/// </summary>	
		public virtual string Uda06
		{
			get { return _uda06;}
			set
			{
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda06"
		 ,"Uda06 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= _uda06 != value ;
				_uda06 = value;
			}
		}
		/// <summary>
		/// Model:
		/// Uda07  预留7
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 预留7
		/// </summary>	
		public virtual string Uda07
		{
			get { return _uda07;}
			set
			{
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda07"
		 ,"Uda07 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= _uda07 != value ;
				_uda07 = value;
			}
		}
		/// <summary>
		/// Model:
		/// Uda08  预留8
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 预留8
		/// </summary>	
		public virtual string Uda08
		{
			get { return _uda08;}
			set
			{
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda08"
		 ,"Uda08 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= _uda08 != value ;
				_uda08 = value;
			}
		}
		/// <summary>
		/// Model:
		/// Uda09  预留9
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 预留9
		/// </summary>	
		public virtual string Uda09
		{
			get { return _uda09;}
			set
			{
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda09"
		 ,"Uda09 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= _uda09 != value ;
				_uda09 = value;
			}
		}
		/// <summary>
		/// Model:
		/// Uda10  预留10
		/// 所有者 string
		/// 可为空 True 
		/// 主键 False
		/// 自增 False
		/// 描述 预留10
		/// </summary>	
		public virtual string Uda10
		{
			get { return _uda10;}
			set
			{
				if( value != null && value.Length > 255)
				{
					throw new System.ArgumentOutOfRangeException("Uda10"
		 ,"Uda10 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= _uda10 != value ;
				_uda10 = value;
			}
		}
		#endregion
	} // End XpsWaterMarkConfigEntity Class
	
	
		
	///<summary>
	///集合类 
	///Tab_Base_XpsWaterMarkConfig  new XpsWaterMarkConfigEntityCollection()
	///</summary>
	[System.Serializable]
	public class XpsWaterMarkConfigEntityCollection : IXpsWaterMarkConfigEntityCollection,System.Collections.ICollection ,System.Collections.IEnumerable
	{
		#region 内部属性
		/// <summary>
		/// Holds the list the caller passed in, not a copy. Changes made through this collection
		/// and through the caller's list show up in both.
		/// </summary>
		private System.Collections.Generic.IList<XpsWaterMarkConfigEntity> _arrayInternal;
		#endregion
		#region 构造函数
		public XpsWaterMarkConfigEntityCollection()
		{
			_arrayInternal = new System.Collections.Generic.List<XpsWaterMarkConfigEntity>();
		}
		
		public XpsWaterMarkConfigEntityCollection(System.Collections.Generic.IList<XpsWaterMarkConfigEntity> pSource)
		{
			_arrayInternal = pSource;
			// A null source becomes an empty list, so every member can use _arrayInternal without
			// a null check.
			if (_arrayInternal == null)
			{
				_arrayInternal = new System.Collections.Generic.List<XpsWaterMarkConfigEntity>();
			}
		}
		#endregion
    
		#region 默认属性
		public XpsWaterMarkConfigEntity this[int index]
		{
			get { return _arrayInternal[index]; }
			// The indexer passes straight through to the list: an index out of range throws, and
			// null entries are allowed.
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
			// SyncRoot returns the inner list itself. Locking on it also locks against the caller
			// who supplied that list.
			get { return _arrayInternal; }
		}
		#endregion

		#region ICollection 方法
		public void CopyTo(System.Array array,int index)
		{
			// The cast requires an XpsWaterMarkConfigEntity[] array. Any other array type, such as
			// object[], throws InvalidCastException before anything is copied.
			_arrayInternal.CopyTo((XpsWaterMarkConfigEntity[])array,index);
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			return _arrayInternal.GetEnumerator();
		}
    
		#endregion
    
		#region 集合内部方法
		public void Add(XpsWaterMarkConfigEntity pXpsWaterMarkConfigEntity)
		{
			_arrayInternal.Add(pXpsWaterMarkConfigEntity);
		}
    
		public void Clear()
		{
			_arrayInternal.Clear();
		}
    
		/// <summary>
		/// Returns the live inner list, so edits made to it change this collection.
		/// </summary>
		public System.Collections.Generic.IList<XpsWaterMarkConfigEntity> GetList()
		{
			return _arrayInternal;
		}
        
		#endregion
	} // End 集合类
}
