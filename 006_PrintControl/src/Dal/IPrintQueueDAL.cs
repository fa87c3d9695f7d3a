/*
 * Declares data access for queued print jobs keyed by a string ID: list, lookup, insert, update,
 * delete and status change.
 */
namespace PrintControl.DAL
{
    using PrintControl.Entity;
    using System.Collections.Generic;

    public interface IPrintQueueDAL
    {
        List<PrintQueueEntity> GetPrintQueue();
        PrintQueueEntity GetPrintQueueByID(string queueID);
        void UpdatePrintQueue(PrintQueueEntity printQueueEntity);
        void InsertPrintQueue(PrintQueueEntity printQueueEntity);

        void DeletePrintQueueByID(string queueID);
        /// <summary>
        /// Sets a job's status together with the auditor, the IP address and a note.
        /// </summary>
        void SetQueueJobStatus(string queueId, string queueStatus, string auditBy, string auditIP, string auditNote);
    }
}
