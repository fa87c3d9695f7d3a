using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PrintControl.BO
{
    /// <summary>
    /// Printer list exchanged with the print-server agent as JSON: its answer to "PrinterList",
    /// and the "New"/"Delete" message that pushes one printer's settings to it.
    /// </summary>
    [DataContract]
    public class PrinterList
    {
        [DataMember]
        public string MsgType { get; set; }

        [DataMember]
        public List<PrinterObj> Printers { get; set; }
    }

    /// <summary>
    /// One printer of a PrinterList. The agent lists its printers with the names base64-encoded;
    /// the settings members are filled when the server sends a printer to the agent.
    /// </summary>
    [DataContract]
    public class PrinterObj
    {
        [DataMember]
        public string PrinterName { get; set; }

        [DataMember]
        public string ShareName { get; set; }

        [DataMember]
        public string Comment { get; set; }

        [DataMember]
        public string DriverName { get; set; }

        [DataMember]
        public string Location { get; set; }

        [DataMember]
        public string PrinterIp { get; set; }

        [DataMember]
        public string IsMFP { get; set; }

        [DataMember]
        public string Banner { get; set; }

        [DataMember]
        public string PrinterColor { get; set; }

        [DataMember]
        public string EnableDetailAnalysis { get; set; }

        [DataMember]
        public string SaveContent { get; set; }

        [DataMember]
        public string SaveContentForAudit { get; set; }

        [DataMember]
        public string EnableAdv { get; set; }

        [DataMember]
        public string KeepPrintedDoc { get; set; }

        [DataMember]
        public string MonitorMode { get; set; }

        [DataMember]
        public string DestPrinter { get; set; }

        [DataMember]
        public string QueueName { get; set; }

        [DataMember]
        public string Bookmark { get; set; }

        [DataMember]
        public int BookmarkInsert { get; set; }

        [DataMember]
        public int BookmarkType { get; set; }

        /// <summary>
        /// Audit keywords the agent looks for in the document (JobDetail.FindKeyWord).
        /// </summary>
        [DataMember]
        public string KeyWord { get; set; }

        /// <summary>
        /// Denied keywords the agent looks for in the document (JobDetail.FindFilterKeyWord).
        /// </summary>
        [DataMember]
        public string FilterKeyWord { get; set; }

        /// <summary>
        /// "0" no overlay, "1" banner, "2" watermark, "3" both.
        /// </summary>
        [DataMember]
        public string ConfigSettings { get; set; }

        [DataMember]
        public BannerConfigObj XpsBanner { get; set; }

        [DataMember]
        public WatermarkConfigObj XpsWatermark { get; set; }

        [DataMember]
        public string IsVirtual { get; set; }
    }

    /// <summary>
    /// A printer name offered for registration on a server.
    /// </summary>
    [DataContract]
    public class PrinterInfo
    {
        [DataMember]
        public string PrinterName { get; set; }
    }

    /// <summary>
    /// The agent's own description when it asks for its printers.
    /// </summary>
    [DataContract]
    public class ServerInfo
    {
        [DataMember]
        public string ServerName { get; set; }

        /// <summary>
        /// "A" for the agent that serves the "A" monitor mode printers.
        /// </summary>
        [DataMember]
        public string ServerType { get; set; }

        [DataMember]
        public int ServerPort { get; set; }
    }

    /// <summary>
    /// XPS banner page of a printer.
    /// </summary>
    [DataContract]
    public class BannerConfigObj
    {
        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Position { get; set; }

        [DataMember]
        public ShowPageObj ShowPage { get; set; }

        [DataMember]
        public TextConfigObj TextConfig { get; set; }

        [DataMember]
        public PictureConfigObj PictureConfig { get; set; }

        [DataMember]
        public BarcodeConfigObj BarcodeConfig { get; set; }

        [DataMember]
        public QRcodeConfigObj QRcodeConfig { get; set; }
    }

    /// <summary>
    /// XPS watermark of a printer.
    /// </summary>
    [DataContract]
    public class WatermarkConfigObj
    {
        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Direction { get; set; }

        [DataMember]
        public string Transparency { get; set; }

        [DataMember]
        public ShowPageObj ShowPage { get; set; }

        [DataMember]
        public TextConfigWatermarkObj TextConfig { get; set; }

        [DataMember]
        public PictureConfigWatermarkObj PictureConfig { get; set; }
    }

    /// <summary>
    /// Which pages a banner or watermark is put on.
    /// </summary>
    [DataContract]
    public class ShowPageObj
    {
        [DataMember]
        public string ShowType { get; set; }

        [DataMember]
        public string ShowRule { get; set; }
    }

    [DataContract]
    public class TextConfigObj
    {
        [DataMember]
        public string TextContent { get; set; }

        [DataMember]
        public string Transparency { get; set; }

        [DataMember]
        public string Font { get; set; }

        [DataMember]
        public string FontSize { get; set; }

        [DataMember]
        public string Bold { get; set; }

        [DataMember]
        public string Italic { get; set; }

        [DataMember]
        public string Underline { get; set; }

        [DataMember]
        public string FontColor { get; set; }
    }

    [DataContract]
    public class TextConfigWatermarkObj
    {
        [DataMember]
        public string TextContent { get; set; }

        [DataMember]
        public string Font { get; set; }

        [DataMember]
        public string FontSize { get; set; }

        [DataMember]
        public string Bold { get; set; }

        [DataMember]
        public string Italic { get; set; }

        [DataMember]
        public string Underline { get; set; }

        [DataMember]
        public string FontColor { get; set; }

        /// <summary>
        /// "Y" repeats the text over the page.
        /// </summary>
        [DataMember]
        public string Loop { get; set; }

        [DataMember]
        public string TextSpace { get; set; }

        [DataMember]
        public string RowSpace { get; set; }
    }

    [DataContract]
    public class PictureConfigObj
    {
        [DataMember]
        public string PicturePath { get; set; }

        [DataMember]
        public string Transparency { get; set; }
    }

    [DataContract]
    public class PictureConfigWatermarkObj
    {
        [DataMember]
        public string PicturePath { get; set; }
    }

    [DataContract]
    public class BarcodeConfigObj
    {
        [DataMember]
        public string BarcodeContent { get; set; }

        [DataMember]
        public string BarcodeType { get; set; }
    }

    [DataContract]
    public class QRcodeConfigObj
    {
        [DataMember]
        public string QRcodeContent { get; set; }

        [DataMember]
        public int QRcodeSize { get; set; }
    }
}
