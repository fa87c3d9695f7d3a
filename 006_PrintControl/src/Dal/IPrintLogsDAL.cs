/*
 * Declares data access for print-log records. Logs can be listed in full, by date range, by
 * filters or one page at a time, and fetched singly. The contract also covers counts, insert,
 * update and delete, and two summary queries.
 */
namespace PrintControl.DAL
{
    using PrintControl.Common.DataStructure;
    using PrintControl.Entity;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;

    public interface IPrintLogsDAL
    {
        List<PrintLogsEntity> GetPrintLogs();
        List<PrintLogsEntity> GetPrintLogs(DateTime start, DateTime end);
        /// <summary>
        /// Paged read that takes a page size and index, filter parameters, and a sort column and
        /// direction.
        /// </summary>
        List<PrintLogsEntity> GetPrintLogs(int pageSize, int pageIndex, List<Param> filters, string sortColumn, string sortDirection);
        List<PrintLogsEntity> GetPrintLogs(List<Param> filters);
        List<PrintLogsEntity> GetPrintLogsByMinJobID(int jobID);
        List<PrintLogsEntity> GetPrintLogsByMinJobID(int jobID, int count);
        PrintLogsEntity GetPrintLogsLatestByObjectID(int objID, string objType);
        PrintLogsEntity GetPrintLogsLatestByObjectID(int objID, string objType, DateTime start, DateTime end);
        PrintLogsEntity GetPrintLogByJobID(int jobID);
        PrintLogsEntity GetPrintLogByFunctonGuid(string functionGuid);
        int GetPrintLogsCount(List<Param> filters);
        int GetTotalPages(List<Param> filters);
        void InsertPrintLog(PrintLogsEntity printLogsEntity);
        /// <summary>
        /// Overload that inserts on a connection the caller supplies.
        /// </summary>
        void InsertPrintLog(PrintLogsEntity printLogsEntity, DbConnection conn);
        void UpdatePrintLog(PrintLogsEntity printLogsEntity);
        void DeletePrintLogByJobID(int jobID);
        void DelelePrintLog();
        /// <summary>
        /// The two summary overloads differ in return type and parameters: log types, status and
        /// ordering here, printer IDs and justOut in the other.
        /// </summary>
        List<Summary> GetSumPrintLogs(DateTime start, DateTime end, List<string> logTypes, List<string> status, List<string> groupBy, string orderby, string orderDirection, string filterStr);
        List<SummaryTyped> GetSumPrintLogs(DateTime start, DateTime end, List<string> printerIDs, bool justOut, List<string> groupBy, string filterStr);
    }
}
