using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for the single alert settings record; implemented by AlertSettingDal.
    /// </summary>
    public interface IAlertSettingDal
    {
        AlertSettingEntity GetAlertSettingEntity();
        void SaveAlertSetting(int getDataDuration, int deliverAlertType, int deliverReportDuration, int deliverReportType);
    }
}
