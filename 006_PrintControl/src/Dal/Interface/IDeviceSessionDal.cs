using System;
using System.Collections.Generic;
using PrintControl.Entity;

namespace PrintControl.Dal
{
    /// <summary>
    /// Data access for device sessions, keyed by serial number; implemented by DeviceSessionDal.
    /// </summary>
    public interface IDeviceSessionDal
    {
        DeviceSessionEntity GetDeviceSessionBySerialNumber(string sn);
        void UpdateDeviceSession(DeviceSessionEntity deviceSessionEntity);
        void InsertDeviceSession(DeviceSessionEntity deviceSessionEntity);
    }
}
