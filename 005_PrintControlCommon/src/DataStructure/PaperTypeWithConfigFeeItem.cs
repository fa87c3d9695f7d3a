namespace PrintControl.Common.DataStructure
{
    /// <summary>
    /// A paper type with the fees a charging config sets for it
    /// </summary>
    public class PaperTypeWithConfigFeeItem
    {
        /// <summary>
        /// 0 marks a row built from the default fees
        /// </summary>
        public int ConfigID { get; set; }

        public int PaperTypeID { get; set; }

        public string PaperTypeName { get; set; }

        public decimal PaperWith { get; set; }

        public decimal PaperHeight { get; set; }

        public decimal ColorFee { get; set; }

        public decimal GrayFee { get; set; }

        public decimal PageFee { get; set; }

        public decimal ScanFee { get; set; }

        public decimal FaxRFee { get; set; }

        public decimal FaxSFee { get; set; }

        public decimal PrintGrayFee { get; set; }

        public decimal PrintColorFee { get; set; }

        public decimal CopyGrayFee { get; set; }

        public decimal CopyColorFee { get; set; }

        public decimal ScanGrayFee { get; set; }

        public decimal ScanColorFee { get; set; }
    }
}
