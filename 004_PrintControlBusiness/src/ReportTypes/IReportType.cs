/*
 * Abstract base for typed reports. Callers set the date range, data type, status, printer IDs,
 * filter and name options, then call GetSummary and GetTypedSummary, which each subclass
 * implements. Each instance creates its own print-log and common data-access objects.
 */
using System;
using System.Collections.Generic;
using PrintControl.Common.DataStructure;
using PrintControl.Dal;

namespace PrintControl.Business.ReportTypes
{
    public abstract class IReportType
    {
        public IPrintLogsDal PrintLogsDal = new PrintLogsDal();
        public ICommonDal CommonDal = new CommonDal();

        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public String DataType { get; set; }
        public List<string> Status { get; set; }
        public bool JustOutPut { get; set; }
        public List<string> PrinterIDs { get; set; }
        public string FilterStr { get; set; }
        public bool IsFullName { get; set; }
        public List<string> GroupBy { get; set; }


        public List<string> LogTypes { get; set; }

        public abstract List<SummaryTyped> GetSummary();

        public abstract List<SummaryTypeGrouped> GetTypedSummary();
    }
}
