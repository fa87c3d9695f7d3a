/*
 * Records one snapshot of a printer's counters, keyed by PrinterIP and HistoryTime. The counters
 * are split into colour and mono, print and copy, with duplex, fax and scan counts and overall
 * totals.
 */
using System;

namespace PrintControl.Entity
{
    public interface IPrintCountInfoEntity
    {
        DateTime HistoryTime
        {
            get;
            set;
        }
        string PrinterIP
        {
            get;
            set;
        }
        int PtrColorCopyCount
        {
            get;
            set;
        }
        int PtrColorPrintCount
        {
            get;
            set;
        }
        /// <summary>
        /// The total counters are stored next to their parts, not computed from them, so nothing
        /// here makes PtrColorTotalCount equal colour copy plus colour print, or PtrTotalCount
        /// equal the colour and mono totals.
        /// </summary>
        int PtrColorTotalCount
        {
            get;
            set;
        }
        int PtrDuplexCount
        {
            get;
            set;
        }
        int PtrFaxCount
        {
            get;
            set;
        }
        int PtrMonoCopyCount
        {
            get;
            set;
        }
        int PtrMonoPrintCount
        {
            get;
            set;
        }
        int PtrMonoTotalCount
        {
            get;
            set;
        }
        int PtrScanCount
        {
            get;
            set;
        }
        int PtrTotalCount
        {
            get;
            set;
        }
    }
}
