namespace PrintControl.Common.DataStructure
{
    using System;

    /// <summary>
    /// A printer with the server it is attached to and its totals
    /// Serializable: pages keep lists of it in ViewState.
    /// </summary>
    [Serializable]
    public class PrinterWithServerInfo
    {
        public int PrinterID { get; set; }

        public string IsSaveImg { get; set; }

        public string IsSaveRaw { get; set; }

        public string Color { get; set; }

        public int DPI { get; set; }

        public string PrinterName { get; set; }

        public int ServerID { get; set; }

        public string ServerName { get; set; }

        public decimal TotalJobs { get; set; }

        public decimal TotalPages { get; set; }

        public decimal TotalCost { get; set; }

        public string PrinterIp { get; set; }

        public string MonitorMode { get; set; }

        /// <summary>
        /// "Y" for a virtual printer
        /// </summary>
        public string isVirtual { get; set; }
    }
}
