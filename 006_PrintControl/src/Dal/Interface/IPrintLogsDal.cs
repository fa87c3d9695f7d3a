/*
 * Declares the print-log queries: lists by year and status, by time window, or by Param filters
 * with or without paging, and single latest or matching logs by several keys. It also declares
 * counts, page totals and grouped summaries returned as Summary, SummaryTyped, CrossReportSummary
 * or WelcomSummary rows. Many members are overloads of GetPrintLogs or GetSumPrintLogs that differ
 * only in their parameter lists.
 */
using System;
using System.Collections.Generic;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for print logs, their queries and summaries; implemented by PrintLogsDal.
    /// </summary>
    public interface IPrintLogsDal
    {
        List<PrintLogsEntity> GetCurYearPrintLogs(int curYear, string status);
        List<PrintLogsEntity> GetPrintLogs(DateTime start, DateTime end);
        List<PrintLogsEntity> GetPrintLogs(DateTime start, DateTime end, string strFlag);
        List<PrintLogsEntity> GetPrintLogs(int pageSize, int pageIndex, List<Param> filters, string sortColumn, string sortDirection);
        List<PrintLogsEntity> GetPrintLogs(List<Param> filters);
        /// <summary>
        /// maxJobID is passed by ref, so the caller's variable must be assigned first and may hold
        /// a different value when the call returns.
        /// </summary>
        List<PrintLogsEntity> GetPrintLogs(List<Param> filters, ref int maxJobID);
        List<PrintLogsEntity> GetPrintLogsByMinJobID(int jobID);
        PrintLogsEntity GetPrintLogsLatestByObjectID(int objID, string objType);
        /// <summary>
        /// Same lookup as the overload above, narrowed to a start and end DateTime.
        /// </summary>
        PrintLogsEntity GetPrintLogsLatestByObjectID(int objID, string objType, DateTime start, DateTime end);
        PrintLogsEntity GetPrintLogByFunctonGuid(string functionGuid);
        PrintLogsEntity GetPrintLogByFunctonGuidPurely(string functionGuid);
        PrintLogsEntity GetPrintLogForKonicaMinoltaContent(string printerId, string functionGuid, string userName, DateTime submitTime);
        PrintLogsEntity GetPrintLogByFunctonJobID(string jobID, DateTime submitTime, string printerName);
        PrintLogsEntity GetPrintLogByDocumentName(string documentname);
        int GetPrintLogsCount(List<Param> filters);
        void CleanPrintContent(int serverId);
        decimal GetTotalPages(int userId, string logtype, string color);
        /// <summary>
        /// This and the next overload differ only in grouping: one takes a dictionary of group
        /// lists keyed by string, the other a list of group-by names.
        /// </summary>
        List<Summary> GetSumPrintLogs(DateTime start, DateTime end, List<string> logTypes, List<string> status, Dictionary<string, List<GroupsEntity>> groups, string orderby, string orderDirection, string filterStr);
        List<Summary> GetSumPrintLogs(DateTime start, DateTime end, List<string> logTypes, List<string> status, List<string> groupBy, string orderby, string orderDirection, string filterStr);
        /// <summary>
        /// The SummaryTyped overloads take printer ids and a justOut flag in place of log types and
        /// ordering, and otherwise mirror the Summary pair.
        /// </summary>
        List<SummaryTyped> GetSumPrintLogs(DateTime start, DateTime end, List<string> printerIDs, List<string> status, bool justOut, List<string> groupBy, Dictionary<string, List<GroupsEntity>> groups, string filterStr);
        List<SummaryTyped> GetSumPrintLogs(DateTime start, DateTime end, List<string> printerIDs, List<string> status, bool justOut, List<string> groupBy, string filterStr);
        /// <summary>
        /// This and the next two members share the paged GetPrintLogs parameter list and differ
        /// only by name.
        /// </summary>
        List<PrintLogsEntity> GetPrintLogs_SQL(int pageSize, int pageIndex, List<Param> filters, string sortColumn, string sortDirection);
        List<PrintLogsEntity> GetPrintLogs_MySQL(int pageSize, int pageIndex, List<Param> filters, string sortColumn, string sortDirection);
        List<PrintLogsEntity> GetPrintLogs_Access(int pageSize, int pageIndex, List<Param> filters, string sortColumn, string sortDirection);
        List<CrossReportSummary> GetCrossReportSumPrintLogs(List<Param> filters, List<String> groupByLst, string strAppendFilter);
        List<WelcomSummary> GetWelcomSummary(DateTime start, DateTime end, string strFlag);
        List<PrintLogsEntity> GetPrintLogs(List<Param> filters, List<String> groupByLst, string strAppendFilter);
    }
}
