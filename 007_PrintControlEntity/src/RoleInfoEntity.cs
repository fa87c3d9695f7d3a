namespace PrintControl.Entity {
   // RoleInfoEntity
   [System.Serializable()]
   public class RoleInfoEntity : IRoleInfoEntity {

       #region Private members for properties
       /// <summary>
       /// Instances compare by reference; RoleID is not used for equality.
       /// </summary>
       protected int _roleid;
       protected string _rolename;
       protected string _roledescr;
       protected int _rolelevel;
       /// <summary>Indicates whether this entity is marked as deleted or not.</summary>
       protected bool _bIsDeleted;
       /// <summary>Indicates whether a property of this entity was changed.</summary>
       protected bool _bIsChanged;
       #endregion

       #region Constructors
       /// <summary>Initializes a new instance of the RoleInfoEntity class.</summary>
       public RoleInfoEntity() {}

       /// <summary>Initializes a new instance of the RoleInfoEntity class.</summary>
       /// <param name="pRoleName"></param>
       /// <param name="pRoleDescr"></param>
       public RoleInfoEntity(string pRoleName, string pRoleDescr) {
           // RoleID and RoleLevel stay 0 with this overload; no validation or change tracking
           // runs.
           _rolename = pRoleName;
           _roledescr = pRoleDescr;
       }

       /// <summary>Initializes a new instance of the RoleInfoEntity class.</summary>
       /// <param name="pRoleName"></param>
       /// <param name="pRoleDescr"></param>
       /// <param name="pRoleLevel"></param>
       public RoleInfoEntity(string pRoleName, string pRoleDescr, int pRoleLevel) {
           // Values bypass the 100 and 200 character limits enforced by the setters.
           _rolename = pRoleName;
           _roledescr = pRoleDescr;
           _rolelevel = pRoleLevel;
       }
       #endregion

       #region Public members (Properties)
       /// <summary>Will contain the RoleID</summary>
       public virtual int RoleID {
           set { _bIsChanged |= (_roleid != value); _roleid = value; } 
           get { return _roleid; }
       }

       /// <summary>Will contain the RoleLevel</summary>
       public virtual int RoleLevel {
           set { _bIsChanged |= (_rolelevel != value); _rolelevel = value; } 
           get { return _rolelevel; }
       }

       /// <summary>Will contain the RoleName</summary>
       public virtual string RoleName {
           set {
                // Role names may be null or up to 100 characters.
                if((value != null))
					if(value.Length > 100) { throw new System.ArgumentOutOfRangeException("RoleName", "RoleName value, cannot contain more than 100 characters"); }
				_bIsChanged |= (_rolename != value);  _rolename = value; } 
           get { return _rolename; }
       }

       /// <summary>Will contain the RoleDescr</summary>
       public virtual string RoleDescr {
           set {
                // Descriptions may be null or up to 200 characters.
                if((value != null))
					if(value.Length > 200) { throw new System.ArgumentOutOfRangeException("RoleDescr", "RoleDescr value, cannot contain more than 200 characters"); }
				_bIsChanged |= (_roledescr != value);  _roledescr = value; } 
           get { return _roledescr; }
       }
       #endregion
   } // End of Entity class
}
