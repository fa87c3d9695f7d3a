using System;

namespace PrintControl.Entity
{
    /// <summary>
    /// Purpose: This class is used to save virtual printers DNS Information.    
    /// </summary>
    public class VirtualDNSEntity
    {
          #region Constructor
        
        /// <summary>
        /// With this form the text fields stay null and UpdateDttm is DateTime.MinValue until set.
        /// </summary>
        public VirtualDNSEntity(){            
        }
        /// <summary>
        /// Copies the arguments unchanged; the address is kept as a string, so nothing here checks
        /// that it is a valid IP address.
        /// </summary>
        public VirtualDNSEntity(string _dNSID, string _dNSName, string _dNSIP, string _dNSDesc, string _siteID,  string _updateBy, string _updateIP, DateTime _updateDttm)
        {
            DNSID = _dNSID;
            DNSName = _dNSName;
            DNSIP= _dNSIP;
            DNSDesc = _dNSDesc;
            SiteID = _siteID;
            UpdateBy = _updateBy;
            UpdateIP = _updateIP;
            // The update time is stored as passed, so its kind, local or universal, is whatever
            // the caller gave.
            UpdateDttm = _updateDttm;
        } 
        #endregion

          #region Properties
       
        /// <summary>
        /// To Set and Get the DNSID
        /// </summary>
        public string DNSID { get; set; }

        /// <summary>
        /// To Set and Get the DNSName
        /// </summary>
        public string DNSName { get; set; }

        /// <summary>
        /// To Set and Get the DNSIP
        /// </summary>
        public string DNSIP { get; set; }

        /// <summary>
        /// To Set and Get the DNSDesc
        /// </summary>
        public string DNSDesc { get; set; }
 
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
