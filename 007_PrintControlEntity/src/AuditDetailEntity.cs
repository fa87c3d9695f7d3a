using System;

namespace PrintControl.Entity
{
  /// <summary>
  /// Audit record for one print job at one audit level. Setters check lengths but keep no change
  /// flag.
  /// </summary>
  [Serializable]
  public class AuditDetailEntity : IAuditDetailEntity
  {		
		#region Protected Variables
		///<summary>
		/// Protected variable _auditdetailpk for AuditDetailEntity
		///</summary>
		protected AuditDetailPK _auditdetailpk;		
		///<summary>
		/// Protected variable DOCUMENTTITLE for AuditDetailEntity
		///</summary>
		protected string _document_title;		
		///<summary>
		/// Protected variable USERID for AuditDetailEntity
		///</summary>
		protected int _userid;		
		///<summary>
		/// Protected variable ACTIONTYPE for AuditDetailEntity
		///</summary>
		protected string _action_type;		
		///<summary>
		/// Protected variable ACTIONBY for AuditDetailEntity
		///</summary>
		protected string _action_by;		
		///<summary>
		/// Protected variable DATETIME for AuditDetailEntity
		///</summary>
		protected DateTime _auditdatetime;		
		///<summary>
		/// Protected variable SN for AuditDetailEntity
		///</summary>
		protected string _sn;
		#endregion
		#region Default ( Empty ) Class Constructor
		///<summary>
		/// default constructor
		///</summary>
		public AuditDetailEntity()
		{
		}
		#endregion
		#region Required Fields Only Constructor
		///<summary>
		/// required (not null) fields only constructor
		///</summary>
		public AuditDetailEntity
		(
            AuditDetailPK pAuditDetailPK,
            string pDOCUMENTTITLE,
            int pUSERID,
            string pACTIONTYPE,
            string pACTIONBY,
            DateTime pDATETIME,
            string pSN
        )
		{
			// The key object is stored by reference, so edits to it through another holder show up
			// here.
			_auditdetailpk = pAuditDetailPK;
			_document_title = pDOCUMENTTITLE;
			_userid = pUSERID;
			_action_type = pACTIONTYPE;
			_action_by = pACTIONBY;
			_auditdatetime = pDATETIME;
			_sn = pSN;
		}
		#endregion
		#region Public Properties
        /// <summary>
		/// Public property for _auditdetailpk of type AuditDetailPK
		/// </summary>
		public virtual AuditDetailPK AuditdetailPK
		{ 
			get
			{
				return _auditdetailpk;
			}
			set	 { _auditdetailpk = value; } 
		}
		/// <summary>
		/// Public property for DOCUMENTTITLE of type string and Maximum Length 255
		/// </summary>
		public virtual string Document_Title
		{ 
			get
			{
				return _document_title;
			}
			set
			{
				if (value != null)
				{
					if (value.Length > 255)
					{
						// The message names the property. The SN check below uses different
						// wording in its message.
						throw new ArgumentOutOfRangeException("Document_Title", "Document_Title value, cannot contain more than 255 characters");
					}
				}
				_document_title = value;
			}
		}
		/// <summary>
		/// Public property for USERID of type int 
		/// </summary>
		public virtual int UserID
		{ 
			get
			{
				return _userid;
			}
			set	 { _userid = value; } 
		}
		/// <summary>
		/// Public property for ACTIONTYPE of type string and Maximum Length 1
		/// </summary>
		public virtual string Action_Type
		{ 
			get
			{
				return _action_type;
			}
			set
			{
				if (value != null)
				{
					if (value.Length > 1)
					{
						throw new ArgumentOutOfRangeException("Action_Type", "Action_Type value, cannot contain more than 1 characters");
					}
				}
				_action_type = value;
			}
		}
		/// <summary>
		/// Public property for ACTIONBY of type string and Maximum Length 50
		/// </summary>
		public virtual string Action_By
		{ 
			get
			{
				return _action_by;
			}
			set
			{
				if (value != null)
				{
					if (value.Length > 50)
					{
						throw new ArgumentOutOfRangeException("Action_By", "Action_By value, cannot contain more than 50 characters");
					}
				}
				_action_by = value;
			}
		}
		/// <summary>
		/// Public property for DATETIME of type DateTime 
		/// </summary>
		public virtual DateTime AuditDatetime
		{ 
			get
			{
				return _auditdatetime;
			}
			set	 { _auditdatetime = value; } 
		}
		/// <summary>
		/// Public property for SN of type string and Maximum Length 50
		/// </summary>
		public virtual string SN
		{ 
			get
			{
				return _sn;
			}
			set
			{
				if (value != null)
				{
					if (value.Length > 50)
					{
						throw new ArgumentOutOfRangeException("SN", "Serial Number, cannot contain more than 50 characters");
					}
				}
				_sn = value;
			}
		}
		#endregion

        /// <summary>
        /// Two records are equal when their job id and audit level match, whatever the other fields
        /// hold.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is AuditDetailEntity)
            {
                AuditDetailEntity aObj = obj as AuditDetailEntity;

                // Throws NullReferenceException if either record's key is null.
                if (this.AuditdetailPK.PU_JobID == aObj.AuditdetailPK.PU_JobID &&
                    this.AuditdetailPK.Current_Audit_Level == aObj.AuditdetailPK.Current_Audit_Level)
                {
                    return true;
                }
            }

            return false;
        }

        public override int GetHashCode()
        {
            // The hash comes from the same key fields that Equals compares.
            if (this.AuditdetailPK == null)
            {
                return 0;
            }
            int hash = this.AuditdetailPK.PU_JobID == null ? 0 : this.AuditdetailPK.PU_JobID.GetHashCode();
            return (hash * 397) ^ this.AuditdetailPK.Current_Audit_Level;
        }
	}

    /// <summary>
    /// Composite key: the job id together with the current audit level.
    /// </summary>
    [Serializable]
    public class AuditDetailPK
    {
		protected string _pu_jobid;		
		protected int _current_audit_level;	

        public AuditDetailPK()
        {

        }

        public virtual string PU_JobID
        {
            get { return _pu_jobid; }
            set { _pu_jobid = value; }
        }

        public virtual int Current_Audit_Level
        {
            get { return _current_audit_level; }
            set { _current_audit_level = value; }
        }

        /// <summary>
        /// Reference equality only. Two separate keys with the same values are not equal here,
        /// which is why AuditDetailEntity compares the fields itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
