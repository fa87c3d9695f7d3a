/*
 * Describes one printer. It holds the int printer and server ids, name, model and description,
 * add, update and begin times, running totals, colour, a linked ConfigID, storage and audit
 * switches, DPI, device serial, type and IP, card reader settings, ten spare strings, group ids,
 * XPS watermark and banner settings, keyword values and validation values.
 */
using System;

namespace PrintControl.Entity
{
    public interface IPrintersEntity
    {
        /// <summary>
        /// PrinterID and ServerID are ints with the same names and type as the ids in
        /// IPrintLogsEntity and IServersEntity.
        /// </summary>
        int PrinterID
        {
            get;
            set;
        }
        int ServerID
        {
            get;
            set;
        }
        string PrinterName
        {
            get;
            set;
        }
        string PrinterModel
        {
            get;
            set;
        }
        string PrinterDesc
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
        DateTime BeginDate
        {
            get;
            set;
        }
        /// <summary>
        /// TotalJobs, TotalPages and TotalCost are decimal running totals held on the row itself.
        /// Nothing here recomputes them from log rows, so they change only when some writer sets
        /// them.
        /// </summary>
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
        /// Color and the Is... switches in this interface are strings rather than bools, so every
        /// reader must use the same text for on and off, and an unset value may be null.
        /// </summary>
        string Color
        {
            get;
            set;
        }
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
        string IsSaveImg
        {
            get;
            set;
        }
        string IsSaveRaw
        {
            get;
            set;
        }
        /// <summary>
        /// DPI is a plain int with no range declared here.
        /// </summary>
        int DPI
        {
            get;
            set;
        }
        string IsManualAudit
        {
            get;
            set;
        }
        string MFPSN
        {
            get;
            set;
        }
        string IsCopyConfigFee
        {
            get;
            set;
        }
        string PrinterType
        {
            get;
            set;
        }
        string PrinterIP
        {
            get;
            set;
        }
        string CardReaderURI
        {
            get;
            set;
        }
        string CardReaderType
        {
            get;
            set;
        }
        string IsClientAudit
        {
            get;
            set;
        }
        string IsCardAudit
        {
            get;
            set;
        }
        string IsCardLogin
        {
            get;
            set;
        }
        string IsFollowMe
        {
            get;
            set;
        }
        string IsAudit
        {
            get;
            set;
        }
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
        /// <summary>
        /// PrinterGroupID and VPrinterGroupID are strings, but IPrinterGroupsEntity keys groups
        /// with an int PrinterGroupID. Matching the two needs a parse, which fails on text that is
        /// not a number.
        /// </summary>
        string PrinterGroupID
        {
            get;
            set;
        }
        string IsVirtualPrinter
        {
            get;
            set;
        }
        string VPrinterGroupID
        {
            get;
            set;
        }
        /// <summary>
        /// XpsWaterMark and XpsBanner hold values, while XpsWaterMarkEnabled and XpsBannerEnabled
        /// are their separate string switches. Nothing in this interface turns a switch on when its
        /// value is set.
        /// </summary>
        string XpsWaterMark
        {
            get;
            set;
        }
        string XpsBanner
        {
            get;
            set;
        }
        string XpsWaterMarkEnabled
        {
            get;
            set;
        }
        string XpsBannerEnabled
        {
            get;
            set;
        }
        string KeywordAudit
        {
            get;
            set;
        }
        /// <summary>
        /// KeywordAudit and CtDenyKeywords are single strings, and any list inside them uses a
        /// format fixed by the code that reads them.
        /// </summary>
        string CtDenyKeywords
        {
            get;
            set;
        }
        string IsUniversalDriverUserAudit
        {
            get;
            set;
        }
        string CardIdParser
        {
            get;
            set;
        }
        string ValidationMode
        {
            get;
            set;
        }
        string KMPassword
        {
            get;
            set;
        }
    }
}
