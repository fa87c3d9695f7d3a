/*
 * Static pass-through that reads and saves input settings through one shared data-access object.
 */
using PrintControl.Dal;
using PrintControl.Entity;

namespace PrintControl.Business
{
    public class InputSettingBLL:AbstractBLL
    {
        private static readonly IInputSettingDal InputSettingDal = new InputSettingDal();
        public static InputSettingEntity GetInputSettingEntity()
        {
            return InputSettingDal.GetInputSettingEntity();
        }

        /// <summary>
        /// The three values reach the data layer unchanged; no range or sign checks happen here.
        /// </summary>
        public static void SaveInputSetting(int getDataDuration, int threshold, int deliverReportType)
        {
            InputSettingDal.SaveInputSetting(getDataDuration, threshold, deliverReportType);
        }
    }
}
