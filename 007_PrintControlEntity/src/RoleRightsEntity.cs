namespace PrintControl.Entity {
   // RoleRightsEntity
   [System.Serializable()]
   public class RoleRightsEntity : IRoleRightsEntity {

       #region Private members for properties
       /// <summary>
       /// Key field; Equals and GetHashCode compare only this value, so two entities with the same
       /// RoleRightsid are equal whatever their other fields hold.
       /// </summary>
       protected string _rolerightsid;
       protected int _roleid;
       protected string _rightstype;
       protected int _rightsid;
       protected int _rightsparentid;
       protected string _rightsdetail;
       /// <summary>Indicates whether this entity is marked as deleted or not.</summary>
       protected bool _bIsDeleted;
       /// <summary>Indicates whether a property of this entity was changed.</summary>
       protected bool _bIsChanged;
       #endregion

       #region Constructors
       /// <summary>Initializes a new instance of the RoleRightsEntity class.</summary>
       public RoleRightsEntity() {}

       /// <summary>Initializes a new instance of the RoleRightsEntity class.</summary>
       /// <param name="pRoleRightsid"></param>
       /// <param name="pRoleid"></param>
       /// <param name="pRightsType"></param>
       /// <param name="pRightsid"></param>
       /// <param name="pRightsParentid"></param>
       /// <param name="pRightsDetail"></param>
       public RoleRightsEntity(string pRoleRightsid, int pRoleid, string pRightsType, int pRightsid, int pRightsParentid, string pRightsDetail) {
           // The constructor writes the fields directly, so validation and change tracking are
           // skipped: lengths are not checked and _bIsChanged stays false.
           _rolerightsid = pRoleRightsid;
           _roleid = pRoleid;
           _rightstype = pRightsType;
           _rightsid = pRightsid;
           _rightsparentid = pRightsParentid;
           _rightsdetail = pRightsDetail;
       }
       #endregion

       #region Public members (Properties)
       /// <summary>Will contain the RoleRightsid</summary>
       public virtual string RoleRightsid {
           set {
                // A null value skips the length check and is stored as is; only non-null strings
                // over 50 characters throw.
                if((value != null))
					if(value.Length > 50) { throw new System.ArgumentOutOfRangeException("RoleRightsid", "RoleRightsid value, cannot contain more than 50 characters"); }
				// The flag is OR-ed in, so once set it stays true even if the value is later set
				// back; assigning an equal value leaves it unchanged.
				_bIsChanged |= (_rolerightsid != value);  _rolerightsid = value; } 
           get { return _rolerightsid; }
       }

       /// <summary>Will contain the Roleid</summary>
       public virtual int Roleid {
           set { _bIsChanged |= (_roleid != value); _roleid = value; } 
           get { return _roleid; }
       }

       /// <summary>Will contain the RightsType</summary>
       public virtual string RightsType {
           set {
                // RightsType holds at most one character; null and the empty string pass.
                if((value != null))
					if(value.Length > 1) { throw new System.ArgumentOutOfRangeException("RightsType", "RightsType value, cannot contain more than 1 characters"); }
				_bIsChanged |= (_rightstype != value);  _rightstype = value; } 
           get { return _rightstype; }
       }

       /// <summary>Will contain the Rightsid</summary>
       public virtual int Rightsid {
           set { _bIsChanged |= (_rightsid != value); _rightsid = value; } 
           get { return _rightsid; }
       }

       /// <summary>Will contain the RightsParentid</summary>
       public virtual int RightsParentid {
           set { _bIsChanged |= (_rightsparentid != value); _rightsparentid = value; } 
           get { return _rightsparentid; }
       }

       /// <summary>Will contain the RightsDetail</summary>
       public virtual string RightsDetail {
           set {
                // RightsDetail is limited to a single character like RightsType; longer values
                // throw before the field or the change flag is touched.
                if((value != null))
					if(value.Length > 1) { throw new System.ArgumentOutOfRangeException("RightsDetail", "RightsDetail value, cannot contain more than 1 characters"); }
				_bIsChanged |= (_rightsdetail != value);  _rightsdetail = value; } 
           get { return _rightsdetail; }
       }
       #endregion

       #region Equals and GetHashCode implementation
       
       public override bool Equals(object obj) {
           // Reference equality is checked first, so an entity always equals itself without
           // reaching the cast.
           if(this == obj) {
                return true;
           }

           RoleRightsEntity comparer = null;
           try {
                // test for correct object type and cast
                comparer = ((RoleRightsEntity)(obj));
           } catch(System.Exception) {
                return false;
           }

           if(comparer != null) {
				// Two entities whose RoleRightsid are both null compare equal.
				return (_rolerightsid == comparer.RoleRightsid);
           }
           return false;
       }
       
       public override int GetHashCode() {
           int result = 57;
           // The seed is multiplied, not added, so a null or any id whose string hash is zero
           // gives a hash of 0; the value depends only on RoleRightsid, matching Equals.
           result =  27*result*(_rolerightsid == null ? 0 : _rolerightsid.GetHashCode());
           return result;
       }
       #endregion
   } // End of Entity class
}
