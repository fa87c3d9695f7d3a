/*
 * Describes one logged print job. It records where the job ran, who sent it, what was printed and
 * how many bytes, pages and copies, the print settings, costs, a result, the log time split into
 * calendar parts, linked ids, stored file names, transfer and audit data, project and virtual
 * group, and ten spare strings. Each member is a plain read-write property with no rules of its
 * own, so all consistency between fields rests on the code that fills them.
 */
using System;

namespace PrintControl.Entity
{
    public interface IPrintLogsEntity
    {
        /// <summary>
        /// JobID is an int, the same type as Pu_JobID in IPrintLogsContentEntity.
        /// </summary>
        int JobID
        {
            get;
            set;
        }
        int PrinterIndex
        {
            get;
            set;
        }
        string PrinterName
        {
            get;
            set;
        }
        string PrinterPort
        {
            get;
            set;
        }
        string PrinterServer
        {
            get;
            set;
        }
        string PrinterShare
        {
            get;
            set;
        }
        string Computer
        {
            get;
            set;
        }
        string User
        {
            get;
            set;
        }
        string GroupName
        {
            get;
            set;
        }
        string IP
        {
            get;
            set;
        }
        string MAC
        {
            get;
            set;
        }
        string Document
        {
            get;
            set;
        }
        /// <summary>
        /// TotalBytes, TotalPages, BytesPrinted and PagesPrinted are decimal, while MonoPages,
        /// ColorPages and PapersPrinted below are int, so sums across the two groups need a
        /// conversion.
        /// </summary>
        decimal TotalBytes
        {
            get;
            set;
        }
        decimal TotalPages
        {
            get;
            set;
        }
        decimal BytesPrinted
        {
            get;
            set;
        }
        decimal PagesPrinted
        {
            get;
            set;
        }
        /// <summary>
        /// Nothing here forces MonoPages plus ColorPages to equal PagesPrinted; each one is set on
        /// its own.
        /// </summary>
        int MonoPages
        {
            get;
            set;
        }
        int ColorPages
        {
            get;
            set;
        }
        int PapersPrinted
        {
            get;
            set;
        }
        /// <summary>
        /// Copies is decimal here, but COPIES in IPrintQueueEntity is an int.
        /// </summary>
        decimal Copies
        {
            get;
            set;
        }
        string NotifyName
        {
            get;
            set;
        }
        string DataType
        {
            get;
            set;
        }
        string PrintProcessor
        {
            get;
            set;
        }
        string Parameters
        {
            get;
            set;
        }
        string DriverName
        {
            get;
            set;
        }
        int Priority
        {
            get;
            set;
        }
        int Position
        {
            get;
            set;
        }
        /// <summary>
        /// StartTime and UntilTime are ints, unlike the DateTime SubmitTime, so their numeric
        /// encoding is fixed by whoever fills them.
        /// </summary>
        int StartTime
        {
            get;
            set;
        }
        int UntilTime
        {
            get;
            set;
        }
        DateTime SubmitTime
        {
            get;
            set;
        }
        /// <summary>
        /// Orientation, PaperSize, Color, Duplex and Status are free strings, and no set of allowed
        /// values is declared.
        /// </summary>
        string Orientation
        {
            get;
            set;
        }
        string PaperSize
        {
            get;
            set;
        }
        string Color
        {
            get;
            set;
        }
        string Duplex
        {
            get;
            set;
        }
        string Status
        {
            get;
            set;
        }
        /// <summary>
        /// The five cost fields are separate decimals. TotalCost is not computed from UnitCost,
        /// MonoCost, ColorCost or PaperCost here, so a writer that changes one part has to set the
        /// total as well.
        /// </summary>
        decimal UnitCost
        {
            get;
            set;
        }
        decimal MonoCost
        {
            get;
            set;
        }
        decimal ColorCost
        {
            get;
            set;
        }
        decimal PaperCost
        {
            get;
            set;
        }
        decimal TotalCost
        {
            get;
            set;
        }
        string ResultCode
        {
            get;
            set;
        }
        string ResultDesc
        {
            get;
            set;
        }
        string FileType
        {
            get;
            set;
        }
        string AppType
        {
            get;
            set;
        }
        /// <summary>
        /// LogYear through LogSecond, WeekOfYear, DayOfYear and WeekDay are separate ints rather
        /// than one DateTime, so every part must be written together; for a time of 14:05:09 that
        /// means LogHour 14, LogMinute 5 and LogSecond 9.
        /// </summary>
        int LogYear
        {
            get;
            set;
        }
        int LogQuarter
        {
            get;
            set;
        }
        int LogMonth
        {
            get;
            set;
        }
        int LogDay
        {
            get;
            set;
        }
        int LogHour
        {
            get;
            set;
        }
        int LogMinute
        {
            get;
            set;
        }
        int LogSecond
        {
            get;
            set;
        }
        int WeekOfYear
        {
            get;
            set;
        }
        int DayOfYear
        {
            get;
            set;
        }
        int WeekDay
        {
            get;
            set;
        }
        /// <summary>
        /// ServerID, PrinterID, GroupID and UserID are int keys with the same names and type as the
        /// ids in IServersEntity, IPrintersEntity, IGroupsEntity and the UserID members of other
        /// entities.
        /// </summary>
        int ServerID
        {
            get;
            set;
        }
        int PrinterID
        {
            get;
            set;
        }
        int GroupID
        {
            get;
            set;
        }
        int UserID
        {
            get;
            set;
        }
        /// <summary>
        /// ImgFileName and RawFileName have the same names and string type as in IPrintQueueEntity,
        /// so values copy across directly.
        /// </summary>
        string ImgFileName
        {
            get;
            set;
        }
        string RawFileName
        {
            get;
            set;
        }
        string UserFullName
        {
            get;
            set;
        }
        string SiteCode
        {
            get;
            set;
        }
        /// <summary>
        /// TransFlag is a string flag and TransDttm is a non-nullable DateTime, so a row with no
        /// transfer time still holds some DateTime value instead of null.
        /// </summary>
        string TransFlag
        {
            get;
            set;
        }
        DateTime TransDttm
        {
            get;
            set;
        }
        string AuditBy
        {
            get;
            set;
        }
        string AuditIP
        {
            get;
            set;
        }
        DateTime AuditTime
        {
            get;
            set;
        }
        /// <summary>
        /// ProjectID and VirtualGroupID are strings, unlike the int GroupID, so they cannot be
        /// compared with int ids without a conversion.
        /// </summary>
        string ProjectID
        {
            get;
            set;
        }
        string ProjectName
        {
            get;
            set;
        }
        string VirtualGroupID
        {
            get;
            set;
        }
        string VirtualGroupName
        {
            get;
            set;
        }
        string LogType
        {
            get;
            set;
        }
        string FunctionJobId
        {
            get;
            set;
        }
        string FunctionGuid
        {
            get;
            set;
        }
        /// <summary>
        /// Uda01 to Uda10 have no meaning fixed here.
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
        /// <summary>
        /// XpsBannerConfPrinterID is an int, and IPrintQueueEntity has a member with the same name
        /// and type.
        /// </summary>
        int XpsBannerConfPrinterID
        {
            get;
            set;
        }
    }
}
