using System;
using System.Runtime.Serialization;

namespace PrintControl.BO
{
    /// <summary>
    /// One print job as the print-server agent reports it for checking (CommonBLL.CheckJobDetail)
    /// and logging (PrintLogsBLL.SavePrintLog).
    /// </summary>
    [DataContract]
    [Serializable]
    public class JobDetail
    {
        [DataMember]
        public string PrintServerName { get; set; }

        [DataMember]
        public string PrinterName { get; set; }

        /// <summary>
        /// Queue name of a virtual printer. When empty, the printer is found by server and name.
        /// </summary>
        [DataMember]
        public string QueueName { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string HostName { get; set; }

        [DataMember]
        public string HostIPAddress { get; set; }

        [DataMember]
        public string ClientIP { get; set; }

        [DataMember]
        public string DocName { get; set; }

        /// <summary>
        /// The job's guid; it becomes PrintQueue.QUEUE_ID and PrintLogs.FunctionGuid.
        /// </summary>
        [DataMember]
        public string JobID { get; set; }

        /// <summary>
        /// The spooler's own job number.
        /// </summary>
        [DataMember]
        public int JobIDWindows { get; set; }

        /// <summary>
        /// P print, C copy, S scan, F fax.
        /// </summary>
        [DataMember]
        public string JobType { get; set; }

        [DataMember]
        public string DataType { get; set; }

        /// <summary>
        /// "XPS" for the XPS driver.
        /// </summary>
        [DataMember]
        public string DriverType { get; set; }

        /// <summary>
        /// Pages of one copy.
        /// </summary>
        [DataMember]
        public int Pages { get; set; }

        /// <summary>
        /// Color pages of one copy.
        /// </summary>
        [DataMember]
        public int ColorPages { get; set; }

        [DataMember]
        public int Copies { get; set; }

        /// <summary>
        /// A DuplexType value.
        /// </summary>
        [DataMember]
        public int Duplex { get; set; }

        /// <summary>
        /// A ColorType value.
        /// </summary>
        [DataMember]
        public int Color { get; set; }

        [DataMember]
        public string SubmitTime { get; set; }

        [DataMember]
        public string PageSize { get; set; }

        [DataMember]
        public int PageWidth { get; set; }

        [DataMember]
        public int PageHeight { get; set; }

        [DataMember]
        public int NInOne { get; set; }

        [DataMember]
        public int HasNInOne { get; set; }

        [DataMember]
        public int PaperSource { get; set; }

        [DataMember]
        public string Orientation { get; set; }

        /// <summary>
        /// Size of the spooled job in bytes.
        /// </summary>
        [DataMember]
        public long TotalSize { get; set; }

        /// <summary>
        /// "base64(user),base64(password)" typed into the universal driver, or empty.
        /// </summary>
        [DataMember]
        public string AccountSettings { get; set; }

        /// <summary>
        /// KeywordType.KeywordEnable when the agent found one of the printer's audit keywords
        /// (PrinterObj.KeyWord) in the document.
        /// </summary>
        [DataMember]
        public int FindKeyWord { get; set; }

        /// <summary>
        /// KeywordType.KeywordEnable when the agent found one of the printer's denied keywords
        /// (PrinterObj.FilterKeyWord) in the document.
        /// </summary>
        [DataMember]
        public int FindFilterKeyWord { get; set; }
    }

    /// <summary>
    /// One job reported by an MFP plug-in (print, copy, scan or fax done at the device).
    /// </summary>
    [DataContract]
    [Serializable]
    public class JobDetailPlugIn
    {
        /// <summary>
        /// The job's guid; its first 15 characters key the print log.
        /// </summary>
        [DataMember]
        public string FunctionGuid { get; set; }

        [DataMember]
        public string JobID { get; set; }

        /// <summary>
        /// P print, C copy, S scan, F fax.
        /// </summary>
        [DataMember]
        public string LogType { get; set; }

        /// <summary>
        /// P printed, D deleted.
        /// </summary>
        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string PrinterIp { get; set; }

        [DataMember]
        public int ColorPages { get; set; }

        [DataMember]
        public int MonoPages { get; set; }

        [DataMember]
        public int Copies { get; set; }

        /// <summary>
        /// S simplex, D duplex.
        /// </summary>
        [DataMember]
        public string Duplex { get; set; }

        [DataMember]
        public string PaperSize { get; set; }

        [DataMember]
        public DateTime SubmitTime { get; set; }
    }

    /// <summary>
    /// Color mode of a job (JobDetail.Color); 0 is mono.
    /// </summary>
    public enum ColorType
    {
        Color = 1
    }

    /// <summary>
    /// Duplex mode of a job (JobDetail.Duplex): 0 is printed one-sided, anything else two-sided.
    /// </summary>
    public enum DuplexType
    {
        Simplex = 0
    }

    /// <summary>
    /// Whether the agent found a keyword in the document (JobDetail.FindKeyWord and
    /// FindFilterKeyWord); 0 means none was found.
    /// </summary>
    public enum KeywordType
    {
        KeywordEnable = 1
    }

    /// <summary>
    /// JobDetail.Color values as plain ints (the ColorType values).
    /// </summary>
    public static class PageColor
    {
        public const int Color = (int)ColorType.Color;
    }

    /// <summary>
    /// JobDetail.Duplex values as plain ints (the DuplexType values).
    /// </summary>
    public static class DuplexStatus
    {
        public const int SimplexOrTumble = (int)DuplexType.Simplex;
    }
}
