/*
 * Static business layer for device sessions that only delegates: lookups by serial number go to
 * the session data access object, while inserts and updates go through the shared generic entity
 * data access object.
 */
using PrintControl.Dal;
using PrintControl.Entity;

namespace PrintControl.Business
{
    public class DeviceSessionBLL:AbstractBLL
    {
        /// <summary>
        /// Both data access objects are created once and shared by every caller of these static
        /// methods.
        /// </summary>
        private static readonly IDeviceSessionDal DeviceSessionDal = new DeviceSessionDal();
        private static readonly ICommonDal CommonDal = new CommonDal();

        public static DeviceSessionEntity GetDeviceSessionBySerialNumber(string sn)
        {
            return DeviceSessionDal.GetDeviceSessionBySerialNumber(sn);
        }

        public static void UpdateDeviceSession(DeviceSessionEntity deviceSessionEntity)
        {
            CommonDal.SaveEntity(deviceSessionEntity);
        }

        public static void InsertDeviceSession(DeviceSessionEntity deviceSessionEntity)
        {
            CommonDal.InsertEntity(deviceSessionEntity);
        }

    }
}
