using System.Collections.Generic;
using System.Xml.Serialization;

namespace PrintControl.Business
{
    /// <summary>
    /// A user's held jobs as XML for the MFP panel (PrintQueueBLL.GetJobListByUser), and the list
    /// the panel sends back with the chosen settings (PrintQueueBLL.SendJobList).
    /// </summary>
    [XmlRoot("FileList")]
    public class FileList
    {
        /// <summary>
        /// The user's balance, or "U" for an unlimited quota.
        /// </summary>
        [XmlElement(ElementName = "Money")]
        public string Money { set; get; }

        [XmlElement(ElementName = "JobInfo")]
        public List<JobInfo> JobInfos { set; get; }
    }

    /// <summary>
    /// One held job of a FileList.
    /// </summary>
    public class JobInfo
    {
        /// <summary>
        /// PrintQueue.QUEUE_ID.
        /// </summary>
        [XmlElement(ElementName = "QueueId")]
        public string QueueId { set; get; }

        [XmlElement(ElementName = "UserId")]
        public string UserId { set; get; }

        [XmlElement(ElementName = "FileName")]
        public string FileName { set; get; }

        [XmlElement(ElementName = "PrintTime")]
        public string PrintTime { set; get; }

        /// <summary>
        /// Pages of one copy.
        /// </summary>
        [XmlElement(ElementName = "Pages")]
        public string Pages { set; get; }

        /// <summary>
        /// Copies.
        /// </summary>
        [XmlElement(ElementName = "Sets")]
        public string Sets { set; get; }

        /// <summary>
        /// "1" on, "0" off.
        /// </summary>
        [XmlElement(ElementName = "EcoPrint")]
        public string EcoPrint { set; get; }

        /// <summary>
        /// "0" simplex, "1" duplex, "-1" when the paper size allows no duplex.
        /// </summary>
        [XmlElement(ElementName = "Duplex")]
        public string Duplex { set; get; }

        /// <summary>
        /// "1" keeps the job after printing.
        /// </summary>
        [XmlElement(ElementName = "Save")]
        public string Save { set; get; }

        [XmlElement(ElementName = "ProjectId")]
        public string ProjectId { set; get; }
    }
}
