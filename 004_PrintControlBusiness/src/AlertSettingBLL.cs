/*
 * Exposes alert settings as static calls that pass straight through to one shared data-access
 * object, created once for the class; reading returns the stored entity, and saving forwards four
 * integer settings.
 */
using PrintControl.Dal;
using PrintControl.Entity;


namespace PrintControl.Business
{
    public class AlertSettingBLL: AbstractBLL
    {
        private static readonly IAlertSettingDal AlertSettingDal = new AlertSettingDal();

        public static AlertSettingEntity GetAlertSettingEntity()
        {
            return AlertSettingDal.GetAlertSettingEntity();
        }

        public static void SaveAlertSetting(int getDataDuration, int deliverAlertType, int deliverReportDuration, int deliverReportType)
        {
            AlertSettingDal.SaveAlertSetting(getDataDuration, deliverAlertType, deliverReportDuration, deliverReportType);
        }
    }
}
