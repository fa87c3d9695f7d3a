using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for the single input-tray settings record; implemented by InputSettingDal.
    /// </summary>
    public interface IInputSettingDal
    {
        InputSettingEntity GetInputSettingEntity();
        void SaveInputSetting(int getDataDuration, int threshold, int deliverReportType);
    }
}
