/*
 * Carries queue actions to the print-server agent. PQueue and PQueueShared are plain holders with
 * no data-contract attributes, filled for each released or deleted entry. The DataContract classes
 * are the wire messages, each a MsgType plus a list of entries. PQueue has every member of
 * PFollowMeJobs except TargetPrinterName, and the members PQueueShared adds match those of
 * PFollowMeJobsShared by name and type, so a follow-me entry can be copied member for member.
 * Delete and release entries carry only JobNum, FunctionGuid and PrinterName.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PrintControl.BO
{
    /// <summary>
    /// One released or deleted queue entry, gathered before the message to the print-server agent
    /// is built.
    /// </summary>
    public class PQueue
    {
        /// <summary>
        /// QueueName and JobId have no member of the same name in any message entry below, so
        /// copying by name leaves them out of what the agent receives.
        /// </summary>
        public string QueueName { get; set; }
        public string JobId { get; set; }
        public int JobNum { get; set; }
        public string FunctionGuid { get; set; }
        public string PrinterIp { get; set; }
        public string PrinterName { get; set; }
        public string EnableAdv { get; set; }
        public int Copies { get; set; }
        public string Duplex { get; set; }
        public string EcoPrint { get; set; }
        public string IsSave { get; set; }
    }

    /// <summary>
    /// A PQueue whose job file lies on a shared (HA) server.
    /// </summary>
    public class PQueueShared : PQueue
    {
        /// <summary>
        /// The members from here on are what a job on a shared server needs beyond PQueue. Each one
        /// has a member of the same name and type in PFollowMeJobsShared.
        /// </summary>
        public string SharePath { get; set; }
        public string ShareFile { get; set; }
        public string AccessUser { get; set; }
        public string Password { get; set; }
        public string PageSize { get; set; }
        public string Color { get; set; }
        public string Orientation { get; set; }
        public int NInOne { get; set; }
        public int HasNInOne { get; set; }
        public int PaperSource { get; set; }
        public int PageHeight { get; set; }
        public int PageWidth { get; set; }
        public string HostName { get; set; }
        public string DocName { get; set; }
        public string UserName { get; set; }
        public int ActualCopies { get; set; }
        public int ActualDuplex { get; set; }
    }

    /// <summary>
    /// "delete_job" message to the print-server agent.
    /// </summary>
    [DataContract]
    public class DeleteJobs
    {
        /// <summary>
        /// Nothing in these classes sets MsgType. The code that builds the message has to fill it
        /// in, or the message is sent with it null.
        /// </summary>
        [DataMember]
        public string MsgType { get; set; }

        [DataMember]
        public List<PDeleteQueue> Queues { get; set; }
    }

    [DataContract]
    public class PDeleteQueue
    {
        /// <summary>
        /// PReleaseQueue has the same three members with the same types, so one list of PQueue
        /// entries can be mapped to either the delete or the release message.
        /// </summary>
        [DataMember]
        public int JobNum { get; set; }

        [DataMember]
        public string FunctionGuid { get; set; }

        [DataMember]
        public string PrinterName { get; set; }
    }

    /// <summary>
    /// "release_job" message to the print-server agent.
    /// </summary>
    [DataContract]
    public class ReleaseJobs
    {
        [DataMember]
        public string MsgType { get; set; }

        [DataMember]
        public List<PReleaseQueue> Queues { get; set; }
    }

    [DataContract]
    public class PReleaseQueue
    {
        [DataMember]
        public int JobNum { get; set; }

        [DataMember]
        public string FunctionGuid { get; set; }

        [DataMember]
        public string PrinterName { get; set; }
    }

    /// <summary>
    /// "followme_job" message to the print-server agent: print the held jobs on the printer the
    /// user is at.
    /// </summary>
    [DataContract]
    public class FollowMeJobs
    {
        [DataMember]
        public string MsgType { get; set; }

        [DataMember]
        public List<PFollowMeJobs> Queues { get; set; }
    }

    [DataContract]
    public class PFollowMeJobs
    {
        [DataMember]
        public int JobNum { get; set; }

        [DataMember]
        public string FunctionGuid { get; set; }

        [DataMember]
        public string PrinterName { get; set; }

        [DataMember]
        public string EnableAdv { get; set; }

        [DataMember]
        public int Copies { get; set; }

        [DataMember]
        public string Duplex { get; set; }

        [DataMember]
        public string EcoPrint { get; set; }

        [DataMember]
        public string PrinterIp { get; set; }

        [DataMember]
        public string IsSave { get; set; }

        /// <summary>
        /// TargetPrinterName is the only entry member with no PQueue counterpart, so copying from
        /// PQueue leaves it null until it is set on its own.
        /// </summary>
        [DataMember]
        public string TargetPrinterName { get; set; }
    }

    /// <summary>
    /// "followme_job_shared" / "followme_job_HA" message: as FollowMeJobs, with the job files on a
    /// shared server.
    /// </summary>
    [DataContract]
    public class FollowMeJobsShared
    {
        /// <summary>
        /// One class serves both "followme_job_shared" and "followme_job_HA", so MsgType alone
        /// tells the agent which of the two it has received.
        /// </summary>
        [DataMember]
        public string MsgType { get; set; }

        [DataMember]
        public List<PFollowMeJobsShared> Queues { get; set; }
    }

    /// <summary>
    /// Both this class and PFollowMeJobs carry [DataContract], so a data-contract serializer also
    /// writes the inherited members. Each shared entry therefore holds every PFollowMeJobs field
    /// plus the share fields.
    /// </summary>
    [DataContract]
    public class PFollowMeJobsShared : PFollowMeJobs
    {
        [DataMember]
        public string SharePath { get; set; }

        [DataMember]
        public string ShareFile { get; set; }

        [DataMember]
        public string AccessUser { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string PageSize { get; set; }

        [DataMember]
        public string Color { get; set; }

        [DataMember]
        public string Orientation { get; set; }

        [DataMember]
        public int NInOne { get; set; }

        [DataMember]
        public int HasNInOne { get; set; }

        [DataMember]
        public int PaperSource { get; set; }

        [DataMember]
        public int PageHeight { get; set; }

        [DataMember]
        public int PageWidth { get; set; }

        [DataMember]
        public string HostName { get; set; }

        [DataMember]
        public string DocName { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public int ActualCopies { get; set; }

        [DataMember]
        public int ActualDuplex { get; set; }
    }
}
