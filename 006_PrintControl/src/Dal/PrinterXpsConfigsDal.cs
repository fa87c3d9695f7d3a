using System.Linq;
using NHibernate;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Looks up XPS banner and watermark configs by name.
    /// </summary>
    public class PrinterXpsConfigsDal : IPrinterXpsConfigsDal
    {
        private readonly SessionFactory sessionFactory = new SessionFactory();

        /// <summary>
        /// The first banner config with this name, or null.
        /// </summary>
        public XpsBannerConfigEntity GetPrinterXpsBannerByName(string bannerName)
        {
            ISession session = sessionFactory.OpenSession();

            var result = session.Linq<XpsBannerConfigEntity>().FirstOrDefault(q => q.BannerName == bannerName);

            sessionFactory.CloseSession(session);

            return result;
        }

        /// <summary>
        /// The first watermark config with this name, or null.
        /// </summary>
        public XpsWaterMarkConfigEntity GetPrinterXpsWatermarkByName(string watermarkName)
        {
            ISession session = sessionFactory.OpenSession();

            var result = session.Linq<XpsWaterMarkConfigEntity>().FirstOrDefault(q => q.WaterMarkName == watermarkName);

            sessionFactory.CloseSession(session);

            return result;
        }
    }
}
