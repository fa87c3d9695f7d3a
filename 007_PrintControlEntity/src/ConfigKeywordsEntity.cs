#region Using Directives
using System;
using System.Xml.Serialization;
#endregion

namespace PrintControl.Entity
{	
	#region ConfigKeyWordsEntity		
	/// <summary>
	/// Represents a single row of the ConfigKeyWords table.
	/// </summary>
	[Serializable]  	
	public class ConfigKeyWordsEntity : IConfigKeyWordsEntity
	{		
		#region Constructors
		/// <summary>
        /// Initializes a new instance of the ConfigKeyWordsEntity class.
        /// </summary>
        public ConfigKeyWordsEntity()
		{}
		
        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigKeyWordsEntity"/> class.
        /// </summary>
        /// <param name="pKeyWordsid">Value of Key words id</param>
        /// <param name="pKeyWordsType">Value of Keywords type </param>
        /// <param name="pKeyWordsLevel">Value of Keywords level</param>
        /// <param name="pKeyWordsValue">Value of Keywords value</param>
        public ConfigKeyWordsEntity(int pKeyWordsid, int pKeyWordsType, int pKeyWordsLevel, string pKeyWordsValue)
            {
                // Direct assignment skips the 50-character check on KeyWordsValue and leaves the
                // entity marked unchanged.
                _keywordsid = pKeyWordsid;
                _keywordstype = pKeyWordsType;
                _keywordslevel = pKeyWordsLevel;
                _keywordsvalue = pKeyWordsValue;
            }
		#endregion Constructors
		
		#region Public Properties
	
        /// <summary>
        /// Key words id.
        /// </summary>
        public virtual int KeyWordsid
		{
			#region Getters and Setters
			get{ return _keywordsid; }
			set
			{
				// Setting an equal id leaves the changed flag alone; any different value sets it
				// permanently.
				_bIsChanged |= ( _keywordsid != value ); _keywordsid = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Keywords type.
        /// </summary>
        public virtual int KeyWordsType
		{
			#region Getters and Setters
			get{ return _keywordstype; }
			set
			{
				_bIsChanged |= ( _keywordstype != value ); _keywordstype = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Keywords level.
        /// </summary>
        public virtual int KeyWordsLevel
		{
			#region Getters and Setters
			get{ return _keywordslevel; }
			set
			{
				_bIsChanged |= ( _keywordslevel != value ); _keywordslevel = value;
			}
			#endregion
		}
	
        /// <summary>
        /// Keywords value.
        /// </summary>
        public virtual string KeyWordsValue
		{
			#region Getters and Setters
			get{ return _keywordsvalue; }
			set
			{
				if( value != null )
				{
					// Keyword values are limited to 50 characters, while the printer's
					// KeywordAudit and CtDenyKeywords fields accept 1000.
					if(value.Length > 50)
						throw new ArgumentOutOfRangeException("KeyWordsValue", "KeyWordsValue value, cannot contain more than 50 characters");
				}

				_bIsChanged |= ( _keywordsvalue != value ); _keywordsvalue = value;
			}
			#endregion
		}
		#endregion
		 		
		#region Data Members
	
		#region _keywordsid
		///<summary>
		/// Key words id.
		///</summary>
		protected int _keywordsid;
		#endregion
		
		#region _keywordstype
		///<summary>
		/// Keywords type.
		///</summary>
		protected int _keywordstype;
		#endregion
		
		#region _keywordslevel
		///<summary>
		/// Keywords level.
		///</summary>
		protected int _keywordslevel;
		#endregion
		
		#region _keywordsvalue
		///<summary>
		/// Keywords value.
		///</summary>
		protected string _keywordsvalue;
		#endregion

        #region _bIsDeleted
        ///<summary>
        /// Save Entity is deleted or not
        /// </summary>
        protected bool _bIsDeleted;
        #endregion

        #region _bIsChanged
        ///<summary>
        /// Save Entity is changed or not
        /// </summary>
        protected bool _bIsChanged;
        #endregion

        #endregion

	} // End of Entity ConfigKeyWordsEntity.	
    #endregion
}
