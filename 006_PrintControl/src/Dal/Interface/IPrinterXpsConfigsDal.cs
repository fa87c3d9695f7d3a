using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for XPS banner and watermark configs by name; implemented by
    /// PrinterXpsConfigsDal.
    /// </summary>
    public interface IPrinterXpsConfigsDal
    {
        XpsBannerConfigEntity GetPrinterXpsBannerByName(string bannerName);
        XpsWaterMarkConfigEntity GetPrinterXpsWatermarkByName(string watermarkName);
    }
}
