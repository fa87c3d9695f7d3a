using System;

namespace PrintControl.Entity
{
    /// <summary>
    /// Purpose: This class is used to save Virtual Group Information.
    /// </summary>
    public class VirtualGroupEntity
    {
          #region Constructor
        
        /// <summary>
        /// A group made this way has null text fields, zero totals and DateTime.MinValue as its
        /// update time.
        /// </summary>
        public VirtualGroupEntity(){
            
        }
        /// <summary>
        /// Copies each argument straight into its property, with no range or null checks; totals,
        /// deleted flag and audit fields are taken as supplied.
        /// </summary>
        public VirtualGroupEntity(string _virtualGroupID, string _groupName, string _groupDesc, string _siteID, double _totalJobs, double _totalPages, double _totalCost, string _isDeleted, string _updateBy, string _updateIP, DateTime _updateDttm)
        {
            VirtualGroupID = _virtualGroupID;
            GroupName = _groupName;
            GroupDesc = _groupDesc;
            SiteID = _siteID;
            // The totals are doubles, so job and page counts may carry fractions and are compared
            // with floating-point rules.
            TotalJobs = _totalJobs;
            TotalPages = _totalPages;
            TotalCost = _totalCost;
            // The deleted flag is a string, not a bool, so its meaning depends on the text the
            // caller stores.
            IsDeleted = _isDeleted;
            UpdateBy = _updateBy;
            UpdateIP = _updateIP;
            UpdateDttm = _updateDttm;
        } 
        #endregion

          #region Properties
       
        /// <summary>
        /// To Set and Get the VirtualGroupID
        /// </summary>
        public string VirtualGroupID { get; set; }

        /// <summary>
        /// To Set and Get the GroupName
        /// </summary>
        public string GroupName { get; set; }


        /// <summary>
        /// To Set and Get the Description
        /// </summary>
        public string GroupDesc { get; set; }


        /// <summary>
        /// To Set and Get the SiteID
        /// </summary>
        public string SiteID { get; set; }


        /// <summary>
        /// To Set and Get the TotalJobs
        /// </summary>
        public double TotalJobs { get; set; }


        /// <summary>
        /// To Set and Get the TotalPages
        /// </summary>
        public double TotalPages { get; set; }

        
        /// <summary>
        /// To Set and Get the TotalCost
        /// </summary>
        public double TotalCost { get; set; }


        /// <summary>
        /// To Set and Get the IsDeleted
        /// </summary>
        public string IsDeleted { get; set; }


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
