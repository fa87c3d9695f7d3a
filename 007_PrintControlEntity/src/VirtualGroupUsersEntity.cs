using System;

namespace PrintControl.Entity
{
    /// <summary>
    /// Purpose: This class is used to save Virtual Group User Information.
    /// </summary>
    public class VirtualGroupUsersEntity
    {
        #region Constructor
        
        /// <summary>
        /// Default form leaves UserID at zero and the string fields null, so a zero user ID can
        /// mean an unset link.
        /// </summary>
        public VirtualGroupUsersEntity() {   
        }
        /// <summary>
        /// Links one user to one group through its ID string; the user ID is a long while the group
        /// and row IDs are strings.
        /// </summary>
        public VirtualGroupUsersEntity(string _virtualGroupUserID, string _virtualGroupID, long _userID, string _siteID, string _updateBy, string _updateIP, DateTime _updateDttm)
        {
            VirtualGroupUserID = _virtualGroupUserID;
            VirtualGroupID = _virtualGroupID;
            UserID = _userID;
            SiteID = _siteID;            
            UpdateBy = _updateBy;
            UpdateIP = _updateIP;
            // The update time is stored as passed, with no conversion.
            UpdateDttm = _updateDttm;
        }
        #endregion

          #region Properties
      
        /// <summary>
        /// To Set and Get the VirtualGroupUserID
        /// </summary>
        public string VirtualGroupUserID { get; set; }

        /// <summary>
        /// To Set and Get the VirtualGroupID
        /// </summary>
        public string VirtualGroupID { get; set; }

        /// <summary>
        /// To Set and Get the UserID
        /// </summary>
        public long UserID { get; set; }


        /// <summary>
        /// To Set and Get the SiteID
        /// </summary>
        public string SiteID { get; set; }


        /// <summary>
        /// To Set and Get the UpdateBy
        /// </summary>
        public string UpdateBy { get; set; }

        /// <summary>
        /// To Set and Get the UpdateIP
        /// </summary>
        public string UpdateIP { get; set; }

        /// <summary>
        /// To Set and Get the UpdateDttm
        /// </summary>
        public DateTime UpdateDttm { get; set; }


        #endregion
    }
}
