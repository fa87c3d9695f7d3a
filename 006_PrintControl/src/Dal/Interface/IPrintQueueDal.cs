/*
 * Declares print-queue queries in two parallel sets of overloads, GetPrintQueue and
 * GetPrintQueuebyStatus, each narrowing a status by user name and then by printer id. It adds
 * lookups by role level, user, and server and job id, plus a paged search beside a count over the
 * same userId and jobName.
 */
using System;
using System.Collections.Generic;
using PrintControl.Common.DataStructure;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for jobs held in the print queue; implemented by PrintQueueDal.
    /// </summary>
    public interface IPrintQueueDal
    {
        List<PrintQueueEntity> GetPrintQueue(string queueStatus);
        List<PrintQueueEntity> GetPrintQueue(string queueStatus, string userName);
        List<PrintQueueEntity> GetPrintQueue(string queueStatus, string userName, int printerID);
        List<PrintQueueEntity> GetPrintQueuebyStatus(string queueStatus);
        List<PrintQueueEntity> GetPrintQueuebyStatus(string queueStatus, string userName);
        List<PrintQueueEntity> GetPrintQueuebyStatus(string queueStatus, string userName, int printerID);
        List<PrintQueueEntity> GetPrintQueueByRoleLevel(string queueStatus, int roleLevel);
        List<PrintQueueEntity> GetPrintQueueByUserName(string userName);
        /// <summary>
        /// Every parameter is a string, paging and sort values included, so callers pass numbers as
        /// text.
        /// </summary>
        List<PrintQueueEntity> GetPrintQueueByParam(string userId, string jobName, string pageIndex, string numberPerPage, string orderField, string sort);
        List<PrintQueueEntity> GetPrintQueueByServerNameAndJobID(string serverName, string jobID);
        List<PrintQueueEntity> GetPrintQueueByServerNameAndJobIDSubmitTime(string serverName, string jobID, DateTime submitTime);
        int GetPrintQueueCount(string userId, string jobName);
    }
}
