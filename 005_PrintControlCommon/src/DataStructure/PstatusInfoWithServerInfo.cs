namespace PrintControl.Common.DataStructure
{
    /// <summary>
    /// A printer with its server and the device status read from the printer
    /// </summary>
    public class PstatusInfoWithServerInfo : PrinterWithServerInfo
    {
        /// <summary>
        /// Status name (PrinterInforHelper.EnumDeviceStatus) or NoPrinterIP / NoSupport
        /// </summary>
        public string PrinterDeviceStatus { get; set; }
    }
}
