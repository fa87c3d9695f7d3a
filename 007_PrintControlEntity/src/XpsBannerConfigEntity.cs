/*
 * Holds one banner layout record with length-checked string setters and change tracking, plus a
 * list-backed collection of such records. Each setter throws ArgumentOutOfRangeException before
 * touching state when a value is too long, so a rejected assignment changes neither the field nor
 * _bIsChanged. Otherwise it ORs "value differs" into _bIsChanged, which then stays true. The
 * thirty-argument constructor copies each parameter straight into its field, so it neither checks
 * lengths nor marks the record changed. ConfigID stays 0 until its setter runs.
 */
using System;

namespace PrintControl.Entity
{
	[Serializable]
	public class XpsBannerConfigEntity : IXpsBannerConfigEntity
	{	

	#region Protected Members
		
		protected Int32 _configid;
		protected String _bannername;
		protected String _bannertype;
		/// <summary>
		/// Backs the BannerPosition property; field and property names differ, so trace uses
		/// through the property.
		/// </summary>
		protected String _position;
		protected String _showpage;
		protected String _showpagedes;
		protected String _textcontent;
		protected String _textfont;
		protected String _textfontsize;
		protected String _textbold;
		protected String _textitalic;
		protected String _textunderline;
		protected String _textfontcolor;
		protected String _texttransparency;
		protected String _picturepath;
		/// <summary>
		/// Backs the ImageTransparency property despite its shorter name.
		/// </summary>
		protected String _imageparency;
		protected String _barcodecontent;
		protected String _barcodetype;
		protected String _istemplate;
		protected String _uda01;
		protected String _uda02;
		protected String _uda03;
		protected String _uda04;
		protected String _uda05;
		protected String _uda06;
		protected String _uda07;
		protected String _uda08;
		protected String _uda09;
		protected String _uda10;
		protected String _qRcodecontent;
		/// <summary>
		/// The one numeric banner setting; its setter rejects values above 100.
		/// </summary>
		protected Int32 _qRcodesize;
		
		protected bool _bIsDeleted;
		/// <summary>
		/// Once any setter stores a differing value this stays true; BannerName "A" to "B" and back
		/// to "A" still leaves it set.
		/// </summary>
		protected bool _bIsChanged;
			
	#endregion
	
	#region Constructors

		public XpsBannerConfigEntity()
		{
			
		}

		
		/// <summary>
		/// No ConfigID parameter exists, so it remains 0. Values skip the setters' checks: a
		/// two-character pBannerType or a qRcodesize of 150 is stored as given, though the
		/// BannerType and QRcodesize setters would throw.
		/// </summary>
		public XpsBannerConfigEntity(String pBannerName,
				String pBannerType,
				String pPosition,
				String pShowpage,
				String pShowpageDes,
				String pTextcontent,
				String pTextFont,
				String pTextFontsize,
				String pTextBold,
				String pTextItalic,
				String pTextUnderline,
				String pTextFontcolor,
				String pTextTransparency,
				String pPicturepath,
				String pImagetransparency,
				String pBarcodeContent,
				String pBarcodeType,
				String pIstemplate,
				String pUda01,
				String pUda02,
				String pUda03,
				String pUda04,
				String pUda05,
				String pUda06,
				String pUda07,
				String pUda08,
				String pUda09,
				String pUda10,
				String qRcodecontent,
				Int32 qRcodesize)
		{
			_bannername = pBannerName;
			_bannertype = pBannerType;
			_position = pPosition;
			_showpage = pShowpage;
			_showpagedes = pShowpageDes;
			_textcontent = pTextcontent;
			_textfont = pTextFont;
			_textfontsize = pTextFontsize;
			_textbold = pTextBold;
			_textitalic = pTextItalic;
			_textunderline = pTextUnderline;
			_textfontcolor = pTextFontcolor;
			_texttransparency = pTextTransparency;
			_picturepath = pPicturepath;
			_imageparency = pImagetransparency;
			_barcodecontent = pBarcodeContent;
			_barcodetype = pBarcodeType;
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
			_qRcodecontent = qRcodecontent;
			_qRcodesize = qRcodesize;
		}
	#endregion
	
		
		#region Public Properties
			
		public virtual Int32 ConfigID
		{
			get { return _configid; }
			set
			{ 
				// Int32.Equals compares values, so assigning the current id again does not mark a
				// change.
				_bIsChanged |= (!(_configid.Equals(value))); 
				_configid = value;
			}
		}
		public virtual String BannerName
		{
			get { return _bannername; }
			set
			{
				// Cap of 255: a 255-character name is stored and a 256-character one throws. Null
				// skips the check and is stored.
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("BannerName", "BannerName value, cannot contain more than 255 characters");
				}
				// String == compares contents, so an equal text from a different instance is not a
				// change; null to "" is one.
				_bIsChanged |= !(_bannername == value); 
				_bannername = value;
			}
		}
		public virtual String BannerType
		{
			get { return _bannertype; }
			set
			{
				// One-character limit: "T" is accepted, "TX" throws, and "" has length 0 so it
				// passes.
				if((value != null) && (value.Length > 1))
				{
					throw new ArgumentOutOfRangeException("BannerType", "BannerType value, cannot contain more than 1 characters");
				}
				_bIsChanged |= !(_bannertype == value); 
				_bannertype = value;
			}
		}
		public virtual String BannerPosition
		{
			get { return _position; }
			set
			{
				// Validated under the BannerPosition name but stored in _position.
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("BannerPosition", "BannerPosition value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_position == value); 
				_position = value;
			}
		}
		public virtual String Showpage
		{
			get { return _showpage; }
			set
			{
				// Same one-character rule as BannerType; a value of two or more characters throws.
				if((value != null) && (value.Length > 1))
				{
					throw new ArgumentOutOfRangeException("Showpage", "Showpage value, cannot contain more than 1 characters");
				}
				_bIsChanged |= !(_showpage == value); 
				_showpage = value;
			}
		}
		public virtual String ShowpageDes
		{
			get { return _showpagedes; }
			set
			{
				// Unlike Showpage, this text may run to 255 characters.
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("ShowpageDes", "ShowpageDes value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_showpagedes == value); 
				_showpagedes = value;
			}
		}
		public virtual String Textcontent
		{
			get { return _textcontent; }
			set
			{
				// Text is only length-checked; its contents are stored as given.
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("Textcontent", "Textcontent value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_textcontent == value); 
				_textcontent = value;
			}
		}
		public virtual String TextFont
		{
			get { return _textfont; }
			set
			{
				// The font is a free string of up to 255 characters; nothing here checks that it
				// names a real font.
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("TextFont", "TextFont value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_textfont == value); 
				_textfont = value;
			}
		}
		public virtual String TextFontsize
		{
			get { return _textfontsize; }
			set
			{
				// The size is held as text, so "12" and "12.0" are different values and switching
				// between them counts as a change.
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("TextFontsize", "TextFontsize value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_textfontsize == value); 
				_textfontsize = value;
			}
		}
		public virtual String TextBold
		{
			get { return _textbold; }
			set
			{
				// One-character limit, as for TextItalic.
				if((value != null) && (value.Length > 1))
				{
					throw new ArgumentOutOfRangeException("TextBold", "TextBold value, cannot contain more than 1 characters");
				}
				_bIsChanged |= !(_textbold == value); 
				_textbold = value;
			}
		}
		public virtual String TextItalic
		{
			get { return _textitalic; }
			set
			{
				// One-character limit: "1" passes, "10" throws.
				if((value != null) && (value.Length > 1))
				{
					throw new ArgumentOutOfRangeException("TextItalic", "TextItalic value, cannot contain more than 1 characters");
				}
				_bIsChanged |= !(_textitalic == value); 
				_textitalic = value;
			}
		}
		public virtual String TextUnderline
		{
			get { return _textunderline; }
			set
			{
				// Unlike TextBold and TextItalic, this limit is 255 characters, so a
				// multi-character value is accepted here.
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("TextUnderline", "TextUnderline value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_textunderline == value); 
				_textunderline = value;
			}
		}
		public virtual String TextFontcolor
		{
			get { return _textfontcolor; }
			set
			{
				// The color is stored as text up to 255 characters, with no format check.
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("TextFontcolor", "TextFontcolor value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_textfontcolor == value); 
				_textfontcolor = value;
			}
		}
		public virtual String TextTransparency
		{
			get { return _texttransparency; }
			set
			{
				// Stored as text, so "50" is only length-checked and never parsed or range-checked
				// as a number.
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("TextTransparency", "TextTransparency value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_texttransparency == value); 
				_texttransparency = value;
			}
		}
		public virtual String PicturePath
		{
			get { return _picturepath; }
			set
			{
				// Only the length is checked; the setter does not test whether the path exists.
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("PicturePath", "PicturePath value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_picturepath == value); 
				_picturepath = value;
			}
		}
		public virtual String ImageTransparency
		{
			get { return _imageparency; }
			set
			{
				// Checked under the ImageTransparency name but stored in _imageparency.
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("ImageTransparency", "ImageTransparency value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_imageparency == value); 
				_imageparency = value;
			}
		}
		public virtual String Barcodecontent
		{
			get { return _barcodecontent; }
			set
			{
				// Barcode text up to 255 characters; the setter does not check it against
				// Barcodetype.
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("Barcodecontent", "Barcodecontent value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_barcodecontent == value); 
				_barcodecontent = value;
			}
		}
		public virtual String Barcodetype
		{
			get { return _barcodetype; }
			set
			{
				// Allows up to 255 characters, unlike the one-character BannerType.
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("Barcodetype", "Barcodetype value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_barcodetype == value); 
				_barcodetype = value;
			}
		}
		public virtual String IsTemplate
		{
			get { return _istemplate; }
			set
			{
				// One-character limit, like the other single-character settings.
				if((value != null) && (value.Length > 1))
				{
					throw new ArgumentOutOfRangeException("IsTemplate", "IsTemplate value, cannot contain more than 1 characters");
				}
				_bIsChanged |= !(_istemplate == value); 
				_istemplate = value;
			}
		}
		public virtual String Uda01
		{
			get { return _uda01; }
			set
			{
				// Uda01 through Uda10 each apply the same 255-character rule independently; one
				// failing value leaves the others untouched.
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("Uda01", "Uda01 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_uda01 == value); 
				_uda01 = value;
			}
		}
		public virtual String Uda02
		{
			get { return _uda02; }
			set
			{
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("Uda02", "Uda02 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_uda02 == value); 
				_uda02 = value;
			}
		}
		public virtual String Uda03
		{
			get { return _uda03; }
			set
			{
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("Uda03", "Uda03 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_uda03 == value); 
				_uda03 = value;
			}
		}
		public virtual String Uda04
		{
			get { return _uda04; }
			set
			{
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("Uda04", "Uda04 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_uda04 == value); 
				_uda04 = value;
			}
		}
		public virtual String Uda05
		{
			get { return _uda05; }
			set
			{
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("Uda05", "Uda05 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_uda05 == value); 
				_uda05 = value;
			}
		}
		public virtual String Uda06
		{
			get { return _uda06; }
			set
			{
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("Uda06", "Uda06 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_uda06 == value); 
				_uda06 = value;
			}
		}
		public virtual String Uda07
		{
			get { return _uda07; }
			set
			{
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("Uda07", "Uda07 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_uda07 == value); 
				_uda07 = value;
			}
		}
		public virtual String Uda08
		{
			get { return _uda08; }
			set
			{
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("Uda08", "Uda08 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_uda08 == value); 
				_uda08 = value;
			}
		}
		public virtual String Uda09
		{
			get { return _uda09; }
			set
			{
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("Uda09", "Uda09 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_uda09 == value); 
				_uda09 = value;
			}
		}
		public virtual String Uda10
		{
			get { return _uda10; }
			set
			{
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("Uda10", "Uda10 value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_uda10 == value); 
				_uda10 = value;
			}
		}
		public virtual String QRcodecontent
		{
			get { return _qRcodecontent; }
			set
			{
				// Cap of 255: 255 characters are stored and 256 throw, with no change to the field
				// or the flag.
				if((value != null) && (value.Length > 255))
				{
					throw new ArgumentOutOfRangeException("_qRcodecontent", "_qRcodecontent value, cannot contain more than 255 characters");
				}
				_bIsChanged |= !(_qRcodecontent == value); 
				_qRcodecontent = value;
			}
		}
		public virtual Int32 QRcodesize
		{
			get { return _qRcodesize; }
			set
			{
				// The only check is this upper bound: 100 is stored and 101 throws.
				if(value > 100)
				{
					throw new ArgumentOutOfRangeException("_qRcodesize", "_qRcodesize value, cannot larger than 100");
				}
				// Int32.Equals compares values, so setting the same size again is not a change.
				_bIsChanged |= !(_qRcodesize.Equals(value)); 
				_qRcodesize = value;
			}
		}
		#endregion
}

	[Serializable]
	public class XpsBannerConfigEntityCollection : IXpsBannerConfigEntityCollection
	{	

	#region Protected Members

		/// <summary>
		/// Every collection member below delegates to this list and adds no validation or change
		/// tracking.
		/// </summary>
		private System.Collections.Generic.IList<XpsBannerConfigEntity> _arrayInternal;
		
	#endregion
		
		#region Public Properties

		/// <summary>
		/// Reads and writes go straight to the list; replacing an entry does not touch any entity's
		/// change flag.
		/// </summary>
		public XpsBannerConfigEntity this[int index]
		{
			get { return _arrayInternal[index]; }
			set { _arrayInternal[index] = value; }
		}

		#endregion

		#region Constructors

		public XpsBannerConfigEntityCollection()
		{
			_arrayInternal = new System.Collections.Generic.List<XpsBannerConfigEntity>();
		}

		public XpsBannerConfigEntityCollection(System.Collections.Generic.IList<XpsBannerConfigEntity> pSource)
		{
			// The caller's list is shared, not copied. If pSource is an array, Add and Clear throw
			// NotSupportedException. Only a null source yields a new empty List.
			_arrayInternal = pSource; 
			if(_arrayInternal == null)
			{
				_arrayInternal = new System.Collections.Generic.List<XpsBannerConfigEntity>();
			}
		}
		
		#endregion
		
		#region Public Methods

		public int Count
		{
			get { return _arrayInternal.Count; }
		}
		public bool IsSynchronized
		{
			// Reports false because the collection takes no locks; code sharing it across threads
			// can lock SyncRoot, which is the internal list itself.
			get { return false; }
		}
		public object SyncRoot
		{
			get { return _arrayInternal; }
		}

		public void CopyTo(Array array, int index) 
		{
			// array must be an XpsBannerConfigEntity[] at run time; an object[] fails the cast
			// with InvalidCastException.
			_arrayInternal.CopyTo((XpsBannerConfigEntity[])array, index);
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			// With the default List, calling Add or Clear during a foreach makes the next step of
			// the enumerator throw InvalidOperationException.
			return _arrayInternal.GetEnumerator();
		}
		
		public void Add(XpsBannerConfigEntity pXpsBannerConfigEntity)
		{
			_arrayInternal.Add(pXpsBannerConfigEntity);
		}
		
		public void Clear()
		{
			_arrayInternal.Clear();
		}
		
		public System.Collections.Generic.IList<XpsBannerConfigEntity> GetList()
		{
			// Hands out the live list rather than a copy, so its changes show up in Count, the
			// indexer and enumeration.
			return _arrayInternal;
		}
		
		#endregion
}

}
