using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PrintControl.BO
{
    /// <summary>
    /// "Client" message to the desktop client: a job waits for the user's confirmation.
    /// </summary>
    [DataContract]
    public class DserverToClients
    {
        [DataMember]
        public string MsgType { get; set; }

        [DataMember]
        public string Document { get; set; }

        [DataMember]
        public string ServerName { get; set; }

        [DataMember]
        public string JobID { get; set; }

        [DataMember]
        public string PrinterName { get; set; }
    }

    /// <summary>
    /// "ProjectClient" message: as DserverToClients, with the projects the user may charge the
    /// job to.
    /// </summary>
    [DataContract]
    public class DserverToClientpro : DserverToClients
    {
        [DataMember]
        public List<ProjectItem> ProjectList { get; set; }
    }

    [DataContract]
    public class ProjectItem
    {
        [DataMember]
        public string ProjectName { get; set; }
    }

    /// <summary>
    /// "Notification" or "Logoff" message shown by the desktop client.
    /// </summary>
    [DataContract]
    public class DserverShowClientMsg
    {
        [DataMember]
        public string MsgType { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string Body { get; set; }

        [DataMember]
        public string LinkUrl { get; set; }

        [DataMember]
        public string FunctionGuid { get; set; }
    }

    /// <summary>
    /// "AuditResult" message: the audit outcome of one or more jobs.
    /// </summary>
    [DataContract]
    public class DserverClientAuditMsg
    {
        [DataMember]
        public string MsgType { get; set; }

        [DataMember]
        public List<ClientAuditResultMsg> AuditMsgList { get; set; }
    }

    /// <summary>
    /// The audit outcome of one job.
    /// </summary>
    [DataContract]
    public class ClientAuditResultMsg
    {
        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string Body { get; set; }

        [DataMember]
        public string AuditBy { get; set; }

        [DataMember]
        public string PrintBy { get; set; }

        [DataMember]
        public string FunctionGuid { get; set; }
    }
}
