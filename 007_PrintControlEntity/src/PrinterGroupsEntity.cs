using System;

namespace PrintControl.Entity {
   // PrinterGroupsEntity
   [System.Serializable()]
   public class PrinterGroupsEntity : IPrinterGroupsEntity {

       #region Private members for properties
       /// <summary>
       /// This file declares PrinterGroupsEntity; instances compare by reference.
       /// </summary>
       protected int _printergroupid;
       protected string _printergroupname;
       protected string _servername;
       /// <summary>
       /// Deletion is held as a string of at most one character rather than a bool.
       /// </summary>
       protected string _isdeleted;
       /// <summary>Indicates whether a property of this entity was changed.</summary>
       protected bool _bIsChanged;
       #endregion

       #region Constructors
       /// <summary>Initializes a new instance of the PrinterGroupsEntity class.</summary>
       public PrinterGroupsEntity() {}

       /// <summary>Initializes a new instance of the PrinterGroupsEntity class.</summary>
       /// <param name="printergroupid"></param>
       /// <param name="printergroupname"></param>
       /// <param name="pservername"></param>
       /// <param name="isdeleted"></param>
       public PrinterGroupsEntity(int printergroupid, string printergroupname, string pservername, string isdeleted) {
           // Direct field writes: no length checks and no change flag.
           _printergroupid = printergroupid;
           _printergroupname = printergroupname;
           _servername = pservername;
           _isdeleted = isdeleted;
       }
       #endregion

       #region Public members (Properties)
       /// <summary>Will contain the PrinterGroupID</summary>
       public virtual int PrinterGroupID {
           set { _bIsChanged |= (_printergroupid != value); _printergroupid = value; } 
           get { return _printergroupid; }
       }

       /// <summary>Will contain the PrinterGroupName</summary>
       public virtual string PrinterGroupName {
           set {
                // Group name may be null or up to 255 characters.
                if((value != null))
					if(value.Length > 255) { throw new System.ArgumentOutOfRangeException("PrinterGroupName", "PrinterGroupName value, cannot contain more than 255 characters"); }
				_bIsChanged |= (_printergroupname != value);  _printergroupname = value; } 
           get { return _printergroupname; }
       }

       /// <summary>Will contain the ServerName</summary>
       public virtual string ServerName {
           set {
                // Server name may be null or up to 255 characters.
                if((value != null))
					if(value.Length > 255) { throw new System.ArgumentOutOfRangeException("ServerName", "ServerName value, cannot contain more than 255 characters"); }
				_bIsChanged |= (_servername != value);  _servername = value; } 
           get { return _servername; }
       }

       /// <summary>Will contain the IsDeleted</summary>
       public virtual string IsDeleted {
           set {
                // Longer than one character throws; null and the empty string are stored.
                if((value != null))
					if(value.Length > 1) { throw new System.ArgumentOutOfRangeException("IsDeleted", "IsDeleted value, cannot contain more than 1 characters"); }
				_bIsChanged |= (_isdeleted != value);  _isdeleted = value; } 
           get { return _isdeleted; }
       }
       #endregion
   } // End of Entity class
}
