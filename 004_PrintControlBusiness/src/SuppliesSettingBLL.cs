/*
 * Static business layer for supplies settings, reading and saving them through one shared
 * data-access object.
 */
using PrintControl.Entity;
using PrintControl.Dal;

namespace PrintControl.Business
{
    public class SuppliesSettingBLL:AbstractBLL
    {
        private static readonly ISuppliesSettingDal SuppliesSettingDal = new SuppliesSettingDal();

        public static SuppliesSettingEntity GetSuppliesSettingEntity()
        {
            return SuppliesSettingDal.GetSuppliesSettingEntity();
        }

        /// <summary>
        /// All three values pass straight through without range checks.
        /// </summary>
        public static void SaveSuppliesSetting(int getDataDuration, int threshold, int deliverReportType)
        {
            SuppliesSettingDal.SaveSuppliesSetting(getDataDuration, threshold, deliverReportType);
        }
    }
}
