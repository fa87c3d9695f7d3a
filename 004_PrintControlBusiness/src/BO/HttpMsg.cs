using System.Runtime.Serialization;

namespace PrintControl.BO
{
    /// <summary>
    /// Request posted as JSON to the print-server agent (and to the SNMP service). MsgType names
    /// the request; the other members are its arguments.
    /// </summary>
    [DataContract]
    public class HttpMsg
    {
        [DataMember]
        public string MsgType { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public string Params { get; set; }

        [DataMember]
        public string Color { get; set; }

        [DataMember]
        public string StartDate { get; set; }

        [DataMember]
        public string EndDate { get; set; }

        [DataMember]
        public string UserList { get; set; }
    }

    /// <summary>
    /// "Reprint" request to the print-server agent: print a stored job file again.
    /// </summary>
    [DataContract]
    public class RePrintMsg
    {
        [DataMember]
        public string MsgType { get; set; }

        [DataMember]
        public string PrinterName { get; set; }

        [DataMember]
        public string ImgFileName { get; set; }

        [DataMember]
        public string Document { get; set; }

        [DataMember]
        public string DataType { get; set; }
    }

    /// <summary>
    /// Outcome of sending a job to its printer; Result "N" marks the job's log as failed.
    /// </summary>
    [DataContract]
    public class PrintResult
    {
        [DataMember]
        public string JobId { get; set; }

        [DataMember]
        public string Result { get; set; }
    }
}
