/*
 * Defines the serialized shape of an uploaded print-usage report. A ClientData wrapper holds one
 * VelmeLia, which carries two required strings, Validate and RequestType, plus an optional list of
 * PrintLog records.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PrintControl.BO
{
    /// <summary>
    /// Wrapper for one uploaded usage report. The request is rejected when VelmeLia is missing.
    /// </summary>
    [DataContract()]
    public class ClientData
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the print usage of the ClientData object.
        /// </summary>
        [DataMember(IsRequired = true)]
        public VelmeLia VelmeLia { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the ClientData class.
        /// </summary>
        public ClientData()
        {
        }
        #endregion
    }
    public class VelmeLia
    {
        #region Public Properties

        [DataMember(IsRequired = true)]
        public string Validate { get; set; }

        [DataMember(IsRequired = true)]
        public string RequestType { get; set; }

        /// <summary>
        /// PrintLogs is optional, so a report may arrive with this list null; code reading it
        /// cannot assume an empty list.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<PrintLog> PrintLogs { get; set; }
        #endregion
    }
    /// <summary>
    /// Marked for both data-contract and binary serialization. Ten members are required, and two,
    /// FileType and ComputerIP, are optional because a plain DataMember defaults IsRequired to
    /// false.
    /// </summary>
    [DataContract()]
    [Serializable()]
    public class PrintLog
    {
        #region Public Properties

        [DataMember(IsRequired = true)]
        public string User { get; set; }

        [DataMember(IsRequired = true)]
        public string Computer { get; set; }

        [DataMember(IsRequired = true)]
        public string PrinterName { get; set; }

        [DataMember(IsRequired = true)]
        public string Document { get; set; }

        /// <summary>
        /// Page and copy counts are decimals, so fractional values are accepted as sent.
        /// </summary>
        [DataMember(IsRequired = true)]
        public decimal PagesPrinted { get; set; }

        [DataMember(IsRequired = true)]
        public decimal Copies { get; set; }

        [DataMember(IsRequired = true)]
        public string PaperSize { get; set; }

        [DataMember(IsRequired = true)]
        public string Color { get; set; }

        [DataMember(IsRequired = true)]
        public string Duplex { get; set; }

        /// <summary>
        /// SubmitTime stays a string and is not parsed into a date here.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string SubmitTime { get; set; }

        [DataMember()]
        public string FileType { get; set; }

        [DataMember()]
        public string ComputerIP { get; set; }
        #endregion

    }
}
