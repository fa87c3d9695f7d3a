/*
 * Describes one job held in a print queue. It records the server, job and printer ids, the sender,
 * the document, page and copy counts, driver data, submit time, page settings, queue status,
 * stored file names, audit details and levels, project, client IP, layout values and ten spare
 * strings. Member names mix upper snake case with Pascal case, and each member is a separate
 * read-write property.
 */
using System;

namespace PrintControl.Entity
{
    public interface IPrintQueueEntity
    {
        /// <summary>
        /// QUEUE_ID is a string key, while JOB_ID, PRINTER_INDEX, PRINTERID and USERID are ints.
        /// </summary>
        string QUEUE_ID
        {
            get;
            set;
        }
        string PRINT_SERVER
        {
            get;
            set;
        }
        int JOB_ID
        {
            get;
            set;
        }
        int PRINTER_INDEX
        {
            get;
            set;
        }
        int PRINTERID
        {
            get;
            set;
        }
        string PRINTER_NAME
        {
            get;
            set;
        }
        string COMPUTER
        {
            get;
            set;
        }
        int USERID
        {
            get;
            set;
        }
        string USER_NAME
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
        string DOCUMENT_TITLE
        {
            get;
            set;
        }
        /// <summary>
        /// TOTAL_PAGES and COPIES are int here but decimal as TotalPages and Copies in
        /// IPrintLogsEntity. Moving a queued job into a log widens them implicitly, while the
        /// reverse direction needs an explicit cast that drops any fraction.
        /// </summary>
        int TOTAL_PAGES
        {
            get;
            set;
        }
        int COPIES
        {
            get;
            set;
        }
        string NOTIFY_NAME
        {
            get;
            set;
        }
        string PRINT_PROCESSOR
        {
            get;
            set;
        }
        string DATA_TYPE
        {
            get;
            set;
        }
        string DRIVER_NAME
        {
            get;
            set;
        }
        DateTime SUBMIT_TIME
        {
            get;
            set;
        }
        string ORIENTATION
        {
            get;
            set;
        }
        string PAPER_SIZE
        {
            get;
            set;
        }
        string COLOR
        {
            get;
            set;
        }
        string DUPLEX
        {
            get;
            set;
        }
        /// <summary>
        /// QUEUE_STATUS is a free string, and no list of states is declared.
        /// </summary>
        string QUEUE_STATUS
        {
            get;
            set;
        }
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
        string AUDIT_BY
        {
            get;
            set;
        }
        string AUDIT_IP
        {
            get;
            set;
        }
        string AUDIT_NOTES
        {
            get;
            set;
        }
        /// <summary>
        /// AUDIT_DTTM is a non-nullable DateTime, so a job with no audit time still holds some
        /// DateTime value.
        /// </summary>
        DateTime AUDIT_DTTM
        {
            get;
            set;
        }
        /// <summary>
        /// AUDIT_LEVEL and CURRENT_AUDIT_LEVEL are separate ints, and this interface sets no rule
        /// keeping the current level within the other.
        /// </summary>
        int AUDIT_LEVEL
        {
            get;
            set;
        }
        int CURRENT_AUDIT_LEVEL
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
        string PROJECT_ID
        {
            get;
            set;
        }
        string PROJECT_NAME
        {
            get;
            set;
        }
        string CLIENT_IP
        {
            get;
            set;
        }

        /// <summary>
        /// Orientation is a different member from ORIENTATION above. C# names are case-sensitive,
        /// so an implementation holds two separate values, and setting one leaves the other
        /// unchanged.
        /// </summary>
        string Orientation
        {
            get;
            set;
        }
        /// <summary>
        /// HasNInOne, PaperSource, NInOne, PageHeight, PageWidth, ActualCopies and ActualDuplex are
        /// ints with no declared ranges. ActualCopies and ActualDuplex sit beside COPIES and DUPLEX
        /// without being tied to them, and ActualDuplex is an int while DUPLEX is a string.
        /// </summary>
        int HasNInOne
        {
            get;
            set;
        }
        int PaperSource
        {
            get;
            set;
        }
        int NInOne
        {
            get;
            set;
        }
        int PageHeight
        {
            get;
            set;
        }
        int PageWidth
        {
            get;
            set;
        }
        int ActualCopies
        {
            get;
            set;
        }
        int ActualDuplex
        {
            get;
            set;
        }
        /// <summary>
        /// XpsBannerConfPrinterID matches the int member of the same name in IPrintLogsEntity.
        /// </summary>
        int XpsBannerConfPrinterID
        {
            get;
            set;
        }
    }
}
