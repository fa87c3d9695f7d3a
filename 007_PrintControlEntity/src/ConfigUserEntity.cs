namespace PrintControl.Entity {
   // ConfigUserEntity
   [System.Serializable()]
   public class ConfigUserEntity : IConfigUserEntity {

       #region Private members for properties
       /// <summary>
       /// Instances compare by reference; ConfigID is not used for equality.
       /// </summary>
       protected int _configid;
       protected string _allowordenyalluser;
       /// <summary>Indicates whether this entity is marked as deleted or not.</summary>
       protected bool _bIsDeleted;
       /// <summary>Indicates whether a property of this entity was changed.</summary>
       protected bool _bIsChanged;
       #endregion

       #region Constructors
       /// <summary>Initializes a new instance of the ConfigUserEntity class.</summary>
       public ConfigUserEntity() {}

       /// <summary>Initializes a new instance of the ConfigUserEntity class.</summary>
       /// <param name="pConfigID"></param>
       /// <param name="pAllowOrDenyAllUser"></param>
       public ConfigUserEntity(int pConfigID, string pAllowOrDenyAllUser) {
           // Bypasses the one-character limit and change tracking.
           _configid = pConfigID;
           _allowordenyalluser = pAllowOrDenyAllUser;
       }

       /// <summary>Initializes a new instance of the ConfigUserEntity class.</summary>
       /// <param name="pConfigID"></param>
       public ConfigUserEntity(int pConfigID) {
           // AllowOrDenyAllUser stays null with this overload.
           _configid = pConfigID;
       }
       #endregion

       #region Public members (Properties)
       /// <summary>Will contain the ConfigID</summary>
       public virtual int ConfigID {
           set { _bIsChanged |= (_configid != value); _configid = value; } 
           get { return _configid; }
       }

       /// <summary>Will contain the AllowOrDenyAllUser</summary>
       public virtual string AllowOrDenyAllUser {
           set {
                // At most one character; null and the empty string are accepted.
                if((value != null))
					if(value.Length > 1) { throw new System.ArgumentOutOfRangeException("AllowOrDenyAllUser", "AllowOrDenyAllUser value, cannot contain more than 1 characters"); }
				_bIsChanged |= (_allowordenyalluser != value);  _allowordenyalluser = value; } 
           get { return _allowordenyalluser; }
       }
       #endregion
   } // End of Entity class
}
