/*
 * Declares data access for summarised print-log rows: list, lookup by string ID or by its
 * descriptive fields, insert, update and table creation.
 */
namespace PrintControl.DAL
{
    using PrintControl.Entity;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;

    public interface IPrintLogsSumDAL
    {
        List<PrintLogsSumEntity> GetPrintLogsSum();
        PrintLogsSumEntity GetPrintLogsSum(string printLogsSumID);
        /// <summary>
        /// Looks up one row by user, group, printer, color, log type, paper size and submit month
        /// together.
        /// </summary>
        PrintLogsSumEntity GetPrintLogsSum(int userID, int groupID, int printerID, string color, string logType, string paperSize, DateTime submitMonth);
        void InsertPrintLogsSum(PrintLogsSumEntity printLogsSumEntity);
        void UpdatePrintLogsSum(PrintLogsSumEntity printLogsSumEntity);
        void CreatePrintLogsSumTable();
    }
}
