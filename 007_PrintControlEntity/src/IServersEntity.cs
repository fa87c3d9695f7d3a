/*
 * Describes one print server. It holds the int id, name, IP, MAC and description, add and update
 * times, counts of installed and monitored printers, decimal totals, monitored and deleted
 * switches, a linked ConfigID and ten spare strings.
 */
using System;

namespace PrintControl.Entity
{
    public interface IServersEntity
    {
        int ServerID
        {
            get;
            set;
        }
        string ServerName
        {
            get;
            set;
        }
        string ServerIP
        {
            get;
            set;
        }
        string ServerMAC
        {
            get;
            set;
        }
        string ServerDesc
        {
            get;
            set;
        }
        DateTime AddDate
        {
            get;
            set;
        }
        DateTime UpdateDate
        {
            get;
            set;
        }
        /// <summary>
        /// InstalledPrinters and MonitoredPrinters are stored counts. Nothing here keeps them equal
        /// to the printer rows that carry this ServerID, or keeps the monitored count at or below
        /// the installed count.
        /// </summary>
        int InstalledPrinters
        {
            get;
            set;
        }
        int MonitoredPrinters
        {
            get;
            set;
        }
        decimal TotalJobs
        {
            get;
            set;
        }
        decimal TotalPages
        {
            get;
            set;
        }
        decimal TotalCost
        {
            get;
            set;
        }
        /// <summary>
        /// IsMonitored and IsDeleted are strings rather than bools, with the same names as switches
        /// in IPrintersEntity.
        /// </summary>
        string IsMonitored
        {
            get;
            set;
        }
        string IsDeleted
        {
            get;
            set;
        }
        int ConfigID
        {
            get;
            set;
        }
        /// <summary>
        /// Uda01 to Uda10 have no meaning fixed in this interface.
        /// </summary>
        string Uda01
        {
            get;
            set;
        }
        string Uda02
        {
            get;
            set;
        }
        string Uda03
        {
            get;
            set;
        }
        string Uda04
        {
            get;
            set;
        }
        string Uda05
        {
            get;
            set;
        }
        string Uda06
        {
            get;
            set;
        }
        string Uda07
        {
            get;
            set;
        }
        string Uda08
        {
            get;
            set;
        }
        string Uda09
        {
            get;
            set;
        }
        string Uda10
        {
            get;
            set;
        }
    }
}
