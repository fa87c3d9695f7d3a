namespace PrintControl.Entity {
   // ConfigUserItemEntity
   [System.Serializable()]
   public class ConfigUserItemEntity : IConfigUserItemEntity {

       #region Private members for properties
       /// <summary>
       /// All three ids are plain ints with no range check; instances compare by reference.
       /// </summary>
       protected int _itemid;
       protected int _configid;
       protected int _userid;
       /// <summary>Indicates whether this entity is marked as deleted or not.</summary>
       protected bool _bIsDeleted;
       /// <summary>Indicates whether a property of this entity was changed.</summary>
       protected bool _bIsChanged;
       #endregion

       #region Constructors
       /// <summary>Initializes a new instance of the ConfigUserItemEntity class.</summary>
       public ConfigUserItemEntity() {}

       /// <summary>Initializes a new instance of the ConfigUserItemEntity class.</summary>
       /// <param name="pConfigID"></param>
       /// <param name="pUserID"></param>
       public ConfigUserItemEntity(int pConfigID, int pUserID) {
           // ItemID is left at 0 and _bIsChanged stays false after construction.
           _configid = pConfigID;
           _userid = pUserID;
       }
       #endregion

       #region Public members (Properties)
       /// <summary>Will contain the ItemID</summary>
       public virtual int ItemID {
           set { _bIsChanged |= (_itemid != value); _itemid = value; } 
           get { return _itemid; }
       }

       /// <summary>Will contain the ConfigID</summary>
       public virtual int ConfigID {
           set { _bIsChanged |= (_configid != value); _configid = value; } 
           get { return _configid; }
       }

       /// <summary>Will contain the UserID</summary>
       public virtual int UserID {
           set { _bIsChanged |= (_userid != value); _userid = value; } 
           get { return _userid; }
       }
       #endregion
   } // End of Entity class
}
