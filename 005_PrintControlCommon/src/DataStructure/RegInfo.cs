/*
 * Carries the licence terms parsed from a registration code: the holder, dates kept as plain text,
 * the machine code, capacity limits and feature flags that hold "Y" when granted.
 */
namespace PrintControl.Common.DataStructure
{
    /// <summary>
    /// The licence read from a registration code (Utility.GetRegInfo). Flags hold "Y" when the
    /// licence grants the feature.
    /// </summary>
    public class RegInfo
    {
        public string CompanyName { get; set; }

        public string ExpDate { get; set; }

        public string DeadLineDate { get; set; }

        public string ServiceDeadlineDate { get; set; }

        public string MachineCode { get; set; }

        public int MaxPrinters { get; set; }

        public int MaxUsers { get; set; }

        /// <summary>
        /// MaxReaders and MFPCount are nullable, so unlike MaxPrinters and MaxUsers they can hold
        /// no value at all; callers must check HasValue before comparing.
        /// </summary>
        public int? MaxReaders { get; set; }

        public int? MFPCount { get; set; }

        public string IsProfessional { get; set; }

        public string IsClient { get; set; }

        public string IsCard { get; set; }

        public string IsFollowMe { get; set; }

        public string IsManualAudit { get; set; }

        public string IsPrinterStatus { get; set; }

        public string IsReportCollect { get; set; }

        public string EnableMultipleGroup { get; set; }
    }
}
