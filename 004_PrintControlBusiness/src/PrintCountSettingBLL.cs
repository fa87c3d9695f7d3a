/*
 * Reads and saves the print-count settings through one static IPrintCountSettingDal, with no logic
 * of its own.
 */
using PrintControl.Dal;
using PrintControl.Entity;

namespace PrintControl.Business
{
    #region

    public class PrintCountSettingBLL : AbstractBLL
    {
        private static readonly IPrintCountSettingDal PrintCountSettingDal = new PrintCountSettingDal();

        public static PrintCountEntity GetPrintCountEntity()
        {
            return PrintCountSettingDal.GetPrintCountSettingEntity();
        }

        /// <summary>
        /// The three integers go to the DAL unchanged; no range checks are made here.
        /// </summary>
        public static void SavePrintCountSetting(int getDataDuration, int deliverReportDuration, int deliverReportType)
        {
            PrintCountSettingDal.SavePrintCountSetting(getDataDuration, deliverReportDuration, deliverReportType);
        }

    }
    #endregion

}
